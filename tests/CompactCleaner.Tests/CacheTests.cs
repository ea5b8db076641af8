/*
 * Starts MainForm on a fresh Device, puts files in the profile folders and values in the HKCU
 * keys, and ticks checkboxes through reflection. It then clicks the main button and checks the
 * status label, which files and folders are left, the emptied keys, the red indicator images and
 * the message-box captions in the order they appeared. The last test calls CacheCleaner directly
 * to check the zero counts and which calls set the reboot need.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using CCEngine;
using CompactCleaner;
using Microsoft.Win32;
using Xunit;

namespace CompactCleaner.Tests
{
	public class CacheTests
	{
		private const string TYPED_URLS = "Software\\Microsoft\\Internet Explorer\\TypedURLs";
		private const string START_MRU = "Software\\Microsoft\\Shell\\StartMRU";
		/// <summary>
		/// The tests expect the browser's folders under this path, below the device root.
		/// </summary>
		private const string PROFILE = "Windows/Profiles/guest/";

		private static void Put(string p_File)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(p_File));
			File.WriteAllText(p_File, "x");
		}

		private static void SetValues(string p_Key, int p_nCount)
		{
			// The key is deleted first, with a missing key allowed, so values from an earlier run
			// can't raise the count; with 2 values the label must read "Deleted 2 typed URLs".
			Registry.CurrentUser.DeleteSubKeyTree(p_Key, false);
			RegistryKey key = Registry.CurrentUser.CreateSubKey(p_Key);
			for (int i = 0; i < p_nCount; i++)
				key.SetValue("url" + i, "http://example.com/" + i);
			key.Close();
		}

		[Fact]
		public void ClearCacheCleansEachCheckedItemAndAsksForAReset()
		{
			using (Device device = new Device())
			{
				Put(device.DevicePath(PROFILE + "Temporary Internet Files/a.htm"));
				// This file sits in a subfolder, so the count of 2 shows that DeleteFiles searches
				// subfolders, and the check of sub below shows that folders are kept.
				Put(device.DevicePath(PROFILE + "Temporary Internet Files/sub/b.gif"));
				Put(device.DevicePath(PROFILE + "Cookies/c.txt"));
				Put(device.DevicePath(PROFILE + "History/h.dat"));
				SetValues(TYPED_URLS, 2);
				SetValues(START_MRU, 1);
				MainForm form = device.Start();
				foreach (string name in new string[] { "chkCache", "chkCookies", "chkHistory", "chkURLPath", "chkLastPrograms" })
					((CheckBox)Device.Field(form, name)).Checked = true;

				Device.Click(form, "btnMain");

				Assert.Equal("Deleted 2 temporary Internet files\nDeleted 1 cookies\nDeleted all history\n" +
					"Deleted 2 typed URLs\nCleared the list of last programs used\n", ((Label)Device.Field(form, "lblMsg")).Text);
				// No file may be left anywhere under the root, cookies and history included.
				Assert.Empty(Directory.GetFiles(device.Root, "*", SearchOption.AllDirectories));
				Assert.True(Directory.Exists(device.DevicePath(PROFILE + "Temporary Internet Files/sub")));
				Assert.Empty(Registry.CurrentUser.OpenSubKey(TYPED_URLS).GetValueNames());
				Assert.Empty(Registry.CurrentUser.OpenSubKey(START_MRU).GetValueNames());
				Assert.False(((CheckBox)Device.Field(form, "chkHistory")).Checked);
				// Each cleaned item shows the second image of imglstGreenRed, the red one.
				Color red = ((Bitmap)((ImageList)Device.Field(form, "imglstGreenRed")).Images[1]).GetPixel(8, 8);
				// The test samples the centre pixel at (8, 8) and accepts any strongly red colour
				// rather than one exact value.
				Assert.True(red.R > 150 && red.G < 50);
				foreach (string name in new string[] { "picboxTemp", "picboxCookies", "picboxHistory", "picboxURL", "picboxLastProgram" })
					Assert.Equal(red.ToArgb(), ((Bitmap)((PictureBox)Device.Field(form, name)).Image).GetPixel(8, 8).ToArgb());
				// Exactly one box is expected, the soft-reset prompt, because clearing history,
				// typed URLs and last programs sets m_bNeedsReboot.
				Assert.Equal(new object[] { "Soft Reset" }, device.Captions.ToArray());
				// The form is disposed before the Device, whose Dispose deletes the device folder.
				form.Dispose();
			}
		}

		[Fact]
		public void ClearCacheRefusesWhileTheBrowserIsOpen()
		{
			using (Device device = new Device())
			using (Form browser = new Form())
			{
				Put(device.DevicePath(PROFILE + "Cookies/c.txt"));
				MainForm form = device.Start();
				// A shown window with this title stands for an open browser; the cookie must
				// survive and the only box must ask to close it.
				browser.Text = "Internet Explorer";
				browser.Show();
				((CheckBox)Device.Field(form, "chkCookies")).Checked = true;

				Device.Click(form, "btnMain");

				Assert.True(File.Exists(device.DevicePath(PROFILE + "Cookies/c.txt")));
				Assert.Equal(new object[] { "Close Internet Explorer" }, device.Captions.ToArray());
				form.Dispose();
			}
		}

		[Fact]
		public void MissingFoldersAndKeysCountZeroAndOnlyCachesNeedNoReset()
		{
			using (Device device = new Device())
			{
				// With the key gone, OpenSubKey returns null and DeleteValues returns 0, yet
				// ClearURLPathCache has already set m_bNeedsReboot, which makes the next
				// NeedsReboot true.
				Registry.CurrentUser.DeleteSubKeyTree(TYPED_URLS, false);
				CacheCleaner cleaner = new CacheCleaner();
				Assert.Equal(0, cleaner.deleteTemporaryInternetFiles());
				Assert.Equal(0, cleaner.deleteCookies());
				// Deleting caches alone sets no flag, and with no file in use m_LeftFiles stays
				// empty.
				Assert.False(cleaner.NeedsReboot());
				Assert.Equal(0, cleaner.ClearURLPathCache());
				Assert.True(cleaner.NeedsReboot());
				Assert.False(cleaner.NeedsToLoadWiper());
			}
		}
	}
}
