/*
 * Side-by-side viewer in which a drop-down lists the original files by name. Selecting one loads
 * it into the left pane, and the right pane gets the first converted file whose name without
 * extension matches case-insensitively, or a placeholder line. Both panes are read-only and use
 * the configured code fonts, falling back to the default. Setting index 0 in the constructor
 * triggers the first load through the SelectedIndexChanged handler.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

internal class FileComparisonForm : BaseForm
{
	private readonly ComboBox fileList = new ComboBox();
	private readonly RichTextBox originalTextbox = new RichTextBox();
	private readonly RichTextBox convertedTextbox = new RichTextBox();
	private readonly List<string> originalFiles;
	private readonly List<string> convertedFiles;

	public FileComparisonForm(List<string> originalFiles, List<string> convertedFiles)
	{
		this.originalFiles = originalFiles;
		this.convertedFiles = convertedFiles;
		Text = "Compare Original and Converted";
		ClientSize = new Size(1000, 600);
		fileList.Dock = DockStyle.Top;
		fileList.DropDownStyle = ComboBoxStyle.DropDownList;
		foreach (string originalFile in originalFiles)
		{
			fileList.Items.Add(Path.GetFileName(originalFile));
		}
		// This handler is wired before index 0 is set at the end of the constructor, so the first
		// file appears at once.
		fileList.SelectedIndexChanged += (sender, e) => ShowFile(fileList.SelectedIndex);
		SplitContainer codeSplitter = new SplitContainer();
		codeSplitter.Dock = DockStyle.Fill;
		foreach (RichTextBox codeTextbox in new RichTextBox[] { originalTextbox, convertedTextbox })
		{
			codeTextbox.Dock = DockStyle.Fill;
			codeTextbox.ReadOnly = true;
			codeTextbox.WordWrap = false;
			codeTextbox.BackColor = SystemColors.Window;
		}
		originalTextbox.Font = FontSettings.OriginalCodeFont ?? FontSettings.DefaultCodeFont;
		convertedTextbox.Font = FontSettings.ConvertedCodeFont ?? FontSettings.DefaultCodeFont;
		codeSplitter.Panel1.Controls.Add(originalTextbox);
		codeSplitter.Panel2.Controls.Add(convertedTextbox);
		Controls.Add(codeSplitter);
		Controls.Add(fileList);
		// Skipped for an empty list, because ShowFile indexes originalFiles directly and would
		// fail.
		if (fileList.Items.Count > 0)
		{
			fileList.SelectedIndex = 0;
		}
	}

	/// <summary>
	/// Reads both files on every selection; an unreadable file throws from File.ReadAllText.
	/// </summary>
	public void ShowFile(int fileIndex)
	{
		string originalFile = originalFiles[fileIndex];
		originalTextbox.Text = File.ReadAllText(originalFile);
		string convertedFile = FindConvertedFile(originalFile);
		// An empty result from FindConvertedFile means no match, so the placeholder text is shown
		// instead.
		convertedTextbox.Text = convertedFile.Length > 0 ? File.ReadAllText(convertedFile) : "(no converted file for " + Path.GetFileName(originalFile) + ")";
	}

	private string FindConvertedFile(string originalFile)
	{
		// Extensions are dropped and case is ignored, so a.cpp matches A.java, and a.h would match
		// the same A.java.
		string baseName = Path.GetFileNameWithoutExtension(originalFile);
		foreach (string convertedFile in convertedFiles)
		{
			if (string.Equals(Path.GetFileNameWithoutExtension(convertedFile), baseName, System.StringComparison.OrdinalIgnoreCase))
			{
				return convertedFile;
			}
		}
		// Returns an empty string rather than null, and the caller tests its Length.
		return "";
	}
}
