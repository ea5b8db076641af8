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
		/// The HKCU subkey that holds the licence values LicenseVal and DateVal.
		/// </summary>
		public static string GetRegistryAppLicense()
		{
			return "Software\\" + GetAppFolderName();
		}
	}
}
