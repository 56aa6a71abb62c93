/*
 * Converts one source text, then saves it. Convert resets ConverterSingle and runs CodeConversion
 * with a callback that calls Convert on the converter it receives. It reports a non-empty error as
 * a task message and builds a count summary. Save writes under the file name that Convert stored,
 * so it must follow Convert.
 */
using System;
using System.IO;

internal static class SingleFileConverter
{
	/// <summary>
	/// Set by Convert and read by Save. It starts empty.
	/// </summary>
	private static string convertedFileName = "";

	public static void Convert(string sourceCode, string fileName, string folder, Action<ConversionMessage> displayMessage, bool hasIncludes, out string convertedCode, out string messagesSummary, out bool resetPerformed)
	{
		convertedFileName = fileName;
		ConverterSingle.Reset();
		string errorMessage;
		CodeConversion.ConvertCode(sourceCode, fileName, folder, converter => converter.Convert(), hasIncludes, out convertedCode, out errorMessage, out resetPerformed);
		if (errorMessage.Length > 0)
		{
			displayMessage(new ConversionMessage(errorMessage, CommentKind.Task, true));
		}

		int numNotes, numWarnings, numTasks;
		ConverterSingle.GetMessageCounts(out numNotes, out numWarnings, out numTasks);
		// Empty when all counts are zero. Counts of 1, 0 and 2 give "Conversion notes: 1,
		// warnings: 0, tasks: 2."
		messagesSummary = numNotes + numWarnings + numTasks == 0 ? "" : "Conversion notes: " + numNotes + ", warnings: " + numWarnings + ", tasks: " + numTasks + ".";
	}

	public static void Save(string targetFolder, string convertedCode)
	{
		Directory.CreateDirectory(targetFolder);
		// App.codeFileExt is ".java", so "main.cpp" is saved as "main.java" inside targetFolder.
		CodeConversion.SaveWithBackup(Path.Combine(targetFolder, Path.ChangeExtension(convertedFileName, App.codeFileExt)), convertedCode);
	}
}
