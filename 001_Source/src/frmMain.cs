/*
 * Main window with a C++ input pane on the left, a read-only Java output pane on the right, folder
 * pickers, menus, and a status strip holding progress and a cancel button. The convert, sample and
 * folder actions are partial methods implemented in the Jobs part, and conversion code drives the
 * window through the public properties and progress methods. Assigning source_code or target_code
 * goes through Common.DisplayHighlightedCode, so setting text also highlights it. FolderConverted
 * has no field of its own and lives in the enabled state of two menu items.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

public partial class frmMain : Form
{
	private readonly MenuStrip mainMenu = new MenuStrip();
	private readonly ToolStripMenuItem recentFoldersMenu = new ToolStripMenuItem("Recent Folders");
	private readonly ToolStripMenuItem conversionMessagesMenuItem = new ToolStripMenuItem("Conversion Messages...");
	private readonly ToolStripMenuItem compareMenuItem = new ToolStripMenuItem("Compare Original and Converted...");
	private readonly TextBox sourceFolderTextbox = new TextBox();
	private readonly TextBox targetFolderTextbox = new TextBox();
	private readonly SplitContainer codeSplitter = new SplitContainer();
	private readonly RichTextBox sourceTextbox = new RichTextBox();
	private readonly RichTextBox targetTextbox = new RichTextBox();
	private readonly Label warningLabel = new Label();
	private readonly StatusStrip statusStrip = new StatusStrip();
	private readonly ToolStripStatusLabel statusLabel = new ToolStripStatusLabel();
	private readonly ToolStripStatusLabel fileLabel = new ToolStripStatusLabel();
	private readonly ToolStripProgressBar progressBar = new ToolStripProgressBar();
	private readonly ToolStripButton cancelButton = new ToolStripButton("Cancel");
	/// <summary>
	/// Internal so other classes can reach the tray icon; it is disposed when the form closes.
	/// </summary>
	internal readonly NotifyIcon trayNotifyIcon = new NotifyIcon();

	public frmMain()
	{
		Text = App.ProductName;
		ClientSize = new Size(1000, 640);
		BuildMenu();
		BuildCodePanel();
		BuildStatusStrip();
		// Fill control added first and menu last: WinForms docks the last-added control first, so
		// the menu, status strip, folder panel and warning label take their edges before the
		// splitter fills the rest.
		Controls.Add(codeSplitter);
		Controls.Add(warningLabel);
		Controls.Add(BuildFolderPanel());
		Controls.Add(statusStrip);
		Controls.Add(mainMenu);
		MainMenuStrip = mainMenu;
		trayNotifyIcon.Text = App.ProductName;
		// Starts on, so user edits in the source pane hide the warning.
		IsTextChangedOn = true;
		// Disables the message and compare menu items until a folder conversion completes.
		FolderConverted = false;
		// The split is set on Load, once the width reflects the final layout; a width of 1000
		// gives a split at 500.
		Load += (sender, e) => codeSplitter.SplitterDistance = codeSplitter.Width / 2;
		FormClosed += (sender, e) => trayNotifyIcon.Dispose();
	}

	/// <summary>
	/// The getter returns plain text, and the setter re-renders it with C++ keywords, directives
	/// and // comments.
	/// </summary>
	public string source_code
	{
		get => sourceTextbox.Text;
		set => Common.DisplayHighlightedCode(sourceTextbox, value, HighlightKeywords.CPlus, HighlightKeywords.CPlusDirectives, "//", CodeLanguage.CPlusCode);
	}

	public string target_code
	{
		get => targetTextbox.Text;
		// Passes no directive list, unlike the C++ pane.
		set => Common.DisplayHighlightedCode(targetTextbox, value, HighlightKeywords.Java, null, "//", CodeLanguage.JavaCode);
	}

	public string SourceFolder
	{
		// Trimmed on read, so a box holding only spaces reads as empty and makes ConvertFolder
		// open the browse dialog.
		get => sourceFolderTextbox.Text.Trim();
		set => sourceFolderTextbox.Text = value;
	}

	public string TargetFolder
	{
		get => targetFolderTextbox.Text.Trim();
		set => targetFolderTextbox.Text = value;
	}

	public bool IsTextChangedOn { get; set; }

	/// <summary>
	/// The getter reads only the messages item; the setter keeps both items in step.
	/// </summary>
	public bool FolderConverted
	{
		get => conversionMessagesMenuItem.Enabled;
		set
		{
			conversionMessagesMenuItem.Enabled = value;
			compareMenuItem.Enabled = value;
		}
	}

	/// <summary>
	/// Shows the converted text, then aligns the caret positions of the two panes.
	/// </summary>
	public void targetTextboxCopyAndPaste(string targetCode)
	{
		target_code = targetCode;
		Common.SynchronizeCaret(sourceTextbox, targetTextbox);
	}

	/// <summary>
	/// Clearing the output also hides the stale warning.
	/// </summary>
	public void ClearTargetTextbox()
	{
		targetTextbox.Clear();
		warningLabel.Visible = false;
	}

	public void ShowWarningLabel()
	{
		warningLabel.Visible = true;
	}

	public void FocusSourceFolder() => sourceFolderTextbox.Focus();

	public void FocusTargetFolder() => targetFolderTextbox.Focus();

	public void ReportStatus(string status) => statusLabel.Text = status;

	public void ReportFile(string file) => fileLabel.Text = file;

	/// <summary>
	/// Clamped into range: with a maximum of 10, a value of 12 shows as 10 and -1 shows as the
	/// minimum.
	/// </summary>
	public void ReportProgress(int value) => progressBar.Value = Math.Min(Math.Max(value, progressBar.Minimum), progressBar.Maximum);

	/// <summary>
	/// Never below 1, so zero files still gives a valid bar.
	/// </summary>
	public void ReportMaximum(int maximum) => progressBar.Maximum = Math.Max(maximum, 1);

	/// <summary>
	/// Resets the file label and bar value, then shows the bar and the cancel button.
	/// </summary>
	public void ShowProgress(string caption)
	{
		ReportStatus(caption);
		ReportFile("");
		progressBar.Value = 0;
		progressBar.Visible = true;
		cancelButton.Visible = true;
	}

	/// <summary>
	/// The caption call comes first and resets the value to 0 before the maximum is set; 12 gives
	/// "Converting 12 files" and a bar from 0 to 12.
	/// </summary>
	public void ShowProgress(int maximum)
	{
		ShowProgress("Converting " + maximum + " files");
		ReportMaximum(maximum);
	}

	/// <summary>
	/// Undoes ShowProgress and puts the status back to Ready.
	/// </summary>
	public void HideProgress()
	{
		progressBar.Visible = false;
		cancelButton.Visible = false;
		ReportStatus("Ready");
		ReportFile("");
	}

	/// <summary>
	/// Enables the post-conversion items and rebuilds Recent Folders from the current UserSettings
	/// values.
	/// </summary>
	public void FolderConversionCompleted()
	{
		FolderConverted = true;
		FillRecentFolders();
	}

	public void SaveOptionsFile(string optionsFile) => Copyright_LorriVik_g3191.SaveCopy(optionsFile);

	/// <summary>
	/// Each pane falls back to the default code font when no font of its own is saved.
	/// </summary>
	public void ApplyFonts()
	{
		sourceTextbox.Font = FontSettings.SnippetSourceFont ?? FontSettings.DefaultCodeFont;
		targetTextbox.Font = FontSettings.SnippetTargetFont ?? FontSettings.DefaultCodeFont;
	}

	/// <summary>
	/// Builds all menus; F5 converts the snippet and F1 opens help.
	/// </summary>
	private void BuildMenu()
	{
		ToolStripMenuItem fileMenu = new ToolStripMenuItem("&File");
		fileMenu.DropDownItems.Add("Save Options to File...", null, (sender, e) => ChooseOptionsFile());
		fileMenu.DropDownItems.Add(new ToolStripSeparator());
		fileMenu.DropDownItems.Add("E&xit", null, (sender, e) => Close());

		ToolStripMenuItem convertMenu = new ToolStripMenuItem("&Convert");
		ToolStripMenuItem convertSnippetItem = new ToolStripMenuItem("Convert Snippet", null, (sender, e) => ConvertSnippet());
		convertSnippetItem.ShortcutKeys = Keys.F5;
		convertMenu.DropDownItems.Add(convertSnippetItem);
		convertMenu.DropDownItems.Add("Convert Folder...", null, (sender, e) => ConvertFolder());
		convertMenu.DropDownItems.Add(recentFoldersMenu);
		convertMenu.DropDownItems.Add(new ToolStripSeparator());
		convertMenu.DropDownItems.Add(conversionMessagesMenuItem);
		convertMenu.DropDownItems.Add(compareMenuItem);
		conversionMessagesMenuItem.Click += (sender, e) => ShowConversionMessages();
		compareMenuItem.Click += (sender, e) => CompareOriginalAndConverted();

		ToolStripMenuItem samplesMenu = new ToolStripMenuItem("&Samples");
		foreach (Sample sample in Enum.GetValues(typeof(Sample)))
		{
			// Each handler captures its own sample value.
			Sample thisSample = sample;
			samplesMenu.DropDownItems.Add(Samples.DisplayedName(sample), null, (sender, e) => ConvertSample(thisSample));
		}

		ToolStripMenuItem optionsMenu = new ToolStripMenuItem("&Options");
		optionsMenu.DropDownItems.Add("Miscellaneous Options...", null, (sender, e) => ShowMiscOptions());
		optionsMenu.DropDownItems.Add("Source Code Font...", null, (sender, e) => ChooseSourceFont());
		optionsMenu.DropDownItems.Add("Converted Code Font...", null, (sender, e) => ChooseTargetFont());
		optionsMenu.DropDownItems.Add(new ToolStripSeparator());
		optionsMenu.DropDownItems.Add("Debug Log...", null, (sender, e) => Messages.ShowDebugLog());

		ToolStripMenuItem helpMenu = new ToolStripMenuItem("&Help");
		ToolStripMenuItem helpItem = new ToolStripMenuItem("Help Contents", null, (sender, e) => Common.ShowHelp());
		helpItem.ShortcutKeys = Keys.F1;
		helpMenu.DropDownItems.Add(helpItem);
		helpMenu.DropDownItems.Add("Support Page", null, (sender, e) => Common.OpenWebPage(ProductSupport.SupportUrl));
		helpMenu.DropDownItems.Add("Order Page", null, (sender, e) => Common.OpenWebPage(ProductSupport.OrderUrl));
		helpMenu.DropDownItems.Add("Check for Updates", null, (sender, e) => CheckForUpdates());

		mainMenu.Items.AddRange(new ToolStripItem[] { fileMenu, convertMenu, samplesMenu, optionsMenu, helpMenu });
		// Filled after the items exist, so the Recent Folders entry is disabled when there is
		// nothing to list.
		FillRecentFolders();
	}

	/// <summary>
	/// Two rows in three columns: a fixed 150-pixel label, a stretching text box and a fixed
	/// 40-pixel browse button.
	/// </summary>
	private Panel BuildFolderPanel()
	{
		TableLayoutPanel folderPanel = new TableLayoutPanel();
		folderPanel.Dock = DockStyle.Top;
		folderPanel.Height = 60;
		folderPanel.ColumnCount = 3;
		folderPanel.RowCount = 2;
		folderPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150));
		folderPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
		folderPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 40));
		AddFolderRow(folderPanel, 0, "C++ source folder:", sourceFolderTextbox, () => BrowseFolder(sourceFolderTextbox, "Select the folder of the C++ source files.", false));
		AddFolderRow(folderPanel, 1, "Java target folder:", targetFolderTextbox, () => BrowseFolder(targetFolderTextbox, "Select the folder for the converted Java files.", true));
		// Restores the folders saved from the last session.
		sourceFolderTextbox.Text = UserSettings.LastSourceFolder;
		targetFolderTextbox.Text = UserSettings.LastTargetFolder;
		return folderPanel;
	}

	/// <summary>
	/// Places the label, text box and browse button in one row; the button runs the supplied browse
	/// action.
	/// </summary>
	private static void AddFolderRow(TableLayoutPanel folderPanel, int row, string caption, TextBox folderTextbox, Action browse)
	{
		Label folderLabel = new Label();
		folderLabel.Text = caption;
		folderLabel.TextAlign = ContentAlignment.MiddleLeft;
		folderLabel.Dock = DockStyle.Fill;
		folderTextbox.Dock = DockStyle.Fill;
		Button browseButton = new Button();
		browseButton.Text = "...";
		browseButton.Dock = DockStyle.Fill;
		browseButton.Click += (sender, e) => browse();
		folderPanel.Controls.Add(folderLabel, 0, row);
		folderPanel.Controls.Add(folderTextbox, 1, row);
		folderPanel.Controls.Add(browseButton, 2, row);
	}

	/// <summary>
	/// Sets up both code panes, their captions and the warning bar.
	/// </summary>
	private void BuildCodePanel()
	{
		sourceTextbox.Dock = DockStyle.Fill;
		sourceTextbox.AcceptsTab = true;
		sourceTextbox.WordWrap = false;
		sourceTextbox.DetectUrls = false;
		targetTextbox.Dock = DockStyle.Fill;
		targetTextbox.WordWrap = false;
		targetTextbox.ReadOnly = true;
		targetTextbox.BackColor = SystemColors.Window;
		targetTextbox.DetectUrls = false;
		ApplyFonts();
		sourceTextbox.TextChanged += (sender, e) =>
		{
			// While IsTextChangedOn is false, text changes leave the warning visible.
			if (IsTextChangedOn)
			{
				warningLabel.Visible = false;
			}
		};
		// Clicking in the source pane moves the output caret to match.
		sourceTextbox.Click += (sender, e) => Common.SynchronizeCaret(sourceTextbox, targetTextbox);
		codeSplitter.Dock = DockStyle.Fill;
		codeSplitter.Panel1.Controls.Add(sourceTextbox);
		// The caption is added after the text box, so it docks first and takes the top strip.
		codeSplitter.Panel1.Controls.Add(CodeCaption("C++ code (type or paste, then F5)"));
		codeSplitter.Panel2.Controls.Add(targetTextbox);
		codeSplitter.Panel2.Controls.Add(CodeCaption("Converted Java code"));
		warningLabel.Dock = DockStyle.Top;
		warningLabel.Height = 22;
		warningLabel.BackColor = Color.LightYellow;
		warningLabel.ForeColor = Color.DarkRed;
		warningLabel.TextAlign = ContentAlignment.MiddleLeft;
		warningLabel.Text = "Some C++ types in this code were not found. Convert the folder of the complete code for a better conversion.";
		warningLabel.Visible = false;
	}

	private static Label CodeCaption(string caption)
	{
		Label captionLabel = new Label();
		captionLabel.Text = caption;
		captionLabel.Dock = DockStyle.Top;
		captionLabel.Height = 20;
		captionLabel.BackColor = Common.HeaderColor;
		captionLabel.TextAlign = ContentAlignment.MiddleLeft;
		return captionLabel;
	}

	private void BuildStatusStrip()
	{
		statusLabel.Text = "Ready";
		fileLabel.Spring = true;
		fileLabel.TextAlign = ContentAlignment.MiddleLeft;
		progressBar.Visible = false;
		progressBar.Size = new Size(200, 16);
		cancelButton.Visible = false;
		// Cancel only sets App.CancelRequested, and ConvertSnippet clears it before each run.
		cancelButton.Click += (sender, e) => App.CancelRequested = true;
		statusStrip.Items.AddRange(new ToolStripItem[] { statusLabel, fileLabel, progressBar, cancelButton });
	}

	/// <summary>
	/// Offers at most one entry: the last source and target pair.
	/// </summary>
	private void FillRecentFolders()
	{
		recentFoldersMenu.DropDownItems.Clear();
		string lastSourceFolder = UserSettings.LastSourceFolder;
		string lastTargetFolder = UserSettings.LastTargetFolder;
		if (lastSourceFolder.Length > 0)
		{
			// The handler captures the values read at fill time, so clicking restores them even if
			// the settings change later.
			recentFoldersMenu.DropDownItems.Add(lastSourceFolder + "  >  " + lastTargetFolder, null, (sender, e) =>
			{
				SourceFolder = lastSourceFolder;
				TargetFolder = lastTargetFolder;
			});
		}
		// Disabled when there is no saved source folder.
		recentFoldersMenu.Enabled = recentFoldersMenu.DropDownItems.Count > 0;
	}

	private bool BrowseFolder(TextBox folderTextbox, string description, bool showNewFolderButton)
	{
		// Starts at the current text when there is some, otherwise at RecentFolders.prevConvDir.
		string folder = Common.GetFolderName(description, folderTextbox.Text.Length > 0 ? folderTextbox.Text : RecentFolders.prevConvDir, showNewFolderButton, this);
		if (folder.Length > 0)
		{
			folderTextbox.Text = folder;
			// Stores the parent folder, so C:\work\src gives C:\work; for a root such as C:\,
			// GetDirectoryName returns null and the folder itself is kept.
			UserProfileManager.LastConversionFolder = Path.GetDirectoryName(folder) ?? folder;
		}
		// An empty name means no folder was chosen.
		return folder.Length > 0;
	}

	private void ChooseOptionsFile()
	{
		// Opens in the last conversion folder with a default .opt file name.
		string optionsFile = Common.GetSaveFileName("Save Options to File", "Options files (*.opt)|*.opt", ".opt", UserProfileManager.LastConversionFolder, "CPlusToJava.opt", this);
		if (optionsFile.Length > 0)
		{
			SaveOptionsFile(optionsFile);
			// The message also shows the command line that uses the saved file.
			Messages.ShowMessage(this, "The options were saved to " + optionsFile + ".\r\n\r\nCommand line: CPlusToJava.exe <source file or folder> <target folder> \"" + optionsFile + "\"");
		}
	}

	private void ShowMiscOptions()
	{
		// The using block disposes the dialog after it closes.
		using (frmMiscOptions optionsForm = new frmMiscOptions())
		{
			optionsForm.ShowDialog(this);
		}
	}

	private void ChooseSourceFont()
	{
		// A null result leaves the fonts unchanged.
		Font chosenFont = FontSettings.ChooseFont(sourceTextbox.Font, this);
		if (chosenFont != null)
		{
			FontSettings.SaveSnippetSourceFont(chosenFont);
			ApplyFonts();
		}
	}

	private void ChooseTargetFont()
	{
		Font chosenFont = FontSettings.ChooseFont(targetTextbox.Font, this);
		if (chosenFont != null)
		{
			FontSettings.SaveSnippetTargetFont(chosenFont);
			ApplyFonts();
		}
	}

	private void CheckForUpdates()
	{
		// The try/finally restores the cursor even if the retrieval throws.
		Common.ShowWaitCursor();
		try
		{
			ProductSupport.RetrieveLatestBuildDate();
		}
		finally
		{
			Common.RestoreCursor();
		}
		// A missing network or a build date left at MinValue is reported as a failure.
		if (ProductSupport.NoNetworkConnection || ProductSupport.RemoteBuildDate == DateTime.MinValue)
		{
			Messages.ShowMessage(this, "The latest build date could not be retrieved: " + ProductSupport.RemoteBuildDateString + ".\r\n\r\nSee " + ProductSupport.SupportUrl);
		}
		else
		{
			// The local build date is the last write time of the executable.
			Messages.ShowMessage(this, "The latest build of " + App.ProductName + " is " + ProductSupport.RemoteBuildDateString + ".\r\n\r\nThis build: " + File.GetLastWriteTime(Application.ExecutablePath).ToLongDateString() + ".");
		}
	}

	/// <summary>
	/// Partial declarations that let the menu handlers call these methods; frmMain.Jobs supplies
	/// their bodies.
	/// </summary>
	partial void ConvertSnippet();

	partial void ConvertSample(Sample sample);

	partial void ConvertFolder();

	partial void ShowConversionMessages();

	partial void CompareOriginalAndConverted();
}
