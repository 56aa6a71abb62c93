internal static partial class CRetokenizer
{
	/// <summary>
	/// Converts the input, then re-indents the result with tabs.
	/// </summary>
	public static string _g3744(string input, string fileName, bool omitApplyingOptions) => ConverterHelpers.IndentWithTabs(Convert(input, fileName, omitApplyingOptions));
}
