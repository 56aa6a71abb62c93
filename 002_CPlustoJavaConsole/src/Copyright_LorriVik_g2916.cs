/*
 * Small string utilities: removing all whitespace, splicing replacements into a string, and
 * ordinal searches at the start, the end or anywhere, some ignoring case. Each returns a new
 * string or a result and leaves its input unchanged.
 */
using System;
using System.Text;

internal static class Copyright_LorriVik_g2916
{
	public static string _g2917(string text)
	{
		StringBuilder result = new StringBuilder(text.Length);
		foreach (char c in text)
		{
			if (!char.IsWhiteSpace(c))
			{
				result.Append(c);
			}
		}
		return result.ToString();
	}

	public static string _g2918(string text, int start, int length, string replacement)
	{
		// Replaces length characters at start; "abcdef" with start 1, length 2 and "X" gives
		// "aXdef".
		return text.Substring(0, start) + replacement + text.Substring(start + length);
	}

	public static string _g2918(string text, int start, int length, char replacement)
	{
		return _g2918(text, start, length, replacement.ToString());
	}

	public static string _g2919(string text, int index, char newChar)
	{
		// Edits a copied character array because strings are immutable; index must fall inside the
		// text.
		char[] chars = text.ToCharArray();
		chars[index] = newChar;
		return new string(chars);
	}

	public static string _g2919(string text, int index, string replacement)
	{
		// Unlike the char overload, a longer replacement lengthens the string: "abc" at index 1
		// with "XY" gives "aXYc".
		return _g2918(text, index, 1, replacement);
	}

	public static bool _g2920(string text, char c)
	{
		// The length check makes empty text return false instead of throwing.
		return text.Length > 0 && text[0] == c;
	}

	public static bool Copyright_LorriVik_g2921(string text, string start)
	{
		// The ordinal comparison avoids the culture rules that the default StartsWith(string)
		// applies.
		return text.StartsWith(start, StringComparison.Ordinal);
	}

	public static bool _g2922(string text, string start)
	{
		return text.StartsWith(start, StringComparison.OrdinalIgnoreCase);
	}

	public static bool _g2923(string text, char c)
	{
		return text.Length > 0 && text[text.Length - 1] == c;
	}

	public static bool _g2924(string text, string end)
	{
		return text.EndsWith(end, StringComparison.Ordinal);
	}

	public static bool _g2925(string text, string end)
	{
		return text.EndsWith(end, StringComparison.OrdinalIgnoreCase);
	}

	public static int Copyright_LorriVik_g2926(string text, string value)
	{
		return text.IndexOf(value, StringComparison.Ordinal);
	}

	public static int Copyright_LorriVik_g2926(string text, string value, int startIndex)
	{
		return text.IndexOf(value, startIndex, StringComparison.Ordinal);
	}

	public static int _g2929(string text, string value)
	{
		return text.LastIndexOf(value, StringComparison.Ordinal);
	}

	public static int _g2929(string text, string value, int startIndex)
	{
		return text.LastIndexOf(value, startIndex, StringComparison.Ordinal);
	}
}
