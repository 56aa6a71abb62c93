using System;
using System.Collections.Generic;

/// <summary>
/// Several pairs of members forward to the same helper under different names, so each pair behaves
/// identically.
/// </summary>
internal static class StringHelper
{
	public static bool Contains(string text, string value) => Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(text, value) > -1;
	public static bool EndsWith(string text, string end) => Copyright_LorriVik_g2916._g2924(text, end);
	public static bool EndsWith(string text, char c) => Copyright_LorriVik_g2916._g2923(text, c);
	public static bool EndsWithChar(string text, char c) => Copyright_LorriVik_g2916._g2923(text, c);
	public static bool EndsWithOrdinal(string text, string end) => Copyright_LorriVik_g2916._g2924(text, end);
	public static int FindIndex(string text, string value, int startIndex) => Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(text, value, startIndex);
	public static int FindLastIndex(string text, string value, int startIndex) => Copyright_LorriVik_g2916._g2929(text, value, startIndex);
	public static string GetIdentifier(string text, int startIndex) => _g2253._g2262(text, startIndex);
	public static int IndexOf(string text, string value) => Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(text, value);
	public static int IndexOf(string text, string value, int startIndex) => Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(text, value, startIndex);
	public static int IndexOfOrdinal(string text, string value) => Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(text, value);
	public static int IndexOfOrdinal(string text, string value, int startIndex) => Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(text, value, startIndex);
	public static int LastIndexOf(string text, string value, int startIndex) => Copyright_LorriVik_g2916._g2929(text, value, startIndex);
	public static int LastIndexOfOrdinal(string text, string value, int startIndex) => Copyright_LorriVik_g2916._g2929(text, value, startIndex);
	public static string RemoveWhitespace(string text) => Copyright_LorriVik_g2916._g2917(text);
	public static string ReplaceAt(string text, int start, int length, string replacement) => Copyright_LorriVik_g2916._g2918(text, start, length, replacement);
	public static string ReplaceRange(string text, int start, int length, string replacement) => Copyright_LorriVik_g2916._g2918(text, start, length, replacement);
	public static string SetCharAt(string text, int index, char newChar) => Copyright_LorriVik_g2916._g2919(text, index, newChar);
	public static bool StartsWith(string text, string start) => Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(text, start);
	public static bool StartsWith(string text, char c) => Copyright_LorriVik_g2916._g2920(text, c);
	public static bool StartsWithChar(string text, char c) => Copyright_LorriVik_g2916._g2920(text, c);
	public static bool StartsWithOrdinal(string text, string start) => Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(text, start);
	public static bool StartsWithSubstring(string text, string start) => Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(text, start);
	public static bool StartsWithSubstring(string text, char c) => _g2940._g2968(text, 0, c, true);

	public static char GetCharAt(string text, int index)
	{
		// Out-of-range indexes, negatives included, yield '\0' instead of throwing, so callers can
		// peek past either end.
		return index >= 0 && index < text.Length ? text[index] : '\0';
	}

	/// <summary>
	/// Returns the earliest match from startIndex, or -1 with foundOperator null. On a tie the
	/// operator listed first wins, because only a strictly smaller index replaces it; list
	/// "&lt;&lt;" before "&lt;" if the longer one should be reported.
	/// </summary>
	public static int IndexOfAnyOperator(string text, int startIndex, IReadOnlyList<string> operators, out string foundOperator)
	{
		int foundIndex = -1;
		foundOperator = null;
		foreach (string op in operators)
		{
			int index = Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(text, op, startIndex);
			if (index > -1 && (foundIndex == -1 || index < foundIndex))
			{
				foundIndex = index;
				foundOperator = op;
			}
		}
		return foundIndex;
	}

	public static string LeadingWhitespace(string text)
	{
		// An all-whitespace line is returned whole, since TrimStart leaves nothing behind.
		return text.Substring(0, text.Length - text.TrimStart().Length);
	}

	public static void RemoveAllDoubleSpaces(ref string text) => _g2940._g2992(ref text);

	/// <summary>
	/// Searching resumes after the inserted text, so a replacement that contains find is not
	/// matched again.
	/// </summary>
	public static string ReplaceAllOccurrences(string text, string find, string replacement, bool ignoreCase = false)
	{
		StringComparison comparison = ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
		int index = text.IndexOf(find, comparison);
		while (index > -1)
		{
			text = Copyright_LorriVik_g2916._g2918(text, index, find.Length, replacement);
			index = text.IndexOf(find, index + replacement.Length, comparison);
		}
		return text;
	}

	public static string ReplaceFirstOccurrence(string text, string find, string replacement, bool ignoreCase)
	{
		int index = text.IndexOf(find, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal);
		return index > -1 ? Copyright_LorriVik_g2916._g2918(text, index, find.Length, replacement) : text;
	}

	public static string[] Split(string text, char separator, bool removeEmptyEntries)
	{
		return text.Split(new char[] { separator }, removeEmptyEntries ? StringSplitOptions.RemoveEmptyEntries : StringSplitOptions.None);
	}

	public static string ToUpperCaseFirst(string text)
	{
		// Only the first character changes; an empty string is returned as is.
		return text.Length == 0 ? text : char.ToUpper(text[0]) + text.Substring(1);
	}
}
