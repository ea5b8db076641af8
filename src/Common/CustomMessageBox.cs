using System;
using System.Windows.Forms;

namespace Common
{
	/// <summary>
	/// The buttons a CustomMessageBox shows; the values are those of MessageBoxButtons.
	/// </summary>
	public enum MessageBoxType
	{
		OK = 0
	}

	public class CustomMessageBox
	{
		public static DialogResult show(string p_Text, string p_Caption, MessageBoxType p_Type)
		{
			return MessageBox.Show(p_Text, p_Caption, (MessageBoxButtons)p_Type,
				MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
		}
	}
}
