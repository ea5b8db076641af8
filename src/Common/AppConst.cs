using System;

namespace Common
{
	public class AppConst
	{
		/// <summary>
		/// The application's folder under Program Files, and its key under HKCU\Software.
		/// </summary>
		public static string GetAppFolderName()
		{
			return "CompactCleaner";
		}

		/// <summary>
		/// The application's HKCU subkey: the licence values LicenseVal and DateVal, and CacheCleaner's
		/// WipeFiles.
		/// </summary>
		public static string GetRegistryAppLicense()
		{
			return "Software\\" + GetAppFolderName();
		}
	}
}
