/// <summary>
/// Forwards a conversion request to CodeConversion.ConvertCode, wrapping the runner in a
/// CodeConversion.ConversionCallback; the converted code, error message and reset flag come back
/// through the out parameters.
/// </summary>
internal static class ConversionEngine
{
	public delegate void HandlerRunner(SourceConverter handler);

	public static void Convert(string sourceCode, string sourceName, string targetName, HandlerRunner runner, bool isFileConversion, out string convertedCode, out string errorMessage, out bool resetPerformed) => CodeConversion.ConvertCode(sourceCode, sourceName, targetName, new CodeConversion.ConversionCallback(runner), isFileConversion, out convertedCode, out errorMessage, out resetPerformed);
}
