/*
 * Tests trace cleaning. The form test checks the first storage and clicks clean while a background
 * thread samples the total size of the files in the device root. It then checks that the wiper
 * raised terminate events for FillStorage and then FillDummyFolders, the peak size, the remaining
 * entries, the label and the unchecked row. The card test mounts a 1 MiB tmpfs as "Storage Card"
 * and checks the storage list order. It then checks that both fill steps still raise their events
 * for an index past the list.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using CCEngine;
using CompactCleaner;
using Xunit;

namespace CompactCleaner.Tests
{
	public class TraceTests
	{
		/// <summary>
		/// Filled by the terminate handler, under a lock so that adds from whichever thread raises
		/// the event do not interleave.
		/// </summary>
		private ArrayList m_Operations = new ArrayList();
		/// <summary>
		/// Written only by the watcher thread and read after Join.
		/// </summary>
		private long m_nMostWritten;
		/// <summary>
		/// Volatile so that the watcher loop sees the stop flag set by the test thread.
		/// </summary>
		private volatile bool m_bWatching;

		private void Wiper_Terminate(object o, TCleanerOperatoin p_Operation, FileStorageWiper.TCleanerTerminateEventArgs args)
		{
			lock (m_Operations)
				m_Operations.Add(p_Operation);
		}

		/// <summary>
		/// Records the most bytes that the wiper's files held at once in p_Folder.
		/// </summary>
		private void Watch(object p_Folder)
		{
			while (m_bWatching)
			{
				long nBytes = 0;
				try
				{
					// Only files directly in the folder are summed. A file removed mid-scan throws
					// an IOException, which is skipped, and the partial sum still counts toward
					// the peak.
					foreach (string file in Directory.GetFiles((string)p_Folder))
						nBytes += new FileInfo(file).Length;
				}
				catch (IOException)
				{
				}
				m_nMostWritten = Math.Max(m_nMostWritten, nBytes);
			}
		}

		[Fact]
		public void CleanTracesFillsTheStorageAndLeavesNothingBehind()
		{
			using (Device device = new Device())
			{
				MainForm form = device.Start();
				ListView storages = (ListView)Device.Field(form, "lstStorages");
				((FileStorageWiper)Device.Field(form, "m_StorageWiper")).TerminateEvent +=
					new FileStorageWiper.TCleanerTerminateEventHandler(Wiper_Terminate);
				storages.Items[0].Checked = true;
				m_bWatching = true;
				Thread watcher = new Thread(new ParameterizedThreadStart(Watch));
				watcher.Start(device.Root);

				Device.Click(form, "btnCleanTrace");

				m_bWatching = false;
				// Join before reading the peak, so the watcher's last sample is included.
				watcher.Join();
				Assert.Equal(new object[] { TCleanerOperatoin.FillStorage, TCleanerOperatoin.FillDummyFolders }, m_Operations.ToArray());
				// The stand-in reports 8 MiB free on an empty device: filled up to it, never past it.
				Assert.InRange(m_nMostWritten, 7L << 20, 8L << 20);
				// Only the Windows and Program Files folders are left.
				Assert.Equal(2, Directory.GetFileSystemEntries(device.Root).Length);
				Assert.Equal("The traces were cleaned.", ((Label)Device.Field(form, "lblTraces")).Text);
				Assert.False(storages.Items[0].Checked);
				form.Dispose();
			}
		}

		private static void Run(string p_Command, string p_Arguments)
		{
			// With UseShellExecute false the command runs directly, and a nonzero exit code fails
			// the test.
			Process process = Process.Start(new ProcessStartInfo(p_Command, p_Arguments) { UseShellExecute = false });
			process.WaitForExit();
			Assert.Equal(0, process.ExitCode);
		}

		[Fact]
		public void StorageCardsAreListedAfterTheDeviceAndFailedStepsStillEnd()
		{
			using (Device device = new Device())
			{
				string card = device.DevicePath("Storage Card");
				Directory.CreateDirectory(card);
				Run("mount", "-t tmpfs -o size=1m tmpfs \"" + card + "\"");
				try
				{
					FileStorageWiper wiper = new FileStorageWiper();
					ArrayList list = wiper.StorageList;
					// Entry 0 is the device's own storage and entry 1 is the mounted card.
					Assert.Equal(2, list.Count);
					Assert.Equal(0u, ((Storage)list[0]).Index);
					Assert.Equal("Storage Card", ((Storage)list[1]).Name);
					Assert.Equal(1u, ((Storage)list[1]).Index);

					wiper.TerminateEvent += new FileStorageWiper.TCleanerTerminateEventHandler(Wiper_Terminate);
					// Index 2 matches no listed storage, yet both steps are expected to raise
					// their terminate events.
					wiper.StorageIndex = 2;
					wiper.FillStorage();
					wiper.FillDummyFolders();
					Assert.Equal(new object[] { TCleanerOperatoin.FillStorage, TCleanerOperatoin.FillDummyFolders }, m_Operations.ToArray());
				}
				finally
				{
					// Unmounting in finally keeps the card folder from staying mounted when the
					// Device is disposed.
					Run("umount", "\"" + card + "\"");
				}
			}
		}
	}
}
