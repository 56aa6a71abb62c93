public partial class frmMain
{
	/// <summary>
	/// Alias of IsTextChangedOn, which decides whether source edits hide the warning label.
	/// </summary>
	public bool _g1735
	{
		get => IsTextChangedOn;
		set => IsTextChangedOn = value;
	}

	/// <summary>
	/// Alias of FolderConverted, which is stored as the enabled state of the two post-conversion
	/// menu items.
	/// </summary>
	public bool _g1758
	{
		get => FolderConverted;
		set => FolderConverted = value;
	}

	/// <summary>
	/// Marks the folder as converted and rebuilds the Recent Folders menu.
	/// </summary>
	public void Copyright_LorriVik_g1786() => FolderConversionCompleted();

	public void _g1797() => FocusSourceFolder();

	public void _g1798() => FocusTargetFolder();

	public string _g1800
	{
		get => SourceFolder;
		set => SourceFolder = value;
	}

	public string Copyright_LorriVik_g1801
	{
		get => TargetFolder;
		set => TargetFolder = value;
	}

	/// <summary>
	/// Sets the status caption and the progress maximum for fileCount files.
	/// </summary>
	public void _g1803(int fileCount) => ShowProgress(fileCount);

	public void _g1804() => HideProgress();

	public void _g1807(string file) => ReportFile(file);

	/// <summary>
	/// The value is clamped into the bar's range.
	/// </summary>
	public void _g1808(int fileNumber) => ReportProgress(fileNumber);

	/// <summary>
	/// Reading gives the plain text, while writing re-renders it with C++ highlighting.
	/// </summary>
	public string _g1812
	{
		get => source_code;
		set => source_code = value;
	}

	/// <summary>
	/// Writing re-renders the text with Java highlighting.
	/// </summary>
	public string _g1813
	{
		get => target_code;
		set => target_code = value;
	}
}
