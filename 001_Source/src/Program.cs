/*
 * Runs a one-shot command-line conversion when arguments are given, otherwise starts the Windows
 * Forms main window.
 */
using System;
using System.Windows.Forms;

static class Program
{
	[STAThread]
	static void Main(string[] args)
	{
		if (args.Length > 0)
		{
			ConsoleCommon.InitializeConsoleApp(args, out bool stop, out bool hasOptionsFile);
			if (!stop)
			{
				if (hasOptionsFile)
				{
					// The options file path is taken from the last argument and loaded before
					// conversion.
					Options.LoadFile(args[args.Length - 1].Trim());
				}
				PreprocessorCode.ConvertFromCommandLine(args, hasOptionsFile);
			}
			// Returning here keeps the window from opening in command-line mode, even when stop is
			// set.
			return;
		}

		Application.EnableVisualStyles();
		Application.SetCompatibleTextRenderingDefault(false);
		Application.ThreadException += (sender, e) => Messages.ShowException(e.Exception);
		Common.MainForm = new frmMain();
		Application.Run(Common.MainForm);
	}
}
