using System;
using System.Collections;
using System.IO;
using Microsoft.Win32;
using Common;

namespace CCEngine
{
	/// <summary>
	/// Finds registry values that name missing files or folders, deletes them with a backup, and
	/// restores the backup.
	/// </summary>
	public class RegistryCleaner
	{
		private ArrayList m_Results = new ArrayList();
		/// <summary>
		/// The device's \: the parent of the Windows folder.
		/// </summary>
		private string m_DeviceRoot;
		private string m_WindowsFolder;

		public RegistryCleaner()
		{
			m_WindowsFolder = win32API.GetSpecialFolder(CSIDL.CSIDL_WINDOWS, false);
			m_DeviceRoot = Path.GetDirectoryName(m_WindowsFolder);
		}

		/// <summary>
		/// Every CLSID\{...}\InprocServer32 whose server file does not exist.
		/// </summary>
		public void ScanCLSID()
		{
			RegistryKey clsid = Registry.ClassesRoot.OpenSubKey("CLSID");
			if (clsid == null)
				return;
			foreach (string name in clsid.GetSubKeyNames())
			{
				RegistryKey server = clsid.OpenSubKey(name + "\\InprocServer32");
				if (server == null)
					continue;
				string file = server.GetValue("") as string;
				if (file == null || file.Length == 0)
					continue;
				// A bare file name is looked for in the Windows folder.
				if (file.IndexOf('\\') < 0 && file.IndexOf('/') < 0)
					file = Path.Combine(m_WindowsFolder, file);
				if (!File.Exists(DevicePath(file)))
					m_Results.Add(new _REGISTRYVALUE(server, ""));
			}
		}

		/// <summary>
		/// Every Software\Apps\program whose InstallDir folder does not exist.
		/// </summary>
		public void ScanInstallInfo()
		{
			RegistryKey apps = Registry.LocalMachine.OpenSubKey("Software\\Apps");
			if (apps == null)
				return;
			foreach (string name in apps.GetSubKeyNames())
			{
				RegistryKey app = apps.OpenSubKey(name);
				string folder = app.GetValue("InstallDir") as string;
				if (folder != null && !Directory.Exists(DevicePath(folder)))
					m_Results.Add(new _REGISTRYVALUE(app, "InstallDir"));
			}
		}

		public ArrayList GetRegistryScanResults()
		{
			return m_Results;
		}

		/// <summary>
		/// Backs the value up, then deletes it. p_KeyName is the full name, as RegistryKey.Name.
		/// </summary>
		public bool CleanVal(string p_KeyName, string p_ValueName)
		{
			RegistryKey key = OpenKey(p_KeyName);
			if (key == null)
				return false;
			object value = key.GetValue(p_ValueName);
			if (value == null)
				return false;
			using (StreamWriter writer = File.AppendText(GetBackupFile()))
			{
				writer.WriteLine(p_KeyName + "\t" + p_ValueName + "\t" + key.GetValueKind(p_ValueName) + "\t" + value);
			}
			key.DeleteValue(p_ValueName);
			key.Close();
			return true;
		}

		/// <summary>
		/// Writes every backed-up value back and empties the backup.
		/// </summary>
		public bool RestoreBackup()
		{
			string backup = GetBackupFile();
			if (!File.Exists(backup))
				return false;
			string[] lines = File.ReadAllLines(backup);
			File.Delete(backup);
			bool bRestored = lines.Length > 0;
			foreach (string line in lines)
			{
				string[] fields = line.Split(new char[] { '\t' }, 4);
				try
				{
					RegistryKey key = OpenKey(fields[0]);
					RegistryValueKind kind = (RegistryValueKind)Enum.Parse(typeof(RegistryValueKind), fields[2]);
					key.SetValue(fields[1], fields[3], kind);
					key.Close();
				}
				catch (Exception)
				{
					bRestored = false;
				}
			}
			return bRestored;
		}

		/// <summary>
		/// The backup lives in the application folder under Program Files, since each button
		/// makes a new RegistryCleaner.
		/// </summary>
		private static string GetBackupFile()
		{
			string folder = Path.Combine(win32API.GetSpecialFolder(CSIDL.CSIDL_PROGRAM_FILES, true),
				AppConst.GetAppFolderName());
			Directory.CreateDirectory(folder);
			return Path.Combine(folder, "RegistryBackup.txt");
		}

		/// <summary>
		/// A device path rooted at \ is found under the device's root folder.
		/// </summary>
		private string DevicePath(string p_Path)
		{
			if (p_Path.StartsWith("\\"))
				return Path.Combine(m_DeviceRoot, p_Path.Substring(1).Replace('\\', Path.DirectorySeparatorChar));
			return p_Path;
		}

		private static RegistryKey OpenKey(string p_KeyName)
		{
			int nSlash = p_KeyName.IndexOf('\\');
			if (nSlash < 0)
				return null;
			RegistryKey root;
			switch (p_KeyName.Substring(0, nSlash))
			{
				case "HKEY_CLASSES_ROOT": root = Registry.ClassesRoot; break;
				case "HKEY_LOCAL_MACHINE": root = Registry.LocalMachine; break;
				case "HKEY_CURRENT_USER": root = Registry.CurrentUser; break;
				case "HKEY_USERS": root = Registry.Users; break;
				default: return null;
			}
			return root.OpenSubKey(p_KeyName.Substring(nSlash + 1), true);
		}
	}
}
