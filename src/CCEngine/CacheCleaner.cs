using System;
using System.Collections;
using System.IO;
using Microsoft.Win32;
using Common;

namespace CCEngine
{
	/// <summary>
	/// Cleans the browser's caches and the shell's list of recently used programs.
	/// </summary>
	public class CacheCleaner
	{
		private const string WIPER_VALUE = "WipeFiles";
		private bool m_bNeedsReboot = false;
		/// <summary>
		/// Files that were in use and could not be deleted.
		/// </summary>
		private ArrayList m_LeftFiles = new ArrayList();

		/// <summary>
		/// Deletes the files that LoadWiper listed before the last soft reset, then the list; a
		/// file still in use is remembered again.
		/// </summary>
		public CacheCleaner()
		{
			RegistryKey key = Registry.CurrentUser.OpenSubKey(AppConst.GetRegistryAppLicense(), true);
			if (key == null)
				return;
			string[] files = key.GetValue(WIPER_VALUE) as string[];
			if (files != null)
			{
				foreach (string file in files)
					DeleteFile(file);
				key.DeleteValue(WIPER_VALUE);
			}
			key.Close();
		}

		public int deleteTemporaryInternetFiles()
		{
			return DeleteFiles(CSIDL.CSIDL_INTERNET_CACHE);
		}

		public int deleteCookies()
		{
			return DeleteFiles(CSIDL.CSIDL_COOKIES);
		}

		public void ClearHistory()
		{
			DeleteFiles(CSIDL.CSIDL_HISTORY);
			m_bNeedsReboot = true;
		}

		/// <summary>
		/// Deletes the addresses typed into the browser and returns how many.
		/// </summary>
		public int ClearURLPathCache()
		{
			m_bNeedsReboot = true;
			return DeleteValues("Software\\Microsoft\\Internet Explorer\\TypedURLs");
		}

		public void ClearLastPrograms()
		{
			m_bNeedsReboot = true;
			DeleteValues("Software\\Microsoft\\Shell\\StartMRU");
		}

		/// <summary>
		/// The browser and the shell keep what was cleared in memory until a soft reset, and a
		/// file in use is only freed by one.
		/// </summary>
		public bool NeedsReboot()
		{
			return m_bNeedsReboot || m_LeftFiles.Count > 0;
		}

		public bool NeedsToLoadWiper()
		{
			return m_LeftFiles.Count > 0;
		}

		/// <summary>
		/// Lists the files left in use, for the next CacheCleaner to delete.
		/// </summary>
		public void LoadWiper()
		{
			RegistryKey key = Registry.CurrentUser.CreateSubKey(AppConst.GetRegistryAppLicense());
			key.SetValue(WIPER_VALUE, (string[])m_LeftFiles.ToArray(typeof(string)));
			key.Close();
		}

		/// <summary>
		/// Deletes every file below the special folder, subfolders included, and keeps the folders.
		/// </summary>
		private int DeleteFiles(int p_nFolder)
		{
			string folder = win32API.GetSpecialFolder(p_nFolder, false);
			if (folder == null || !Directory.Exists(folder))
				return 0;
			int nDeleted = 0;
			foreach (string file in Directory.GetFiles(folder, "*", SearchOption.AllDirectories))
			{
				if (DeleteFile(file))
					nDeleted++;
			}
			return nDeleted;
		}

		private bool DeleteFile(string p_File)
		{
			try
			{
				File.Delete(p_File);
				return true;
			}
			catch (IOException)
			{
				m_LeftFiles.Add(p_File);
			}
			catch (UnauthorizedAccessException)
			{
				m_LeftFiles.Add(p_File);
			}
			return false;
		}

		private int DeleteValues(string p_KeyName)
		{
			RegistryKey key = Registry.CurrentUser.OpenSubKey(p_KeyName, true);
			if (key == null)
				return 0;
			string[] names = key.GetValueNames();
			foreach (string name in names)
				key.DeleteValue(name);
			key.Close();
			return names.Length;
		}
	}
}
