/*
 * Base dialog form using the message-box font, centered on its parent, with no taskbar entry.
 */
using System.Drawing;
using System.Windows.Forms;

internal class BaseForm : Form
{
	public BaseForm()
	{
		Font = SystemFonts.MessageBoxFont;
		StartPosition = FormStartPosition.CenterParent;
		ShowInTaskbar = false;
	}
}
