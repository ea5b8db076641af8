/*
 * Drives registry scan, repair of checked rows and restore from backup through the form, using
 * three CLSID in-process servers and an app key whose InstallDir does not exist. A second test
 * checks that CleanVal and RestoreBackup report false when there is nothing to act on. Every key
 * name carries a fresh GUID, and the finally block removes the keys even when an assertion fails.
 */
using System;
using System.IO;
using System.Windows.Forms;
using CCEngine;
using CompactCleaner;
using Microsoft.Win32;
using Xunit;

namespace CompactCleaner.Tests
{
	public class RegistryTests
	{
		/// <summary>
		/// Registers p_File as the default value of CLSID\{new GUID}\InprocServer32 under
		/// HKEY_CLASSES_ROOT, and returns the CLSID-relative name used later for lookups and
		/// cleanup.
		/// </summary>
		private static string AddServer(string p_File)
		{
			string name = "CLSID\\{" + Guid.NewGuid() + "}";
			RegistryKey key = Registry.ClassesRoot.CreateSubKey(name + "\\InprocServer32");
			key.SetValue("", p_File);
			key.Close();
			return name;
		}

		private static object ServerFile(string p_Name)
		{
			// Reads the server's default value, which is null once repair has deleted it.
			return Registry.ClassesRoot.OpenSubKey(p_Name + "\\InprocServer32").GetValue("");
		}

		[Fact]
		public void ScanRepairAndRestoreTheInvalidValues()
		{
			string app = "Software\\Apps\\Test " + Guid.NewGuid();
			string missing = AddServer("\\Windows\\missing.dll");
			string bare = AddServer("gone.dll");
			// Bare names are expected to resolve against the device's Windows folder: present.dll
			// is written there and must not be listed, while gone.dll is absent and must be.
			string valid = AddServer("present.dll");
			try
			{
				using (Device device = new Device())
				{
					File.WriteAllText(device.DevicePath("Windows/present.dll"), "");
					RegistryKey key = Registry.LocalMachine.CreateSubKey(app);
					key.SetValue("InstallDir", "\\Program Files\\Gone");
					key.Close();
					MainForm form = device.Start();
					ListView list = (ListView)Device.Field(form, "lstRegistry");

					Device.Click(form, "btnRegScan");

					string[] found = new string[list.Items.Count];
					for (int i = 0; i < found.Length; i++)
						found[i] = (list.Items[i].Text + "|" + list.Items[i].SubItems[1].Text).ToLower();
					Assert.Contains(("HKEY_CLASSES_ROOT\\" + missing + "\\InprocServer32|").ToLower(), found);
					Assert.Contains(("HKEY_CLASSES_ROOT\\" + bare + "\\InprocServer32|").ToLower(), found);
					Assert.Contains(("HKEY_LOCAL_MACHINE\\" + app + "|InstallDir").ToLower(), found);
					Assert.DoesNotContain(("HKEY_CLASSES_ROOT\\" + valid + "\\InprocServer32|").ToLower(), found);

					// Only the missing-server row and the app row are checked, so the unchecked
					// bare row must survive the repair.
					foreach (ListViewItem item in list.Items)
						item.Checked = item.Text.EndsWith(missing + "\\InprocServer32", StringComparison.OrdinalIgnoreCase) ||
							item.Text.EndsWith(app, StringComparison.OrdinalIgnoreCase);
					Device.Click(form, "btnRegRepair");

					Assert.Equal(found.Length - 2, list.Items.Count);
					Assert.Null(ServerFile(missing));
					Assert.Null(Registry.LocalMachine.OpenSubKey(app).GetValue("InstallDir"));
					Assert.Equal("gone.dll", ServerFile(bare));

					// Restore puts both deleted values back but does not refill the list, which
					// still lacks the two repaired rows.
					Device.Click(form, "BtnRegBackup");

					Assert.Equal("\\Windows\\missing.dll", ServerFile(missing));
					Assert.Equal("\\Program Files\\Gone", Registry.LocalMachine.OpenSubKey(app).GetValue("InstallDir"));
					Assert.Equal(found.Length - 2, list.Items.Count);
					form.Dispose();
				}
			}
			finally
			{
				// Passing false means no exception is thrown if a key was never created.
				Registry.LocalMachine.DeleteSubKeyTree(app, false);
				foreach (string name in new string[] { missing, bare, valid })
					Registry.ClassesRoot.DeleteSubKeyTree(name, false);
			}
		}

		[Fact]
		public void NothingToCleanOrRestoreIsFalse()
		{
			using (Device device = new Device())
			{
				RegistryCleaner cleaner = new RegistryCleaner();
				Assert.False(cleaner.CleanVal("HKEY_CURRENT_USER\\Software", "NoSuchValue " + Guid.NewGuid()));
				Assert.False(cleaner.CleanVal("HKEY_CURRENT_USER\\Software\\NoSuchKey " + Guid.NewGuid(), "x"));
				// A fresh Device has no backup, so nothing can be restored.
				Assert.False(cleaner.RestoreBackup());
			}
		}
	}
}
