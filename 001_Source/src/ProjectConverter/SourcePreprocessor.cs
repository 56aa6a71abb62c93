internal static partial class SourcePreprocessor
{
	/// <summary>
	/// Delegates to FolderConversion.PreprocessSource, and hasIncludes comes back from it
	/// unchanged.
	/// </summary>
	public static string Preprocess(string source, string fileName, string sourceFolder, out bool hasIncludes) => FolderConversion.PreprocessSource(source, fileName, sourceFolder, out hasIncludes);
}
