using System;
using System.Collections;
using System.IO;
using Common;

namespace CCEngine
{
	/// <summary>
	/// Deletes Start menu shortcuts that point at the same target as another.
	/// </summary>
	public class ShortcutCleaner
	{
		/// <summary>
		/// Of the shortcuts below the Start Menu folder with the same target (case ignored), the
		/// first in path order stays. Returns how many were deleted, or -1 when the Start Menu
		/// folder can't be found.
		/// </summary>
		public int DeleteDuplicateShortcuts()
		{
			string folder = win32API.GetSpecialFolder(CSIDL.CSIDL_STARTMENU, false);
			if (folder == null || !Directory.Exists(folder))
				return -1;
			string[] files = Directory.GetFiles(folder, "*.lnk", SearchOption.AllDirectories);
			Array.Sort(files, StringComparer.Ordinal);

			Hashtable targets = new Hashtable();
			int nDeleted = 0;
			foreach (string file in files)
			{
				string target = GetTarget(file).ToLower();
				if (!targets.ContainsKey(target))
				{
					targets.Add(target, file);
					continue;
				}
				try
				{
					File.Delete(file);
				}
				catch (Exception ex)
				{
					throw new ShortcutsCleaningException("can't delete " + file + ": " + ex.Message);
				}
				nDeleted++;
			}
			return nDeleted;
		}

		/// <summary>
		/// A device shortcut is one line: the length of the target, '#', the target command line.
		/// </summary>
		private static string GetTarget(string p_File)
		{
			string line;
			try
			{
				using (StreamReader reader = new StreamReader(p_File))
				{
					line = reader.ReadLine();
				}
			}
			catch (Exception ex)
			{
				throw new ShortcutsCleaningException("can't read " + p_File + ": " + ex.Message);
			}
			int nHash = line == null ? -1 : line.IndexOf('#');
			if (nHash < 0)
				throw new ShortcutsCleaningException("can't read " + p_File + ": not a shortcut");
			return line.Substring(nHash + 1).Trim();
		}
	}

	public class ShortcutsCleaningException : Exception
	{
		public ShortcutsCleaningException(string p_Message) : base(p_Message)
		{
		}
	}
}
