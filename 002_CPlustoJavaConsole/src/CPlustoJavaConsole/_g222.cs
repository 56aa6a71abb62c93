/*
 * Finds matching brackets in a line of source: the partner of a (, [, { or template <, the nearest
 * opener still open before a position, and the nesting depth there. Every scan first builds
 * LiteralMask, so characters inside quoted literals are ignored. _g230 looks at the character at
 * an index and sends it either to the forward matchers _g250 and _g252 or, through _g235, to the
 * backward matchers _g240 and _g253. _g227 and _g228 use _g230 to cut out the text between a
 * bracket pair. Angle brackets have their own matchers, which reject '<<', '<=', '->' and
 * characters that cannot occur in type arguments.
 */
using System.Collections.Generic;

internal static class _g222
{
	/// <summary>
	/// Returns the text strictly between the bracket at openIndex and the partner that _g230 finds
	/// for it.
	/// </summary>
	public static string _g227(string text, int openIndex)
	{
		return _g227(text, openIndex, _g230(text, openIndex));
	}

	/// <summary>
	/// With no partner (-1), everything after openIndex is returned. A partner at or before
	/// openIndex, as happens when openIndex holds a closer, gives an empty string. For example,
	/// "f(a, b)" with 1 and 6 gives "a, b".
	/// </summary>
	public static string _g227(string text, int openIndex, int closeIndex)
	{
		if(closeIndex == -1)
		{
			return text.Substring(openIndex + 1);
		}
		if(closeIndex <= openIndex)
		{
			return "";
		}
		return text.Substring(openIndex + 1, closeIndex - openIndex - 1);
	}

	public static string _g228(string text, int openIndex)
	{
		return _g227(text, openIndex).Trim();
	}

	public static string _g228(string text, int openIndex, int closeIndex)
	{
		return _g227(text, openIndex, closeIndex).Trim();
	}

	/// <summary>
	/// Returns the innermost opener of the given kind that is still open at position, or -1.
	/// </summary>
	public static int _g229(string text, int position, _g220 kind)
	{
		// For angles, each earlier '<' is tried from the nearest outward, and it counts only if
		// _g252 matches it to a '>' beyond position.
		if(kind == _g220.Angle)
		{
			bool[] literal = LiteralMask(text);
			for(int index = position - 1; index >= 0; index--)
			{
				if(!literal[index] && text[index] == '<' && _g252(text, index) > position)
				{
					return index;
				}
			}
			return -1;
		}

		char opener = kind == _g220.Round ? '(' : (kind == _g220.Square ? '[' : '{');
		bool[] inLiteral = LiteralMask(text);
		// The stack holds the indexes of unclosed openers of every kind; any closer pops the top
		// one without checking its kind.
		Stack<int> openIndexes = new Stack<int>();
		for(int index = 0; index < position && index < text.Length; index++)
		{
			if(inLiteral[index])
			{
				continue;
			}
			char c = text[index];
			if(Closer(c) != '\0')
			{
				openIndexes.Push(index);
			}
			else if(Opener(c) != '\0' && openIndexes.Count > 0)
			{
				openIndexes.Pop();
			}
		}
		// A Stack enumerates from the top, so the first opener of the wanted kind is the innermost
		// one. In "f(a[b" at 5, Round skips the '[' at 3 and returns 1.
		foreach(int openIndex in openIndexes)
		{
			if(text[openIndex] == opener)
			{
				return openIndex;
			}
		}
		return -1;
	}

	/// <summary>
	/// Returns the partner of the bracket at index, searching forward for '&lt;' and for openers
	/// and backward otherwise. Returns -1 when there is no partner or the index is out of range.
	/// </summary>
	public static int _g230(string text, int index)
	{
		if(index < 0 || index >= text.Length)
		{
			return -1;
		}
		char c = text[index];
		if(c == '<')
		{
			return _g252(text, index);
		}
		if(Closer(c) != '\0')
		{
			return _g250(text, index);
		}
		return _g235(text, index);
	}

