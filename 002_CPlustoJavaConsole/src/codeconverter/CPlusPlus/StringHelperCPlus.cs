/// <summary>
/// Gives string-scanning helpers descriptive names for the C++ side of the converter. Each member
/// is a single forwarding call, so its behaviour, null handling and index conventions are those of
/// the target helper.
/// </summary>
internal static class StringHelperCPlus
{
	internal static int CountCharInstances(string text, char find) => _g2940._g3003(text, find);
	internal static bool EndsWithAt(string text, int endPosition, string find, bool skipWhitespace, bool caseSensitive) => _g2940._g2969(text, endPosition, find, skipWhitespace, caseSensitive);
	internal static string[] GetCommaSeparatedListFromParenthesesQuoteOrTemplateArgumentSeparator(string text, char separator, bool trimParts) => _g2940.Copyright_LorriVik_g2986(text, separator, trimParts);
	internal static string GetIndentation(string line) => _g2940.Copyright_LorriVik_g2961(line);
	internal static int IndexOfWord(string text, string word, int start, bool caseSensitive) => _g2940.Copyright_LorriVik_g2991(text, word, start, caseSensitive);
	/// <summary>
	/// Forwards to the same helper with the same arguments as IndexOfWord, so both return identical
	/// results for the same input.
	/// </summary>
	internal static int IndexOfWordOutsideStrings(string text, string word, int start, bool caseSensitive) => _g2940.Copyright_LorriVik_g2991(text, word, start, caseSensitive);
	internal static char NextNonSpaceChar(string text, int position) => _g2940._g3005(text, position);
	internal static char PreviousNonSpaceChar(string text, int position) => _g2940._g3007(text, position);
	internal static string ReplaceAll(string text, string find, string replacement, bool outsideLiterals, bool caseSensitive) => _g2940._g2985(text, find, replacement, outsideLiterals, caseSensitive);
	/// <summary>
	/// Unlike the other members, this forwards to CodeText.ReplaceFirstWord, so ReplaceAll and
	/// ReplaceFirst reach different implementations.
	/// </summary>
	internal static string ReplaceFirst(string text, string find, string replacement, bool outsideLiterals, bool caseSensitive) => CodeText.ReplaceFirstWord(text, find, replacement, outsideLiterals, caseSensitive);
	internal static bool StartsWithAt(string text, int position, string find, bool skipWhitespace, bool caseSensitive) => _g2940._g2968(text, position, find, skipWhitespace, caseSensitive);
}
