using System;
using System.Windows.Forms;

static class Program
{
	[STAThread]
	static void Main(string[] args)
	{
		Application.EnableVisualStyles();
		Application.SetCompatibleTextRenderingDefault(false);
		Common.MainForm = new frmMain();
		Application.Run(Common.MainForm);
	}
}