	public static int _g235(string text, int closeIndex)
	{
		if(closeIndex < 0 || closeIndex >= text.Length)
		{
			return -1;
		}
		if(text[closeIndex] == '>')
		{
			return _g253(text, closeIndex);
		}
		return _g240(text, closeIndex);
	}

	/// <summary>
	/// Scans backward from a closer, pushing the opener each closer expects and popping on each
	/// opener. A wrong kind returns -1, and the index where the stack empties is the match: in
	/// "(a[b])" from 5 the result is 0.
	/// </summary>
	public static int _g240(string text, int closeIndex)
	{
		if(closeIndex < 0 || closeIndex >= text.Length || Opener(text[closeIndex]) == '\0')
		{
			return -1;
		}
		bool[] literal = LiteralMask(text);
		Stack<char> expected = new Stack<char>();
		for(int index = closeIndex; index >= 0; index--)
		{
			if(literal[index])
			{
				continue;
			}
			char c = text[index];
			char opener = Opener(c);
			if(opener != '\0')
			{
				expected.Push(opener);
			}
			else if(Closer(c) != '\0')
			{
				if(expected.Pop() != c)
				{
					return -1;
				}
				if(expected.Count == 0)
				{
					return index;
				}
			}
		}
		return -1;
	}

	/// <summary>
	/// True when _g229 finds a bracket of that kind still open at position.
	/// </summary>
	public static bool Copyright_LorriVik_g241(string text, int position, _g220 kind)
	{
		return _g229(text, position, kind) > -1;
	}

	/// <summary>
	/// Counts brackets of any kind still open before position. An unmatched closer never pushes the
	/// count below zero, so "())(" at 4 gives 1.
	/// </summary>
	public static int _g245(string text, int position)
	{
		bool[] literal = LiteralMask(text);
		int level = 0;
		for(int index = 0; index < position && index < text.Length; index++)
		{
			if(literal[index])
			{
				continue;
			}
			if(Closer(text[index]) != '\0')
			{
				level++;
			}
			else if(Opener(text[index]) != '\0' && level > 0)
			{
				level--;
			}
		}
		return level;
	}

	/// <summary>
	/// Forward mirror of _g240: from an opener it returns the index of its closer, or -1 on a
	/// mismatched kind or when nothing closes it.
	/// </summary>
	public static int _g250(string text, int openIndex)
	{
		if(openIndex < 0 || openIndex >= text.Length || Closer(text[openIndex]) == '\0')
		{
			return -1;
		}
		bool[] literal = LiteralMask(text);
		Stack<char> expected = new Stack<char>();
		for(int index = openIndex; index < text.Length; index++)
		{
			if(literal[index])
			{
				continue;
			}
			char c = text[index];
			char closer = Closer(c);
			if(closer != '\0')
			{
				expected.Push(closer);
			}
			else if(Opener(c) != '\0')
			{
				if(expected.Pop() != c)
				{
					return -1;
				}
				if(expected.Count == 0)
				{
					return index;
				}
			}
		}
		return -1;
	}

	/// <summary>
	/// Matches a '&lt;' that opens template arguments and returns the index of its '&gt;', or -1.
	/// It refuses '&lt;&lt;', '&lt;=' and the second '&lt;' of '&lt;&lt;', and counts nested '&lt;'
	/// and '&gt;'. It jumps over each (...) or [...] group via _g250, and gives up on '-&gt;' or on
	/// any character CanBeInTypeArguments rejects. "vector&lt;int&gt; v" from 6 returns 10; "a &lt;
	/// b; c &gt; d" fails at ';'.
	/// </summary>
	public static int _g252(string text, int openIndex)
	{
		if(openIndex < 0 || openIndex + 1 >= text.Length || text[openIndex] != '<' || text[openIndex + 1] == '<' || text[openIndex + 1] == '=' || (openIndex > 0 && text[openIndex - 1] == '<'))
		{
			return -1;
		}
		bool[] literal = LiteralMask(text);
		int depth = 1;
		for(int index = openIndex + 1; index < text.Length; index++)
		{
			if(literal[index])
			{
				continue;
			}
			char c = text[index];
			if(c == '<')
			{
				depth++;
			}
			else if(c == '>')
			{
				if(text[index - 1] == '-')
				{
					return -1;
				}
				depth--;
				if(depth == 0)
				{
					return index;
				}
			}
			else if(c == '(' || c == '[')
			{
				// After this jump, the loop's increment moves past the closer.
				index = _g250(text, index);
				if(index == -1)
				{
					return -1;
				}
			}
			else if(!CanBeInTypeArguments(text, index))
			{
				return -1;
			}
		}
		return -1;
	}

