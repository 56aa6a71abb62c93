using System.Drawing;
using System.Windows.Forms;

public partial class frmMain : Form
{
	private readonly MenuStrip mainMenu = new MenuStrip();
	private readonly SplitContainer codeSplitter = new SplitContainer();
	private readonly RichTextBox sourceTextbox = new RichTextBox();
	private readonly RichTextBox targetTextbox = new RichTextBox();

	public frmMain()
	{
		Text = "C++ to Java Converter";
		ClientSize = new Size(1000, 640);
		sourceTextbox.Dock = DockStyle.Fill;
		sourceTextbox.AcceptsTab = true;
		sourceTextbox.WordWrap = false;
		targetTextbox.Dock = DockStyle.Fill;
		targetTextbox.WordWrap = false;
		codeSplitter.Dock = DockStyle.Fill;
		codeSplitter.Panel1.Controls.Add(sourceTextbox);
		codeSplitter.Panel2.Controls.Add(targetTextbox);
		Controls.Add(codeSplitter);
		Controls.Add(mainMenu);
		MainMenuStrip = mainMenu;
	}
}
