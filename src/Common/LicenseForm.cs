/*
 * Works out and shows the licence state for the current user from the app's HKCU key. The
 * constructor reads DateVal, or records the current time there if it is absent, before building
 * the dialog, because the label's text needs the days left. ShowDialog shows the form, then checks
 * the stored key and the days left, and throws if both fail. Register saves a key only after the
 * licence service accepts it, and Continue closes the form with Cancel.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Common
{
	/// <summary>
	/// The licence check: a trial of p_nTrialDays days from the first start (DateVal), or a key
	/// that the licence service accepts (LicenseVal).
	/// </summary>
	public class LicenseForm : Form
	{
		/// <summary>
		/// The date is written and parsed with the invariant culture, so the stored string reads
		/// back the same under any device culture.
		/// </summary>
		private const string DATE_FORMAT = "yyyy-MM-dd HH:mm:ss";
		private int m_nProductId;
		private int m_nTrialDays;
		private DateTime m_dtFirstStart;
		private Label lblDays;
		private TextBox txtKey;
		private Button btnRegister;
		private Button btnContinue;

		public LicenseForm(int p_nProductId, int p_nTrialDays)
		{
			m_nProductId = p_nProductId;
			m_nTrialDays = p_nTrialDays;

			// Only a missing or empty DateVal is written, so each later start keeps the first
			// start's time and the trial does not restart.
			RegistryKey key = Registry.CurrentUser.CreateSubKey(AppConst.GetRegistryAppLicense());
			string sDate = key.GetValue("DateVal") as string;
			if (sDate == null || sDate.Length == 0)
			{
				sDate = DateTime.Now.ToString(DATE_FORMAT, CultureInfo.InvariantCulture);
				key.SetValue("DateVal", sDate);
			}
			key.Close();
			// A date that can't be read counts as a trial that is over.
			if (!DateTime.TryParseExact(sDate, DATE_FORMAT, CultureInfo.InvariantCulture,
				DateTimeStyles.None, out m_dtFirstStart))
				m_dtFirstStart = DateTime.MinValue;

			// This call must come after m_dtFirstStart is set, because the label text calls
			// GetDaysLeft.
			InitializeComponent();
		}

		public bool IsRegistered()
		{
			RegistryKey key = Registry.CurrentUser.OpenSubKey(AppConst.GetRegistryAppLicense());
			if (key == null)
				return false;
			string sKey = key.GetValue("LicenseVal") as string;
			key.Close();
			// A missing or empty key counts as unregistered without asking the service, and the
			// stored key is validated again on every call.
			return sKey != null && sKey.Length > 0 && LicenseService.LicenseService.Validate(m_nProductId, sKey);
		}

		public int GetDaysLeft()
		{
			if (m_dtFirstStart == DateTime.MinValue)
				return 0;
			// Example: a 30-day trial that began 10.5 days ago leaves 19.5 days, and Ceiling turns
			// that into 20, so a part day counts as a whole one.
			TimeSpan left = m_dtFirstStart.AddDays(m_nTrialDays) - DateTime.Now;
			if (left.Ticks <= 0)
				return 0;
			return (int)Math.Ceiling(left.TotalDays);
		}

		/// <summary>
		/// Shows the dialog; throws NotRegisteredException when it closes with no accepted key and
		/// the trial over.
		/// </summary>
		public new DialogResult ShowDialog()
		{
			DialogResult result = base.ShowDialog();
			// Both checks run whatever result the dialog returned, so Continue within the trial
			// returns Cancel and does not throw.
			if (!IsRegistered() && GetDaysLeft() == 0)
				throw new NotRegisteredException();
			return result;
		}

		private void btnRegister_Click(object sender, EventArgs e)
		{
			if (!LicenseService.LicenseService.Validate(m_nProductId, txtKey.Text))
			{
				MessageBox.Show("The key was not accepted.", this.Text);
				return;
			}
			RegistryKey key = Registry.CurrentUser.CreateSubKey(AppConst.GetRegistryAppLicense());
			key.SetValue("LicenseVal", txtKey.Text);
			key.Close();
			// Setting DialogResult closes the modal dialog.
			this.DialogResult = DialogResult.OK;
		}

		private void btnContinue_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}

		private void InitializeComponent()
		{
			this.lblDays = new Label();
			this.txtKey = new TextBox();
			this.btnRegister = new Button();
			this.btnContinue = new Button();
			this.SuspendLayout();

			this.lblDays.Location = new Point(8, 12);
			this.lblDays.Size = new Size(224, 60);
			this.lblDays.Text = "Trial version: " + GetDaysLeft() + " days left.\nEnter your key to register.";

			this.txtKey.Location = new Point(8, 80);
			this.txtKey.Name = "txtKey";
			this.txtKey.Size = new Size(224, 21);

			this.btnRegister.Location = new Point(8, 112);
			this.btnRegister.Name = "btnRegister";
			this.btnRegister.Size = new Size(108, 26);
			this.btnRegister.Text = "Register";
			this.btnRegister.Click += new EventHandler(this.btnRegister_Click);

			this.btnContinue.Location = new Point(124, 112);
			this.btnContinue.Name = "btnContinue";
			this.btnContinue.Size = new Size(108, 26);
			this.btnContinue.Text = "Continue";
			this.btnContinue.Click += new EventHandler(this.btnContinue_Click);

			this.ClientSize = new Size(240, 268);
			this.Controls.Add(this.lblDays);
			this.Controls.Add(this.txtKey);
			this.Controls.Add(this.btnRegister);
			this.Controls.Add(this.btnContinue);
			this.Name = "LicenseForm";
			this.Text = "Compact Cleaner";
			this.ResumeLayout(false);
		}
	}
}
