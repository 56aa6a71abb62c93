public partial class frmMain
{
	partial void ConvertSnippet()
	{
		// Cleared before each run so that an earlier Cancel click does not stop this one.
		App.CancelRequested = false;
		ConversionRunner.Convert(source_code, "", "", true);
	}

	/// <summary>
	/// Runs the chosen sample through ConversionRunner with the same true flag that ConvertSnippet
	/// passes.
	/// </summary>
	partial void ConvertSample(Sample sample) => ConversionRunner.ConvertSample(true, sample);

	partial void ConvertFolder()
	{
		// A missing folder is asked for first, and backing out of the browse dialog cancels the
		// whole conversion.
		if (SourceFolder.Length == 0 && !BrowseFolder(sourceFolderTextbox, "Select the folder of the C++ source files.", false))
		{
			return;
		}
		// The target browse offers the new-folder button, unlike the source browse.
		if (TargetFolder.Length == 0 && !BrowseFolder(targetFolderTextbox, "Select the folder for the converted Java files.", true))
		{
			return;
		}
		FolderConversion.ConvertFolder(SourceFolder, TargetFolder, false);
	}

	/// <summary>
	/// Both actions work on the folders currently in the text boxes.
	/// </summary>
	partial void ShowConversionMessages() => ConversionActions.ShowConversionMessages(TargetFolder);

	partial void CompareOriginalAndConverted() => ConversionActions.CompareOriginalAndConverted(SourceFolder, TargetFolder);
}
