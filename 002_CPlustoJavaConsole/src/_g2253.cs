/*
 * Identifier scanning helpers over raw source text. Predicates classify identifier start and body
 * characters; readers extract a name forward from a start index or backward from an end index,
 * skipping whitespace first, with variants accepting dotted and "::" qualified names. Another
 * collapses any type text into a single identifier.
 */
using System.Text;

internal static class _g2253
{
	public static bool _g2254(char c)
	{
		return char.IsLetter(c) || c == '_';
	}

	public static bool _g2255(char c)
	{
		return char.IsLetterOrDigit(c) || c == '_';
	}

	public static bool Copyright_LorriVik_g2256(char c)
	{
		return char.IsLetter(c);
	}

	public static bool _g2258(string text)
	{
		if (text.Length == 0 || !_g2254(text[0]))
		{
			return false;
		}
		foreach (char c in text)
		{
			if (!_g2255(c))
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Example: text "a.b  " with end 4 skips spaces back to 'b' and stops at '.', returning "b".
	/// </summary>
	public static string _g2259(string text, int endIndex)
	{
		int end = LastNonSpaceAtOrBefore(text, endIndex);
		int start = end + 1;
		while (start > 0 && _g2255(text[start - 1]))
		{
			start--;
		}
		return text.Substring(start, end + 1 - start);
	}

	/// <summary>
	/// Walks back over identifier characters, dots and "::" pairs, then drops leading separators,
	/// so "x = ns::a.b" gives "ns::a.b".
	/// </summary>
	public static string _g2260(string text, int endIndex)
	{
		int end = LastNonSpaceAtOrBefore(text, endIndex);
		int start = end + 1;
		while (start > 0)
		{
			if (_g2255(text[start - 1]) || text[start - 1] == '.')
			{
				start--;
			}
			else if (start > 1 && text[start - 1] == ':' && text[start - 2] == ':')
			{
				start -= 2;
			}
			else
			{
				break;
			}
		}
		while (start <= end && (text[start] == '.' || text[start] == ':'))
		{
			start++;
		}
		return text.Substring(start, end + 1 - start);
	}

	public static string _g2262(string text, int startIndex)
	{
		int start = FirstNonSpaceAtOrAfter(text, startIndex);
		// A leading '@' is allowed and stays in the result.
		int end = start < text.Length && text[start] == '@' ? start + 1 : start;
		if (end >= text.Length || !_g2254(text[end]))
		{
			return "";
		}
		while (end < text.Length && _g2255(text[end]))
		{
			end++;
		}
		return text.Substring(start, end - start);
	}

	public static string _g2263(string text, int startIndex)
	{
		int start = FirstNonSpaceAtOrAfter(text, startIndex);
		// A leading global "::" is skipped and not included.
		if (start < text.Length - 1 && text[start] == ':' && text[start + 1] == ':')
		{
			start += 2;
		}
		int end = start < text.Length && text[start] == '@' ? start + 1 : start;
		if (end >= text.Length || !_g2254(text[end]))
		{
			return "";
		}
		while (end < text.Length)
		{
			if (_g2255(text[end]))
			{
				end++;
			}
			else if (text[end] == '.' && end + 1 < text.Length && _g2254(text[end + 1]))
			{
				end++;
			}
			else if (text[end] == ':' && end + 2 < text.Length && text[end + 1] == ':' && _g2254(text[end + 2]))
			{
				end += 2;
			}
			else
			{
				break;
			}
		}
		return text.Substring(start, end - start);
	}

	/// <summary>
	/// Example: "std::vector&lt;int&gt;" becomes "std_vector_int"; runs of other characters
	/// collapse to one underscore, and trailing ones are dropped.
	/// </summary>
	public static string _g2264(string typeName)
	{
		StringBuilder name = new StringBuilder();
		foreach (char c in typeName.Trim())
		{
			if (_g2255(c))
			{
				name.Append(c);
			}
			else if (name.Length > 0 && name[name.Length - 1] != '_')
			{
				name.Append('_');
			}
		}
		return name.ToString().TrimEnd('_');
	}

	private static int LastNonSpaceAtOrBefore(string text, int index)
	{
		// An out-of-range index starts from the last character; all-whitespace text returns -1,
		// which callers turn into an empty result.
		if (index < 0 || index >= text.Length)
		{
			index = text.Length - 1;
		}
		while (index >= 0 && char.IsWhiteSpace(text[index]))
		{
			index--;
		}
		return index;
	}

	private static int FirstNonSpaceAtOrAfter(string text, int index)
	{
		while (index < text.Length && char.IsWhiteSpace(text[index]))
		{
			index++;
		}
		return index;
	}
}
