/// <summary>
/// Internal string helpers, each forwarding its arguments unchanged to a _g2940 method. ConvertPath
/// and Replace make the identical _g2983 call, so they behave alike, while ReplaceWord uses _g2985.
/// The two StartsWithAt overloads share _g2968: one takes a string and a case flag, the other takes
/// a char. Callers of _g2940 and of these names reach the same code.
/// </summary>
internal static class StringUtils
{
	internal static string ConvertPath(string text, string find, string replacement, bool outsideLiterals, bool caseSensitive) => _g2940._g2983(text, find, replacement, outsideLiterals, caseSensitive);
	internal static string GetLeadingWhitespace(string line) => _g2940.Copyright_LorriVik_g2961(line);
	internal static int IndexOfToken(string text, string word, int start, bool caseSensitive) => _g2940._g2993(text, word, start, caseSensitive);
	internal static int IndexOfWord(string text, string word, int start, bool caseSensitive) => _g2940.Copyright_LorriVik_g2991(text, word, start, caseSensitive);
	internal static char NextNonWhitespaceChar(string text, int position) => _g2940._g3005(text, position);
	internal static void NormalizeDirective(ref string text) => _g2940._g2992(ref text);
	internal static string Replace(string text, string find, string replacement, bool outsideLiterals, bool caseSensitive) => _g2940._g2983(text, find, replacement, outsideLiterals, caseSensitive);
	internal static string ReplaceWord(string text, string find, string replacement, bool outsideLiterals, bool caseSensitive) => _g2940._g2985(text, find, replacement, outsideLiterals, caseSensitive);
	internal static string[] SplitLines(string text) => _g2940._g2965(text);
	internal static bool StartsWithAt(string text, int position, string find, bool skipWhitespace, bool caseSensitive) => _g2940._g2968(text, position, find, skipWhitespace, caseSensitive);
	internal static bool StartsWithAt(string text, int position, char find, bool skipWhitespace) => _g2940._g2968(text, position, find, skipWhitespace);
}
