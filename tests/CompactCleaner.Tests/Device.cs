/*
 * Gives each test a unique temporary device folder with a Windows subfolder, and points
 * DEVICE_ROOT at it. It saves the user's DateVal so that Dispose can put it back, or delete it if
 * there was none, before removing the folder. A 200 ms Forms timer answers message boxes and the
 * licence dialog while the code under test waits on them. Parallel runs are disabled because
 * DEVICE_ROOT and the HKCU values are shared by the whole process and user.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Common;
using CompactCleaner;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CompactCleaner.Tests
{
	/// <summary>
	/// A fresh DEVICE_ROOT for one test, the program started on it as Main starts it, and the
	/// licence dialog and message boxes answered as a user would.
	/// </summary>
	public class Device : IDisposable
	{
		public string Root;
		/// <summary>
		/// This result goes to every message box.
		/// </summary>
		public DialogResult Answer = DialogResult.Yes;
		/// <summary>
		/// When this is set, the key is typed and Register clicked once; every later visit clicks
		/// Continue.
		/// </summary>
		public string LicenseKey;
		/// <summary>
		/// The captions of the message boxes shown, in order.
		/// </summary>
		public ArrayList Captions = new ArrayList();
		private bool m_bKeyTried;
		/// <summary>
		/// A form is recorded here once answered, so repeated ticks while it is still open don't
		/// answer it again.
		/// </summary>
		private Hashtable m_Answered = new Hashtable();
		/// <summary>
		/// A Forms timer ticks on the UI thread's message loop, which keeps running inside a modal
		/// ShowDialog.
		/// </summary>
		private Timer m_Timer = new Timer();
		private object m_DateVal;

		public Device()
		{
			Root = Path.Combine(Path.GetTempPath(), "device-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path.Combine(Root, "Windows"));
			Environment.SetEnvironmentVariable("DEVICE_ROOT", Root);
			RegistryKey key = Registry.CurrentUser.CreateSubKey(AppConst.GetRegistryAppLicense());
			m_DateVal = key.GetValue("DateVal");
			key.Close();
			m_Timer.Interval = 200;
			m_Timer.Tick += new EventHandler(Answer_Tick);
			m_Timer.Enabled = true;
		}

		public string DevicePath(string p_DevicePath)
		{
			// Backslashes become forward slashes before joining, so "Windows\x" maps to
			// Root/Windows/x.
			return Path.Combine(Root, p_DevicePath.Replace('\\', '/'));
		}

		public void SetTrialStart(object p_DateVal)
		{
			RegistryKey key = Registry.CurrentUser.CreateSubKey(AppConst.GetRegistryAppLicense());
			if (p_DateVal == null)
				key.DeleteValue("DateVal", false);
			else
				key.SetValue("DateVal", p_DateVal);
			key.Close();
		}

		/// <summary>
		/// Starts the program within its trial.
		/// </summary>
		public MainForm Start()
		{
			// Writing the current time makes GetDaysLeft report the full trial.
			SetTrialStart(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
			return new MainForm();
		}

		public static object Field(object p_Owner, string p_Name)
		{
			return p_Owner.GetType().GetField(p_Name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(p_Owner);
		}

		/// <summary>
		/// Clicks the button through the click handler the form wired to it.
		/// </summary>
		public static void Click(MainForm p_Form, string p_Button)
		{
			// This raises the button's Click handlers directly, so the form never has to be shown.
			typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(Field(p_Form, p_Button), new object[] { EventArgs.Empty });
		}

		private void Answer_Tick(object sender, EventArgs e)
		{
			ArrayList forms = new ArrayList(Application.OpenForms);
			foreach (Form form in forms)
			{
				if (form.GetType().Name == "MessageBoxForm" && !m_Answered.ContainsKey(form))
				{
					m_Answered.Add(form, null);
					Captions.Add(form.Text);
					form.DialogResult = Answer;
					// Only one box is answered per tick; a box opened after it is handled on a
					// later tick.
					return;
				}
			}
			foreach (Form form in forms)
			{
				if (form is LicenseForm && !m_Answered.ContainsKey(form))
				{
					string button = "btnContinue";
					// A key attempt leaves the form unrecorded, so if the key is refused and the
					// dialog stays open, the next tick clicks Continue.
					if (LicenseKey != null && !m_bKeyTried)
					{
						m_bKeyTried = true;
						form.Controls["txtKey"].Text = LicenseKey;
						button = "btnRegister";
					}
					else
						m_Answered.Add(form, null);
					// BeginInvoke posts the click, so this tick handler returns before the dialog
					// closes.
					form.BeginInvoke(new MethodInvoker(((Button)form.Controls[button]).PerformClick));
				}
			}
		}

		public void Dispose()
		{
			m_Timer.Dispose();
			SetTrialStart(m_DateVal);
			Environment.SetEnvironmentVariable("DEVICE_ROOT", null);
			Directory.Delete(Root, true);
		}
	}
}