	/// <summary>
	/// Backward mirror of _g252 starting from a '&gt;'. It jumps over ) and ] groups via _g240 and
	/// refuses a '&lt;' that forms '&lt;&lt;' with the character before it.
	/// </summary>
	public static int _g253(string text, int closeIndex)
	{
		if(closeIndex < 1 || closeIndex >= text.Length || text[closeIndex] != '>' || text[closeIndex - 1] == '-')
		{
			return -1;
		}
		bool[] literal = LiteralMask(text);
		int depth = 1;
		for(int index = closeIndex - 1; index >= 0; index--)
		{
			if(literal[index])
			{
				continue;
			}
			char c = text[index];
			if(c == '>')
			{
				if(index > 0 && text[index - 1] == '-')
				{
					return -1;
				}
				depth++;
			}
			else if(c == '<')
			{
				depth--;
				if(depth == 0)
				{
					return index > 0 && text[index - 1] == '<' ? -1 : index;
				}
			}
			else if(c == ')' || c == ']')
			{
				index = _g240(text, index);
				if(index == -1)
				{
					return -1;
				}
			}
			else if(!CanBeInTypeArguments(text, index))
			{
				return -1;
			}
		}
		return -1;
	}

	/// <summary>
	/// '&amp;' is allowed alone but not as part of '&amp;&amp;'. Brackets and punctuation such as
	/// ';', '=', '!', '?', '|' and '^' rule the position out.
	/// </summary>
	private static bool CanBeInTypeArguments(string text, int index)
	{
		char c = text[index];
		if(c == '&')
		{
			return (index == 0 || text[index - 1] != '&') && (index + 1 == text.Length || text[index + 1] != '&');
		}
		return c != ';' && c != '{' && c != '}' && c != ')' && c != ']' && c != '(' && c != '[' && c != '=' && c != '!' && c != '?' && c != '|' && c != '^';
	}

	private static char Closer(char opener)
	{
		switch(opener)
		{
			case '(':
				return ')';
			case '[':
				return ']';
			case '{':
				return '}';
			default:
				return '\0';
		}
	}

	private static char Opener(char closer)
	{
		switch(closer)
		{
			case ')':
				return '(';
			case ']':
				return '[';
			case '}':
				return '{';
			default:
				return '\0';
		}
	}

	/// <summary>
	/// Marks every character of each quoted literal, quotes included. A backslash skips the next
	/// character, and an unterminated literal runs to the end of the text. An apostrophe between a
	/// digit and a letter or digit, as in 1'000, is treated as a digit separator and starts
	/// nothing.
	/// </summary>
	private static bool[] LiteralMask(string text)
	{
		bool[] literal = new bool[text.Length];
		for(int index = 0; index < text.Length; index++)
		{
			char quote = text[index];
			if(quote != '"' && quote != '\'')
			{
				continue;
			}
			if(quote == '\'' && index > 0 && char.IsDigit(text[index - 1]) && index + 1 < text.Length && char.IsLetterOrDigit(text[index + 1]))
			{
				continue;
			}
			int end = index + 1;
			while(end < text.Length && text[end] != quote)
			{
				if(text[end] == '\\')
				{
					end++;
				}
				end++;
			}
			// A backslash as the last character can push end past the text, so end is clamped to
			// the last index.
			end = System.Math.Min(end, text.Length - 1);
			for(int inside = index; inside <= end; inside++)
			{
				literal[inside] = true;
			}
			index = end;
		}
		return literal;
	}
}
