using System;
using System.Collections;
using System.IO;
using Common;

namespace CCEngine
{
	/// <summary>
	/// Wipes the traces of deleted files from a storage: fills its free space, then its directory
	/// entries, and deletes what it wrote. Each step runs on its own thread and raises
	/// TerminateEvent when it ends.
	/// </summary>
	public class FileStorageWiper
	{
		public class TCleanerTerminateEventArgs : EventArgs
		{
		}

		public delegate void TCleanerTerminateEventHandler(object o, TCleanerOperatoin Operation,
			TCleanerTerminateEventArgs args);

		public event TCleanerTerminateEventHandler TerminateEvent;

		private const int DUMMY_FOLDERS = 256;
		private const int CHUNK_BYTES = 64 * 1024;
		/// <summary>
		/// The storages' folders, by Index, as StorageList last found them.
		/// </summary>
		private ArrayList m_Folders = new ArrayList();
		public uint StorageIndex;

		/// <summary>
		/// The device's own storage (its root, the parent of the Windows folder), then each folder
		/// under the root that is a storage card.
		/// </summary>
		public ArrayList StorageList
		{
			get
			{
				ArrayList list = new ArrayList();
				string root = Path.GetDirectoryName(win32API.GetSpecialFolder(CSIDL.CSIDL_WINDOWS, true));
				m_Folders.Clear();
				m_Folders.Add(root);
				list.Add(new Storage("My Device", 0));
				string[] folders = Directory.GetDirectories(root);
				Array.Sort(folders, StringComparer.Ordinal);
				foreach (string folder in folders)
				{
					uint nAttributes = win32API.GetFileAttributes(folder);
					if (nAttributes != win32API.INVALID_FILE_ATTRIBUTES &&
						(nAttributes & win32API.FILE_ATTRIBUTE_TEMPORARY) != 0)
					{
						list.Add(new Storage(Path.GetFileName(folder), (uint)m_Folders.Count));
						m_Folders.Add(folder);
					}
				}
				return list;
			}
		}

		/// <summary>
		/// Writes dummy files until the storage reports no room left, then deletes them.
		/// </summary>
		public void FillStorage()
		{
			ArrayList files = new ArrayList();
			try
			{
				string folder = (string)m_Folders[(int)StorageIndex];
				byte[] chunk = new byte[CHUNK_BYTES];
				ulong nFree, nTotal, nTotalFree;
				while (win32API.GetDiskFreeSpaceEx(folder, out nFree, out nTotal, out nTotalFree) && nFree > 0)
				{
					string file = Path.Combine(folder, "~wipe" + files.Count + ".tmp");
					files.Add(file);
					using (FileStream stream = new FileStream(file, FileMode.Create, FileAccess.Write))
					{
						stream.Write(chunk, 0, (int)Math.Min(nFree, (ulong)CHUNK_BYTES));
					}
				}
			}
			catch (Exception)
			{
				// A write that fails for want of room ends the fill.
			}
			finally
			{
				foreach (string file in files)
					DeleteQuietly(file, false);
				OnTerminate(TCleanerOperatoin.FillStorage);
			}
		}

		/// <summary>
		/// Creates empty dummy folders over the directory entries deleted files left, then deletes
		/// them.
		/// </summary>
		public void FillDummyFolders()
		{
			ArrayList folders = new ArrayList();
			try
			{
				string folder = (string)m_Folders[(int)StorageIndex];
				for (int i = 0; i < DUMMY_FOLDERS; i++)
				{
					string dummy = Path.Combine(folder, "~dummy" + i);
					folders.Add(dummy);
					Directory.CreateDirectory(dummy);
				}
			}
			catch (Exception)
			{
			}
			finally
			{
				foreach (string dummy in folders)
					DeleteQuietly(dummy, true);
				OnTerminate(TCleanerOperatoin.FillDummyFolders);
			}
		}

		private static void DeleteQuietly(string p_Path, bool p_bFolder)
		{
			try
			{
				if (p_bFolder)
					Directory.Delete(p_Path);
				else
					File.Delete(p_Path);
			}
			catch (Exception)
			{
			}
		}

		private void OnTerminate(TCleanerOperatoin p_Operation)
		{
			if (TerminateEvent != null)
				TerminateEvent(this, p_Operation, new TCleanerTerminateEventArgs());
		}
	}
}
