/*
 * Dialog that lists files as checkboxes, shown relative to the source folder and checked unless
 * they are in the excluded list. Convert rebuilds the two result lists from the checkbox states
 * and sets _g1205. Cancel leaves both lists as the copies made in the constructor, so either way
 * the caller gets a complete split of the files.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

internal class _g1199 : BaseForm
{
	private readonly CheckedListBox fileList = new CheckedListBox();
	private readonly List<string> files;

	public _g1199(string sourceFolder, List<string> files, List<string> excludedFiles)
	{
		this.files = files;
		Text = "Select the Files to Convert - " + sourceFolder;
		ClientSize = new Size(700, 500);
		fileList.Dock = DockStyle.Fill;
		fileList.CheckOnClick = true;
		foreach (string file in files)
		{
			// With folder C:\src, the file C:\src\a\b.cpp shows as a\b.cpp, while files outside
			// the folder show in full.
			fileList.Items.Add(file.StartsWith(sourceFolder) ? file.Substring(sourceFolder.Length).TrimStart('\\', '/') : file, !excludedFiles.Contains(file));
		}
		FlowLayoutPanel buttonPanel = new FlowLayoutPanel();
		buttonPanel.Dock = DockStyle.Bottom;
		buttonPanel.FlowDirection = FlowDirection.RightToLeft;
		buttonPanel.Height = 36;
		Button cancelButton = new Button();
		cancelButton.Text = "Cancel";
		cancelButton.DialogResult = DialogResult.Cancel;
		Button okButton = new Button();
		okButton.Text = "Convert";
		okButton.Click += (sender, e) => Accept();
		Button allButton = new Button();
		allButton.Text = "Select All";
		allButton.Click += (sender, e) => CheckAll(true);
		Button noneButton = new Button();
		noneButton.Text = "Select None";
		noneButton.Click += (sender, e) => CheckAll(false);
		// RightToLeft flow puts Cancel at the right edge, then Convert, Select None and Select
		// All.
		foreach (Button button in new Button[] { cancelButton, okButton, noneButton, allButton })
		{
			button.AutoSize = true;
			buttonPanel.Controls.Add(button);
		}
		Controls.Add(fileList);
		Controls.Add(buttonPanel);
		AcceptButton = okButton;
		CancelButton = cancelButton;
		// Copies are made here so that a cancelled dialog hands back the input split without
		// sharing the caller's lists.
		Copyright_LorriVik_g1206 = new List<string>(files);
		_g1207 = new List<string>(excludedFiles);
	}

	/// <summary>
	/// Becomes true only when Accept runs.
	/// </summary>
	public bool _g1205 { get; private set; }

	public List<string> Copyright_LorriVik_g1206 { get; private set; }

	public List<string> _g1207 { get; private set; }

	/// <summary>
	/// Changes only the checkboxes; the result lists change only in Accept.
	/// </summary>
	public void CheckAll(bool isChecked)
	{
		for (int index = 0; index < fileList.Items.Count; index++)
		{
			fileList.SetItemChecked(index, isChecked);
		}
	}

	public void Accept()
	{
		Copyright_LorriVik_g1206 = new List<string>();
		_g1207 = new List<string>();
		// Relies on item index i matching files[i], since the items were added in the order of
		// files.
		for (int index = 0; index < files.Count; index++)
		{
			(fileList.GetItemChecked(index) ? Copyright_LorriVik_g1206 : _g1207).Add(files[index]);
		}
		_g1205 = true;
		// The Convert button has no DialogResult of its own, so setting it here is what closes the
		// modal dialog.
		DialogResult = DialogResult.OK;
	}
}
