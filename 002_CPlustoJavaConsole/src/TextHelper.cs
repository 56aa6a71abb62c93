/// <summary>
/// Paired names share one call: CharAt and NextNonSpaceChar, GetCharAt and PreviousNonSpaceChar,
/// EndsWithIgnoreCase and IsPrecededBy, StartsWithIgnoreCase and IsFollowedBy. Despite the
/// IgnoreCase names, caseSensitive is passed straight through.
/// </summary>
internal static class TextHelper
{
	internal static char CharAt(string text, int position) => _g2940._g3005(text, position);
	internal static bool EndsWithIgnoreCase(string text, int endPosition, string find, bool skipWhitespace, bool caseSensitive) => _g2940._g2969(text, endPosition, find, skipWhitespace, caseSensitive);
	internal static char GetCharAt(string text, int position) => _g2940._g3007(text, position);
	internal static string GetIndentation(string line) => _g2940.Copyright_LorriVik_g2961(line);
	internal static string IndentUnit => _g2940._g2964;
	internal static int IndexOfWord(string text, string word, int start, bool caseSensitive) => _g2940.Copyright_LorriVik_g2991(text, word, start, caseSensitive);
	internal static bool IsFollowedBy(string text, int position, string find, bool skipWhitespace, bool caseSensitive) => _g2940._g2968(text, position, find, skipWhitespace, caseSensitive);
	internal static bool IsFollowedBy(string text, int position, char find, bool skipWhitespace) => _g2940._g2968(text, position, find, skipWhitespace);
	internal static bool IsPrecededBy(string text, int endPosition, string find, bool skipWhitespace, bool caseSensitive) => _g2940._g2969(text, endPosition, find, skipWhitespace, caseSensitive);
	internal static bool IsPrecededBy(string text, int endPosition, char find, bool skipWhitespace) => _g2940._g2969(text, endPosition, find, skipWhitespace);
	internal static int LastIndexOfWord(string text, string word, int start, bool caseSensitive) => _g2940._g2993(text, word, start, caseSensitive);
	internal static char NextNonSpaceChar(string text, int position) => _g2940._g3005(text, position);
	internal static char PreviousNonSpaceChar(string text, int position) => _g2940._g3007(text, position);
	internal static string[] Split(string text, char separator, bool trimParts) => _g2940.Copyright_LorriVik_g2986(text, separator, trimParts);
	internal static bool StartsWithIgnoreCase(string text, int position, string find, bool skipWhitespace, bool caseSensitive) => _g2940._g2968(text, position, find, skipWhitespace, caseSensitive);
}
