/*
 * Scans each given file line by line for the task, warning and note markers and lists every hit in
 * a three-column details view. The constructor reports through noMessages whether nothing was
 * found, which the caller can use to skip showing an empty dialog.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

internal class ConversionMessagesForm : BaseForm
{
	/// <summary>
	/// Markers are tried in this order, and a line is listed once, under the first marker found in
	/// it.
	/// </summary>
	private static readonly string[] Markers = { Options.TASK_MARKER, Options.WARNING_MARKER, Options.NOTE_MARKER };

	private readonly ListView messageList = new ListView();

	public ConversionMessagesForm(List<string> files, out bool noMessages)
	{
		Text = "Conversion Messages";
		ClientSize = new Size(900, 500);
		messageList.View = View.Details;
		messageList.FullRowSelect = true;
		messageList.Dock = DockStyle.Fill;
		messageList.Columns.Add("File", 220);
		messageList.Columns.Add("Line", 60);
		messageList.Columns.Add("Message", 600);
		foreach (string file in files)
		{
			AddMessages(file);
		}
		Button closeButton = new Button();
		closeButton.Text = "Close";
		closeButton.Dock = DockStyle.Bottom;
		closeButton.DialogResult = DialogResult.OK;
		Controls.Add(messageList);
		Controls.Add(closeButton);
		CancelButton = closeButton;
		// Counted only after every file has been scanned.
		noMessages = messageList.Items.Count == 0;
	}

	private void AddMessages(string file)
	{
		// A file that cannot be read throws, and the exception leaves the constructor.
		string[] lines = File.ReadAllLines(file);
		for (int lineIndex = 0; lineIndex < lines.Length; lineIndex++)
		{
			foreach (string marker in Markers)
			{
				int markerIndex = lines[lineIndex].IndexOf(marker);
				if (markerIndex > -1)
				{
					ListViewItem item = new ListViewItem(new string[] { Path.GetFileName(file), (lineIndex + 1).ToString(), lines[lineIndex].Substring(markerIndex).Trim() });
					// The column shows only the file name, so the tooltip carries the full path.
					item.ToolTipText = file;
					messageList.Items.Add(item);
					// Stops after the first matching marker, so a line holding two markers still
					// gives one row.
					break;
				}
			}
		}
	}
}
