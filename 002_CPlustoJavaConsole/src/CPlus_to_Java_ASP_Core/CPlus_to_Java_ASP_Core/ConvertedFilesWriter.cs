/*
 * Wraps an OutputFileGenerator built from the folders, converted texts, encodings and messages.
 * Write attaches the four progress reporters before generating the output files. Complete detaches
 * them by passing nulls, so it belongs after Write.
 */
using System;
using System.Collections.Generic;
using System.Text;
using CPlusToJava_Console;

internal sealed class ConvertedFilesWriter
{
	private readonly OutputFileGenerator generator;

	public ConvertedFilesWriter(string sourceFolder, string targetFolder, Dictionary<string, string> convertedFiles, Dictionary<string, Encoding> encodings, Dictionary<string, string> messages)
	{
		generator = new OutputFileGenerator(sourceFolder, targetFolder, convertedFiles, encodings, messages);
	}

	public void Write(IProgress<string> status, IProgress<string> currentFile, IProgress<int> progress, IProgress<int> maximum)
	{
		generator.SetProgress(status, currentFile, progress, maximum);
		generator.GenerateOutputFiles();
	}

	public void Complete()
	{
		generator.SetProgress(null, null, null, null);
	}
}
