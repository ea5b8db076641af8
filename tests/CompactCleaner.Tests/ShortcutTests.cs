/*
 * Tests duplicate shortcut removal in the Start Menu folder of the device. Shortcuts are text
 * files holding the target's length, "#", then the target. The outcomes show that targets are
 * compared ignoring case, that one file of each target survives, and that the cleaner returns -1
 * when the menu folder is missing. A file not in that form throws an exception naming it.
 */
using System;
using System.IO;
using System.Windows.Forms;
using CCEngine;
using CompactCleaner;
using Xunit;

namespace CompactCleaner.Tests
{
	public class ShortcutTests
	{
		private static void Put(Device p_Device, string p_Name, string p_Target)
		{
			string file = p_Device.DevicePath("Windows/Start Menu/" + p_Name);
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			// For example, the target \Windows\notes.exe has 18 characters and is written as
			// "18#\Windows\notes.exe".
			File.WriteAllText(file, p_Target.Length + "#" + p_Target);
		}

		[Fact]
		public void ClearDuplicatesKeepsOneShortcutForEachTarget()
		{
			using (Device device = new Device())
			{
				Put(device, "Calc.lnk", "\"\\Windows\\calc.exe\"");
				// Same quoted target as Calc.lnk, differing only in case, so it counts as a
				// duplicate.
				Put(device, "Programs/Calculator.lnk", "\"\\WINDOWS\\CALC.EXE\"");
				Put(device, "Programs/Notes.lnk", "\\Windows\\notes.exe");
				Put(device, "Programs/Games/Notes.lnk", "\\Windows\\notes.exe");
				Put(device, "Programs/Word.lnk", "\\Windows\\pword.exe");
				MainForm form = device.Start();

				Device.Click(form, "btnShortcut");

				Assert.Equal("2 duplicate shortcuts deleted", ((Label)Device.Field(form, "lblShortcuts")).Text);
				Assert.True(File.Exists(device.DevicePath("Windows/Start Menu/Calc.lnk")));
				Assert.False(File.Exists(device.DevicePath("Windows/Start Menu/Programs/Calculator.lnk")));
				Assert.False(File.Exists(device.DevicePath("Windows/Start Menu/Programs/Notes.lnk")));
				// The survivors are Calc.lnk, Games/Notes.lnk and Word.lnk: the root Calc is kept,
				// but the nested Notes is kept over Programs/Notes.
				Assert.Equal(3, Directory.GetFiles(device.DevicePath("Windows/Start Menu"), "*", SearchOption.AllDirectories).Length);
				form.Dispose();
			}
		}

		[Fact]
		public void MissingMenuIsMinusOneAndABadShortcutThrows()
		{
			using (Device device = new Device())
			{
				// No shortcut has been written yet, so the Start Menu folder does not exist.
				Assert.Equal(-1, new ShortcutCleaner().DeleteDuplicateShortcuts());
				Put(device, "Calc.lnk", "\\Windows\\calc.exe");
				File.WriteAllText(device.DevicePath("Windows/Start Menu/Broken.lnk"), "not a shortcut");
				ShortcutsCleaningException ex = Assert.Throws<ShortcutsCleaningException>(
					delegate { new ShortcutCleaner().DeleteDuplicateShortcuts(); });
				Assert.Contains("Broken.lnk", ex.Message);
			}
		}
	}
}
