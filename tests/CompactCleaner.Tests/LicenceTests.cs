/*
 * Tests the trial check that runs when MainForm is constructed. With no recorded trial start, the
 * form stays open, shows its five tabs in order and creates the program folder on the device. With
 * a trial started six days ago and a key that is refused, the constructor leaves the form disposed
 * after recording one caption, and stores no licence value.
 */
using System;
using System.IO;
using Common;
using CompactCleaner;
using Microsoft.Win32;
using Xunit;

namespace CompactCleaner.Tests
{
	public class LicenceTests
	{
		[Fact]
		public void FirstStartRunsTheProgramWithinTheTrial()
		{
			using (Device device = new Device())
			{
				// Null means no trial start is recorded, which this test treats as a first start.
				device.SetTrialStart(null);
				MainForm form = new MainForm();
				Assert.False(form.IsDisposed);
				System.Windows.Forms.TabControl tabs = (System.Windows.Forms.TabControl)Device.Field(form, "tabMain");
				string[] names = new string[tabs.TabPages.Count];
				for (int i = 0; i < names.Length; i++)
					names[i] = tabs.TabPages[i].Text;
				Assert.Equal(new string[] { "Cache", "Registry", "OutLook", "Shortcuts", "Trace Cleaner" }, names);
				Assert.True(Directory.Exists(device.DevicePath("Program Files/CompactCleaner")));
				Assert.Equal(5, new LicenseForm(171, 5).GetDaysLeft());
				form.Dispose();
			}
		}

		[Fact]
		public void ExpiredTrialWithARefusedKeyEndsTheProgram()
		{
			using (Device device = new Device())
			{
				// The start is written in "yyyy-MM-dd HH:mm:ss" form, six days back, which the
				// test expects to be past the trial.
				device.SetTrialStart(DateTime.Now.AddDays(-6).ToString("yyyy-MM-dd HH:mm:ss"));
				device.LicenseKey = "ABCD-1234-EFGH";
				MainForm form = new MainForm();
				Assert.True(form.IsDisposed);
				Assert.Single(device.Captions);
				RegistryKey key = Registry.CurrentUser.OpenSubKey(AppConst.GetRegistryAppLicense());
				// A refused key must not be saved under LicenseVal.
				Assert.Null(key.GetValue("LicenseVal"));
				key.Close();
			}
		}
	}
}
