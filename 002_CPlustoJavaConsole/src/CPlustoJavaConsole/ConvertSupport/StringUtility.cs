/*
 * Gives named entry points for string helpers. Most members forward straight to _g2940 with their
 * arguments unchanged, while EndsWith, RemoveSpacesAt and the small predicates fix some arguments
 * or add their own logic. IndexOf and IndexOfOutsideQuotes reach two different _g2940._g2989
 * overloads. StartsWithWord and IsEqual share _g2968, with IsEqual pinning the position to 0,
 * whitespace skipping off and case sensitivity on.
 */
using System;

internal static class StringUtility
{
	internal static int CountChar(string text, char find) => _g2940._g3003(text, find);
	internal static int CountCharFrom(string text, char find, int start) => _g2940._g3004(text, find, start);
	internal static int CountOccurrences(string text, string find) => _g2940._g3002(text, find);
	internal static int FindWord(string text, string word, int start, bool caseSensitive) => _g2940._g2993(text, word, start, caseSensitive);
	internal static char GetChar(string text, int position) => _g2940._g3007(text, position);
	internal static string GetLeadingWhitespace(string line) => _g2940.Copyright_LorriVik_g2961(line);
	internal static int IndexOf(string text, string find) => _g2940._g2989(text, find);
	internal static int IndexOfOutsideQuotes(string text, string find, int start, bool caseSensitive) => _g2940._g2989(text, find, start, caseSensitive);
	internal static int IndexOfWord(string text, string word, int start, bool caseSensitive) => _g2940.Copyright_LorriVik_g2991(text, word, start, caseSensitive);
	internal static string LeadingWhitespace => _g2940._g2964;
	internal static string Repeat(int count, string text) => _g2940.Copyright_LorriVik_g3011(count, text);
	internal static string ReplaceText(string text, string find, string replacement, bool outsideLiterals, bool caseSensitive) => _g2940._g2983(text, find, replacement, outsideLiterals, caseSensitive);
	internal static string ReplaceWord(string text, string find, string replacement, bool outsideLiterals, bool caseSensitive) => _g2940._g2985(text, find, replacement, outsideLiterals, caseSensitive);
	internal static string[] SplitParameters(string text, char separator, bool trimParts) => _g2940.Copyright_LorriVik_g2986(text, separator, trimParts);
	internal static bool StartsWithWord(string text, int position, string find, bool skipWhitespace, bool caseSensitive) => _g2940._g2968(text, position, find, skipWhitespace, caseSensitive);

	/// <summary>
	/// Ordinal comparison matches characters exactly, independent of the current culture.
	/// </summary>
	internal static bool EndsWith(string text, string end) => text.EndsWith(end, StringComparison.Ordinal);

	internal static bool IsEqual(string text, string typeName) => _g2940._g2968(text, 0, typeName, false, true);

	/// <summary>
	/// True when _g2940._g2989, searching from index 0, returns a non-negative index.
	/// </summary>
	internal static bool LineContainsChar(string text, char find) => _g2940._g2989(text, find, 0) > -1;

	internal static bool StartsWithChar(string text, char find) => _g2940._g2968(text, 0, find, true);

	/// <summary>
	/// The trimmed result replaces the caller's string through the ref parameter.
	/// </summary>
	internal static void TrimEndWhitespace(ref string text) => text = _g2940._g3014(text);

	/// <summary>
	/// Deletes the run of whitespace starting at position and keeps everything else; for "a   b"
	/// and position 1 the result is "ab". If position holds a non-space, nothing is removed.
	/// </summary>
	internal static void RemoveSpacesAt(ref string text, int position)
	{
		int end = position;
		// Whitespace running to the end of text is removed as well; position must lie within
		// 0..Length, or Remove throws.
		while(end < text.Length && char.IsWhiteSpace(text[end]))
		{
			end++;
		}
		text = text.Remove(position, end - position);
	}
}
