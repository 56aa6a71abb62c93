using System;

internal static class CodeText
{
	internal static void CollapseSpaces(ref string text) => _g2940._g2992(ref text);
	internal static bool EndsWithAt(string text, int endPosition, char find, bool skipWhitespace) => _g2940._g2969(text, endPosition, find, skipWhitespace);
	internal static int FindStringLiteralEnd(string text, int openQuoteIndex) => _g2940.Copyright_LorriVik_g3001(text, openQuoteIndex);
	internal static string GetIndentation(string line) => _g2940.Copyright_LorriVik_g2961(line);
	internal static string Indentation => _g2940._g2964;
	internal static int IndexOfCode(string text, string find, int start, bool caseSensitive) => _g2940._g2989(text, find, start, caseSensitive);
	internal static int IndexOfCode(string text, char find, int start) => _g2940._g2989(text, find, start);
	internal static int IndexOfWholeWord(string text, string word, int start, bool caseSensitive) => _g2940.Copyright_LorriVik_g2991(text, word, start, caseSensitive);
	internal static int IndexOfWord(string text, string word, int start, bool caseSensitive) => _g2940.Copyright_LorriVik_g2991(text, word, start, caseSensitive);
	internal static bool IsInStringLiteral(string text, int position) => _g2940.Copyright_LorriVik_g2996(text, position);
	internal static bool MatchesAt(string text, int position, string find, bool skipWhitespace, bool caseSensitive) => _g2940._g2968(text, position, find, skipWhitespace, caseSensitive);
	internal static bool MatchesBefore(string text, int endPosition, string find, bool skipWhitespace, bool caseSensitive) => _g2940._g2969(text, endPosition, find, skipWhitespace, caseSensitive);
	internal static char NextNonSpaceChar(string text, int position) => _g2940._g3005(text, position);
	internal static char PreviousNonSpaceChar(string text, int position) => _g2940._g3007(text, position);
	internal static string RemoveArraySizes(string text, string keptCharacters) => _g2940._g2977(text, keptCharacters);
	internal static string Repeat(int count, string text) => _g2940.Copyright_LorriVik_g3011(count, text);
	internal static string Replace(string text, string find, string replacement, bool outsideLiterals, bool caseSensitive) => _g2940._g2983(text, find, replacement, outsideLiterals, caseSensitive);
	internal static string ReplaceWholeWord(string text, string find, string replacement, bool outsideLiterals, bool caseSensitive) => _g2940._g2985(text, find, replacement, outsideLiterals, caseSensitive);
	internal static string ReplaceWord(string text, string find, string replacement, bool outsideLiterals, bool caseSensitive) => _g2940._g2985(text, find, replacement, outsideLiterals, caseSensitive);
	internal static string[] SplitOutsideBrackets(string text, char separator, bool trimParts) => _g2940.Copyright_LorriVik_g2986(text, separator, trimParts);
	internal static bool StartsWithAt(string text, int position, string find, bool skipWhitespace, bool caseSensitive) => _g2940._g2968(text, position, find, skipWhitespace, caseSensitive);
	internal static bool StartsWithAt(string text, int position, char find, bool skipWhitespace) => _g2940._g2968(text, position, find, skipWhitespace);

	/// <summary>
	/// True when _g2997 holds at the position and the test behind IsInStringLiteral does not.
	/// </summary>
	internal static bool IsInCharLiteral(string text, int position) => _g2940._g2997(text, position) && !_g2940.Copyright_LorriVik_g2996(text, position);

	internal static string ReplaceFirstWord(string text, string find, string replacement, bool outsideLiterals, bool caseSensitive)
	{
		// Ordinal comparison is used either way, so clearing caseSensitive ignores only letter
		// case and applies no culture rules.
		StringComparison comparison = caseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
		int index = text.IndexOf(find, comparison);
		// A hit is skipped when _g2968, checked at that index without skipping whitespace, rejects
		// it, or when outsideLiterals is set and _g2997 holds there. The next search starts one
		// character on, so overlapping hits are also tried.
		while(index > -1 && (!_g2940._g2968(text, index, find, false, caseSensitive) || (outsideLiterals && _g2940._g2997(text, index))))
		{
			index = text.IndexOf(find, index + 1, comparison);
		}
		// Only the first accepted hit changes: replacing "x" by "y" in "x + x" gives "y + x" if
		// the first x is accepted. Text with no accepted hit comes back unchanged.
		return index == -1 ? text : text.Substring(0, index) + replacement + text.Substring(index + find.Length);
	}

	internal static string ReplaceIndentation(string line, string oldIndentation, string newIndentation)
	{
		// The old indentation must be an exact ordinal prefix. A line indented differently is
		// returned untouched, so mixed tabs and spaces are not converted.
		return line.StartsWith(oldIndentation, StringComparison.Ordinal) ? newIndentation + line.Substring(oldIndentation.Length) : line;
	}
}
