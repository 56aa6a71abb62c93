internal static class ConversionEngine
{
	public delegate void HandlerRunner(SourceConverter handler);

	public static void Convert(string source, string sourceName, string targetName, HandlerRunner runner, bool isFileConversion, out string convertedCode, out string errorMessage, out bool resetPerformed) => CodeConversion.ConvertCode(source, sourceName, targetName, converter => runner(converter), isFileConversion, out convertedCode, out errorMessage, out resetPerformed);
}
