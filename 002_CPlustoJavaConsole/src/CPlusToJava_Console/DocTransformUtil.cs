namespace CPlusToJava_Console
{
	internal static class DocTransformUtil
	{
		internal static string[] SplitLines(string text) => _g2940._g2965(text);

		/// <summary>
		/// The result keeps the input file's extension, so callers swap in the code-file extension
		/// themselves.
		/// </summary>
		internal static string GetOutputPath(string inputPath, string sourceFolder, string targetFolder, bool outsideLiterals, bool caseSensitive) => _g2940._g2983(inputPath, sourceFolder, targetFolder, outsideLiterals, caseSensitive);
	}
}
