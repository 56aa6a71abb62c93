namespace CPlusToJava_Console
{
	internal static class NativeCodeHandling
	{
		/// <summary>
		/// Output may begin with line breaks, and every caller trims them before writing.
		/// </summary>
		internal static string HandleNativeCode(string code, string fileName, bool isFileConversion) => _g3743._g3744(code, fileName, isFileConversion);
	}
}
