using System;
using System.Windows.Forms;

namespace CompactCleaner
{
	public class Program
	{
		[STAThread]
		static void Main()
		{
			MainForm form = new MainForm();
			// The form has already closed itself when the licence was refused.
			if (!form.IsDisposed)
				Application.Run(form);
		}
	}
}
