/// <summary>
/// Text helpers used by the translation passes: tokenizing, testing a prefix at a position,
/// repeating text, finding text or tokens from a start index, reading leading whitespace, trimming
/// trailing text and replacing matches with optional literal and case handling. Each member
/// forwards its arguments unchanged to one static helper class and returns that result. The passes
/// treat -1 from indexOfText and indexOfToken as no match.
/// </summary>
internal static class Tools
{
	internal static string[] CTokenize(string text) => _g2940._g2965(text);
	internal static bool StartsWith(string text, int position, string find, bool skipWhitespace, bool caseSensitive) => _g2940._g2968(text, position, find, skipWhitespace, caseSensitive);
	internal static string StringOfChar(int count, string text) => _g2940.Copyright_LorriVik_g3011(count, text);
	internal static int indexOfText(string text, string find, int start, bool caseSensitive) => _g2940._g2989(text, find, start, caseSensitive);
	internal static int indexOfToken(string text, string word, int start, bool caseSensitive) => _g2940.Copyright_LorriVik_g2991(text, word, start, caseSensitive);
	internal static string leadingWhitespace(string line) => _g2940.Copyright_LorriVik_g2961(line);
	internal static string replaceInText(string text, string find, string replacement, bool outsideLiterals, bool caseSensitive) => _g2940._g2983(text, find, replacement, outsideLiterals, caseSensitive);
	internal static string replaceInTextNotBuiltIn(string text, string find, string replacement, bool outsideLiterals, bool caseSensitive) => _g2940._g2985(text, find, replacement, outsideLiterals, caseSensitive);

	internal static string trimTrailing(string line) => _g2940._g3014(line);
}
