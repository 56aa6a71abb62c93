/// <summary>
/// Exposes the indentation string provided by ConverterHelpers.Indent.
/// </summary>
internal static class Formatting
{
	internal static string Indent => ConverterHelpers.Indent;
}
