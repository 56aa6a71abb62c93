/*
 * Read-only, scrollable, non-wrapping dialog that shows the given log text and is closed by one
 * button that answers both Enter and Escape.
 */
using System.Drawing;
using System.Windows.Forms;

internal class DebugLogForm : BaseForm
{
	private readonly TextBox logTextbox = new TextBox();

	public DebugLogForm(string logText)
	{
		Text = "Debug Log";
		ClientSize = new Size(700, 450);
		logTextbox.Multiline = true;
		logTextbox.ReadOnly = true;
		logTextbox.ScrollBars = ScrollBars.Both;
		logTextbox.WordWrap = false;
		logTextbox.Dock = DockStyle.Fill;
		logTextbox.Text = logText;
		Button closeButton = new Button();
		closeButton.Text = "Close";
		closeButton.Dock = DockStyle.Bottom;
		closeButton.DialogResult = DialogResult.OK;
		// The fill control is added before the bottom-docked button; WinForms docks the last-added
		// control first, so the button keeps its strip.
		Controls.Add(logTextbox);
		Controls.Add(closeButton);
		AcceptButton = closeButton;
		CancelButton = closeButton;
	}
}
