/*
 * Provides the string helpers used on source lines: finding, counting, replacing and splitting
 * text while stepping over quoted literals, recognising string and character literal forms, and
 * trimming or collapsing whitespace. Most searches rest on LiteralEnd, which measures one quoted
 * literal, and FindOutsideLiterals, which scans from the start of the text and jumps over each
 * literal. Many public methods are thin overloads that fill in defaults before calling these
 * private helpers: skip whitespace, case-sensitive, outside literals. The methods here work only
 * on their arguments.
 */
using System;
using System.Collections.Generic;
using System.Text;

internal static partial class _g2940
{
	internal static string _g2964 = "";

	/// <summary>
	/// Returns the leading whitespace of the line, so "\t  x = 1" gives "\t  "; an all-whitespace
	/// line comes back whole.
	/// </summary>
	internal static string Copyright_LorriVik_g2961(string line)
	{
		int index = 0;
		while(index < line.Length && char.IsWhiteSpace(line[index]))
		{
			index++;
		}
		return line.Substring(0, index);
	}

	/// <summary>
	/// "\r\n" comes first in the separators, so a Windows line break splits once instead of leaving
	/// an empty line between \r and \n. Empty lines are kept, so a trailing newline yields a final
	/// empty element.
	/// </summary>
	internal static string[] _g2965(string text)
	{
		return text.Split(new string[] { "\r\n", "\r", "\n" }, StringSplitOptions.None);
	}

	/// <summary>
	/// True when find sits at position, or at the first non-whitespace character from it if
	/// skipWhitespace is set, and stands there as a whole word. For example, "  int x" at 0 matches
	/// "int", but "  integer" does not. Too little room left in the text returns false.
	/// </summary>
	internal static bool _g2968(string text, int position, string find, bool skipWhitespace, bool caseSensitive)
	{
		if(skipWhitespace)
		{
			position = SkipWhitespaceForward(text, position);
		}
		if(position < 0 || position + find.Length > text.Length)
		{
			return false;
		}
		return string.Compare(text, position, find, 0, find.Length, Comparison(caseSensitive)) == 0 && IsWholeWordAt(text, position, find);
	}

	/// <summary>
	/// Single-character form with no word-boundary check.
	/// </summary>
	internal static bool _g2968(string text, int position, char find, bool skipWhitespace)
	{
		if(skipWhitespace)
		{
			position = SkipWhitespaceForward(text, position);
		}
		return position >= 0 && position < text.Length && text[position] == find;
	}

	internal static bool _g2968(string text, int position, string find)
	{
		return _g2968(text, position, find, true, true);
	}

	internal static bool _g2968(string text, int position, char find)
	{
		return _g2968(text, position, find, true);
	}

	/// <summary>
	/// Backward twin of _g2968: find must end at endPosition, or at the last non-whitespace
	/// character at or before it. "foo bar  " with endPosition 8 steps back to 6 and matches "bar"
	/// starting at 4.
	/// </summary>
	internal static bool _g2969(string text, int endPosition, string find, bool skipWhitespace, bool caseSensitive)
	{
		if(skipWhitespace)
		{
			endPosition = SkipWhitespaceBackward(text, endPosition);
		}
		int start = endPosition - find.Length + 1;
		if(start < 0 || endPosition >= text.Length)
		{
			return false;
		}
		return string.Compare(text, start, find, 0, find.Length, Comparison(caseSensitive)) == 0 && IsWholeWordAt(text, start, find);
	}

	internal static bool _g2969(string text, int endPosition, char find, bool skipWhitespace)
	{
		if(skipWhitespace)
		{
			endPosition = SkipWhitespaceBackward(text, endPosition);
		}
		return endPosition >= 0 && endPosition < text.Length && text[endPosition] == find;
	}

	/// <summary>
	/// True for one character literal, optionally prefixed with L, u8, u or U, spanning the whole
	/// trimmed expression. The length past the quote index must exceed 2, so "'a'" passes while
	/// "''" fails.
	/// </summary>
	internal static bool _g2970(string expression)
	{
		expression = expression.Trim();
		int start = LiteralPrefixLength(expression, 0, '\'');
		return start > -1 && LiteralEnd(expression, start) == expression.Length - 1 && expression.Length - start > 2;
	}

	/// <summary>
	/// Accepts the "x"c form, whose content is exactly one character once doubled quotes are
	/// undone. "a"c and """"c pass, "ab"c fails, and four characters is the shortest possible form.
	/// </summary>
	internal static bool Copyright_LorriVik_g2971(string expression)
	{
		expression = expression.Trim();
		if(expression.Length < 4 || char.ToLowerInvariant(expression[expression.Length - 1]) != 'c' || expression[0] != '"' || expression[expression.Length - 2] != '"')
		{
			return false;
		}
		return expression.Substring(1, expression.Length - 3).Replace("\"\"", "\"").Length == 1;
	}

	/// <summary>
	/// True for one prefixed or raw string literal covering the whole trimmed expression. A plain
	/// "..." literal fails here because the first character must not be a quote.
	/// </summary>
	internal static bool _g2972(string expression)
	{
		expression = expression.Trim();
		return expression.Length > 0 && expression[0] != '"' && StringLiteralEnd(expression, 0) == expression.Length - 1;
	}

	internal static bool _g2973(string expression)
	{
		expression = expression.Trim();
		return expression.Length > 1 && expression[0] == '"' && LiteralEnd(expression, 0) == expression.Length - 1;
	}

	/// <summary>
	/// Accepts adjacent string literals separated only by whitespace, such as "a" L"b". Any gap
	/// that is not a literal returns false, and an empty expression returns false because the loop
	/// never runs.
	/// </summary>
	internal static bool _g2974(string expression)
	{
		expression = expression.Trim();
		int index = 0;
		while(index < expression.Length)
		{
			int end = StringLiteralEnd(expression, index);
			if(end == -1)
			{
				return false;
			}
			index = SkipWhitespaceForward(expression, end + 1);
		}
		return expression.Length > 0;
	}

	/// <summary>
	/// Drops every character that is not a letter, digit or underscore. It upper-cases the first
	/// kept character and the one after each dropped run, so "std::vector&lt;int&gt;" becomes
	/// "StdVectorInt".
	/// </summary>
	internal static string _g2975(string typeName)
	{
		StringBuilder result = new StringBuilder();
		bool startWord = false;
		foreach(char c in typeName.Trim())
		{
			if(IsIdentifierChar(c))
			{
				result.Append(startWord || result.Length == 0 ? char.ToUpperInvariant(c) : c);
				startWord = false;
			}
			else
			{
				startWord = true;
			}
		}
		return result.ToString();
	}

	/// <summary>
	/// True as soon as a character outside allowedCharacters appears; empty text gives false.
	/// </summary>
	internal static bool Copyright_LorriVik_g2976(string text, string allowedCharacters)
	{
		foreach(char c in text)
		{
			if(allowedCharacters.IndexOf(c) == -1)
			{
				return true;
			}
		}
		return false;
	}

	internal static string _g2977(string text, string keptCharacters)
	{
		StringBuilder result = new StringBuilder();
		foreach(char c in text)
		{
			if(keptCharacters.IndexOf(c) > -1)
			{
				result.Append(c);
			}
		}
		return result.ToString();
	}

	/// <summary>
	/// Returns the literal that opens at index 0, up to its closing quote. If the text does not
	/// start with a quote, or the literal never closes, the text comes back unchanged.
	/// </summary>
	internal static string _g2978(string text)
	{
		int end = LiteralEnd(text, 0);
		return end == -1 ? text : text.Substring(0, end + 1);
	}

	/// <summary>
	/// Returns the literal that ends the text, taking the last character as its closing quote. If
	/// no literal ends there, it walks back to the nearest unescaped copy of that character and
	/// stops at index 0 even without a match. Text of length 0 or 1 comes back whole.
	/// </summary>
	internal static string Copyright_LorriVik_g2981(string text)
	{
		int closeIndex = text.Length - 1;
		int openIndex = LiteralStartBefore(text, closeIndex);
		if(openIndex == -1)
		{
			openIndex = closeIndex - 1;
			while(openIndex > 0 && (text[openIndex] != text[closeIndex] || IsEscaped(text, openIndex)))
			{
				openIndex--;
			}
		}
		return openIndex < 0 ? text : text.Substring(openIndex);
	}

	/// <summary>
	/// Replaces every non-overlapping match, not only whole words; with outsideLiterals set,
	/// matches inside literals are left alone.
	/// </summary>
	internal static string _g2983(string text, string find, string replacement, bool outsideLiterals, bool caseSensitive)
	{
		return ReplaceOccurrences(text, find, replacement, outsideLiterals, caseSensitive, false);
	}

	internal static string _g2983(string text, string find, string replacement)
	{
		return _g2983(text, find, replacement, true, true);
	}

	/// <summary>
	/// Repeats until nothing changes, so "  " replaced by " " turns "a    b" into "a  b", then "a
	/// b", then stops. If replacement itself contains find, only one pass runs, since repeating
	/// would never settle.
	/// </summary>
	internal static string _g2984(string text, string find, string replacement, bool outsideLiterals, bool caseSensitive)
	{
		string previous;
		do
		{
			previous = text;
			text = ReplaceOccurrences(text, find, replacement, outsideLiterals, caseSensitive, false);
		}
		while(text != previous && replacement.IndexOf(find, Comparison(caseSensitive)) == -1);
		return text;
	}

	internal static string _g2984(string text, string find, string replacement)
	{
		return _g2984(text, find, replacement, true, true);
	}

	/// <summary>
	/// Like _g2983, but a match must stand as a whole word, so "int" inside "print" is kept.
	/// </summary>
	internal static string _g2985(string text, string find, string replacement, bool outsideLiterals, bool caseSensitive)
	{
		return ReplaceOccurrences(text, find, replacement, outsideLiterals, caseSensitive, true);
	}

	/// <summary>
	/// Splits only at top level: outside (), [] and {}, outside template angle brackets, and never
	/// inside a literal. "a, f(b, c), map&lt;int, int&gt; m" gives three parts. In "x &lt; y, z"
	/// the '&lt;' follows a space, so it is not a template and the comma still splits. Empty text
	/// gives one empty part.
	/// </summary>
	internal static string[] Copyright_LorriVik_g2986(string text, char separator, bool trimParts)
	{
		List<string> parts = new List<string>();
		int depth = 0;
		int angleDepth = 0;
		int partStart = 0;
		for(int index = 0; index < text.Length; index++)
		{
			char c = text[index];
			if(c == '"' || c == '\'')
			{
				int end = LiteralEnd(text, index);
				// An unterminated literal leaves index on the quote, and the scan carries on from
				// the next character.
				index = end == -1 ? index : end;
			}
			else if(c == separator && depth == 0 && angleDepth == 0)
			{
				parts.Add(text.Substring(partStart, index - partStart));
				partStart = index + 1;
			}
			else if(c == '(' || c == '[' || c == '{')
			{
				depth++;
			}
			else if(c == ')' || c == ']' || c == '}')
			{
				// Stray closers can make depth negative, and separators then stay unsplit until
				// depth returns to zero.
				depth--;
			}
			else if(c == '<' && depth == 0 && IsTemplateOpening(text, index))
			{
				angleDepth++;
			}
			else if(c == '>' && depth == 0 && angleDepth > 0 && text[index - 1] != '-')
			{
				// The '-' check keeps the '>' of "->" from closing a template.
				angleDepth--;
			}
		}
		parts.Add(text.Substring(partStart));
		if(trimParts)
		{
			for(int index = 0; index < parts.Count; index++)
			{
				parts[index] = parts[index].Trim();
			}
		}
		return parts.ToArray();
	}

	internal static int _g2989(string text, string find, int start, bool caseSensitive)
	{
		return FindOutsideLiterals(text, find, start, caseSensitive, false, false);
	}

	internal static int _g2989(string text, string find)
	{
		return _g2989(text, find, 0, true);
	}

	internal static int _g2989(string text, char find, int start)
	{
		return _g2989(text, find.ToString(), start, true);
	}

	/// <summary>
	/// A match beginning with an identifier character must not follow one, so "nt" is not found
	/// inside "int".
	/// </summary>
	internal static int _g2990(string text, string find, int start, bool caseSensitive)
	{
		return FindOutsideLiterals(text, find, start, caseSensitive, true, false);
	}

	/// <summary>
	/// Whole-word search outside literals.
	/// </summary>
	internal static int Copyright_LorriVik_g2991(string text, string find, int start, bool caseSensitive)
	{
		return FindOutsideLiterals(text, find, start, caseSensitive, true, true);
	}

	internal static int Copyright_LorriVik_g2991(string text, string find, int start)
	{
		return Copyright_LorriVik_g2991(text, find, start, true);
	}

	internal static int Copyright_LorriVik_g2991(string text, string find)
	{
		return Copyright_LorriVik_g2991(text, find, 0, true);
	}

	/// <summary>
	/// Collapses each run of spaces and tabs after the indentation into one space and copies
	/// literals verbatim. "  int   x\t=  1;" becomes "  int x = 1;", and a trailing run leaves one
	/// space.
	/// </summary>
	internal static void _g2992(ref string text)
	{
		string indentation = Copyright_LorriVik_g2961(text);
		StringBuilder result = new StringBuilder(indentation);
		for(int index = indentation.Length; index < text.Length; index++)
		{
			char c = text[index];
			if(c == '"' || c == '\'')
			{
				int end = LiteralEnd(text, index);
				end = end == -1 ? index : end;
				result.Append(text, index, end + 1 - index);
				index = end;
			}
			else if(c == ' ' || c == '\t')
			{
				if(result.Length == indentation.Length || result[result.Length - 1] != ' ')
				{
					result.Append(' ');
				}
			}
			else
			{
				result.Append(c);
			}
		}
		text = result.ToString();
	}

	/// <summary>
	/// Finds the last whole-word match outside literals that starts at or before start, by
	/// searching forward from 0 repeatedly. A start outside the text means the whole text. For "a b
	/// a", find "a" and start 3, the result is 0.
	/// </summary>
	internal static int _g2993(string text, string find, int start, bool caseSensitive)
	{
		if(start < 0 || start > text.Length - 1)
		{
			start = text.Length - 1;
		}
		int lastFound = -1;
		int found = FindOutsideLiterals(text, find, 0, caseSensitive, true, true);
		while(found > -1 && found <= start)
		{
			lastFound = found;
			found = FindOutsideLiterals(text, find, found + 1, caseSensitive, true, true);
		}
		return lastFound;
	}

	internal static int _g2993(string text, char find, int start)
	{
		return _g2993(text, find.ToString(), start, true);
	}

	internal static bool Copyright_LorriVik_g2996(string text, int position)
	{
		// Quotes count as part of the literal, so a position on either quote is inside.
		int openIndex = LiteralStartAround(text, position);
		return openIndex > -1 && text[openIndex] == '"';
	}

	/// <summary>
	/// An unterminated literal counts when no newline lies between its quote and position.
	/// </summary>
	internal static bool _g2997(string text, int position)
	{
		return LiteralStartAround(text, position) > -1;
	}

	/// <summary>
	/// When closeIndex closes a single-quoted literal, returns its opening quote, else -1.
	/// </summary>
	internal static int _g2999(string text, int closeIndex)
	{
		int openIndex = LiteralStartBefore(text, closeIndex);
		return openIndex > -1 && text[openIndex] == '\'' ? openIndex : -1;
	}

	internal static int _g3000(string text, int openIndex)
	{
		return LiteralEnd(text, openIndex);
	}

	internal static int Copyright_LorriVik_g3001(string text, int openIndex)
	{
		return LiteralEnd(text, openIndex);
	}

	/// <summary>
	/// Counts non-overlapping matches, so "aaaa" holds "aa" twice; an empty find counts 0.
	/// </summary>
	internal static int _g3002(string text, string find)
	{
		int count = 0;
		int index = text.IndexOf(find, StringComparison.Ordinal);
		while(find.Length > 0 && index > -1)
		{
			count++;
			index = text.IndexOf(find, index + find.Length, StringComparison.Ordinal);
		}
		return count;
	}

	internal static int _g3003(string text, char find)
	{
		int count = 0;
		foreach(char c in text)
		{
			if(c == find)
			{
				count++;
			}
		}
		return count;
	}

	/// <summary>
	/// Returns the length of the run of find characters starting at the first non-whitespace
	/// position from start, so "  ***x" from 0 gives 3.
	/// </summary>
	internal static int _g3004(string text, char find, int start)
	{
		int index = SkipWhitespaceForward(text, start);
		int count = 0;
		while(index + count < text.Length && text[index + count] == find)
		{
			count++;
		}
		return count;
	}

	/// <summary>
	/// Returns '\0' when only whitespace follows.
	/// </summary>
	internal static char _g3005(string text, int position)
	{
		position = SkipWhitespaceForward(text, position);
		return position >= 0 && position < text.Length ? text[position] : '\0';
	}

	internal static char _g3007(string text, int position)
	{
		position = SkipWhitespaceBackward(text, position);
		return position >= 0 && position < text.Length ? text[position] : '\0';
	}

	/// <summary>
	/// Zero or a negative count gives an empty string.
	/// </summary>
	internal static string Copyright_LorriVik_g3011(int count, string text)
	{
		StringBuilder result = new StringBuilder();
		for(int index = 0; index < count; index++)
		{
			result.Append(text);
		}
		return result.ToString();
	}

	internal static string _g3014(string line)
	{
		return line.TrimEnd();
	}

	/// <summary>
	/// Removes at most outdentLength leading whitespace characters, with a tab counting as one, and
	/// stops early at the first non-whitespace character.
	/// </summary>
	internal static string _g3017(string line, int outdentLength)
	{
		int index = 0;
		while(index < outdentLength && index < line.Length && char.IsWhiteSpace(line[index]))
		{
			index++;
		}
		return line.Substring(index);
	}

	private static StringComparison Comparison(bool caseSensitive)
	{
		return caseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
	}

	private static bool IsIdentifierChar(char c)
	{
		return char.IsLetterOrDigit(c) || c == '_';
	}

	/// <summary>
	/// Boundaries are only demanded at an end of find that is itself an identifier character. "x("
	/// needs no identifier before it but may be followed by anything, and "(" matches anywhere.
	/// </summary>
	private static bool IsWholeWordAt(string text, int position, string find)
	{
		if(find.Length == 0)
		{
			return true;
		}
		if(IsIdentifierChar(find[0]) && position > 0 && IsIdentifierChar(text[position - 1]))
		{
			return false;
		}
		int after = position + find.Length;
		return !IsIdentifierChar(find[find.Length - 1]) || after >= text.Length || !IsIdentifierChar(text[after]);
	}

	/// <summary>
	/// A negative start is clamped to 0, and the result can equal text.Length.
	/// </summary>
	private static int SkipWhitespaceForward(string text, int position)
	{
		if(position < 0)
		{
			position = 0;
		}
		while(position < text.Length && char.IsWhiteSpace(text[position]))
		{
			position++;
		}
		return position;
	}

	/// <summary>
	/// A past-the-end position is clamped to the last index, and the result is -1 when only
	/// whitespace precedes it.
	/// </summary>
	private static int SkipWhitespaceBackward(string text, int position)
	{
		if(position > text.Length - 1)
		{
			position = text.Length - 1;
		}
		while(position >= 0 && char.IsWhiteSpace(text[position]))
		{
			position--;
		}
		return position;
	}

	/// <summary>
	/// An odd number of directly preceding backslashes escapes the character; two do not.
	/// </summary>
	private static bool IsEscaped(string text, int position)
	{
		int backslashes = 0;
		while(position - backslashes - 1 >= 0 && text[position - backslashes - 1] == '\\')
		{
			backslashes++;
		}
		return backslashes % 2 == 1;
	}

	/// <summary>
	/// Returns the closing quote of the same kind as the quote at openIndex. A backslash skips the
	/// next character, so '\'' returns 3. A newline or the end of the text before the close gives
	/// -1.
	/// </summary>
	private static int LiteralEnd(string text, int openIndex)
	{
		if(openIndex < 0 || openIndex >= text.Length || (text[openIndex] != '"' && text[openIndex] != '\''))
		{
			return -1;
		}
		char quote = text[openIndex];
		for(int index = openIndex + 1; index < text.Length; index++)
		{
			if(text[index] == '\\')
			{
				index++;
			}
			else if(text[index] == quote)
			{
				return index;
			}
			else if(text[index] == '\n')
			{
				return -1;
			}
		}
		return -1;
	}

	/// <summary>
	/// Returns the index of the quote after an optional L, u8, u or U prefix at position, else -1.
	/// </summary>
	private static int LiteralPrefixLength(string text, int position, char quote)
	{
		foreach(string prefix in new string[] { "", "L", "u8", "u", "U" })
		{
			if(position + prefix.Length < text.Length && string.CompareOrdinal(text, position, prefix, 0, prefix.Length) == 0 && text[position + prefix.Length] == quote)
			{
				return position + prefix.Length;
			}
		}
		return -1;
	}

	/// <summary>
	/// For a raw R"d(...)d" literal, the delimiter is the text between R" and the first '(', and
	/// the literal ends at the quote of ")d\"". For example, R"xy(a)"b)xy" ends at its last quote,
	/// even though )" appears inside.
	/// </summary>
	private static int StringLiteralEnd(string text, int position)
	{
		int openIndex = LiteralPrefixLength(text, position, '"');
		if(openIndex == -1 && position + 1 < text.Length && text[position] == 'R' && text[position + 1] == '"')
		{
			int openParen = text.IndexOf('(', position + 2);
			if(openParen == -1)
			{
				return -1;
			}
			string closing = ")" + text.Substring(position + 2, openParen - position - 2) + "\"";
			int closeIndex = text.IndexOf(closing, openParen + 1, StringComparison.Ordinal);
			return closeIndex == -1 ? -1 : closeIndex + closing.Length - 1;
		}
		return LiteralEnd(text, openIndex);
	}

	/// <summary>
	/// Walks literals from the start of the text and returns the opening quote of the one
	/// containing position. An unterminated literal holds position only when no newline lies
	/// between them; otherwise the scan moves on from that quote.
	/// </summary>
	private static int LiteralStartAround(string text, int position)
	{
		for(int index = 0; index < text.Length && index <= position; index++)
		{
			if(text[index] == '"' || text[index] == '\'')
			{
				int end = LiteralEnd(text, index);
				if(end >= position || (end == -1 && text.IndexOf('\n', index, position - index) == -1))
				{
					return index;
				}
				index = end == -1 ? index : end;
			}
		}
		return -1;
	}

	private static int LiteralStartBefore(string text, int closeIndex)
	{
		int openIndex = LiteralStartAround(text, closeIndex);
		return openIndex > -1 && LiteralEnd(text, openIndex) == closeIndex ? openIndex : -1;
	}

	/// <summary>
	/// The '&lt;' must directly follow an identifier character, must not start "&lt;&lt;" or
	/// "&lt;=", and some '&gt;' must appear later. "map&lt;int&gt;" qualifies; "x &lt; y" does not.
	/// </summary>
	private static bool IsTemplateOpening(string text, int index)
	{
		return index > 0 && IsIdentifierChar(text[index - 1]) && index + 1 < text.Length && text[index + 1] != '<' && text[index + 1] != '=' && text.IndexOf('>', index + 1) > -1;
	}

	/// <summary>
	/// Scans from 0, not from start, so literals are recognised even when start lies inside one;
	/// matches count only at or after start. The match test runs before the literal skip, so a find
	/// beginning with a quote can match an opening quote.
	/// </summary>
	private static int FindOutsideLiterals(string text, string find, int start, bool caseSensitive, bool wordStart, bool wholeWord)
	{
		if(find.Length == 0)
		{
			return -1;
		}
		StringComparison comparison = Comparison(caseSensitive);
		for(int index = 0; index <= text.Length - find.Length; index++)
		{
			if(index >= start && string.Compare(text, index, find, 0, find.Length, comparison) == 0 && IsWordMatch(text, index, find, wordStart, wholeWord))
			{
				return index;
			}
			if(text[index] == '"' || text[index] == '\'')
			{
				int end = LiteralEnd(text, index);
				if(end > -1)
				{
					index = end;
				}
			}
		}
		return -1;
	}

	/// <summary>
	/// wholeWord checks both ends of the match. Otherwise wordStart only requires that a find
	/// beginning with an identifier character is not preceded by one.
	/// </summary>
	private static bool IsWordMatch(string text, int index, string find, bool wordStart, bool wholeWord)
	{
		if(wholeWord)
		{
			return IsWholeWordAt(text, index, find);
		}
		return !wordStart || !IsIdentifierChar(find[0]) || index == 0 || !IsIdentifierChar(text[index - 1]);
	}

	/// <summary>
	/// Copies from the original text and resumes after each match, so replaced text is never
	/// searched again and matches never overlap.
	/// </summary>
	private static string ReplaceOccurrences(string text, string find, string replacement, bool outsideLiterals, bool caseSensitive, bool wholeWord)
	{
		if(find.Length == 0)
		{
			return text;
		}
		StringBuilder result = new StringBuilder();
		int copiedUpTo = 0;
		int found = FindOccurrence(text, find, 0, outsideLiterals, caseSensitive, wholeWord);
		while(found > -1)
		{
			result.Append(text, copiedUpTo, found - copiedUpTo).Append(replacement);
			copiedUpTo = found + find.Length;
			found = FindOccurrence(text, find, copiedUpTo, outsideLiterals, caseSensitive, wholeWord);
		}
		return result.Append(text, copiedUpTo, text.Length - copiedUpTo).ToString();
	}

	private static int FindOccurrence(string text, string find, int start, bool outsideLiterals, bool caseSensitive, bool wholeWord)
	{
		if(outsideLiterals)
		{
			// Outside literals, wholeWord serves as both the word-start flag and the whole-word
			// flag.
			return FindOutsideLiterals(text, find, start, caseSensitive, wholeWord, wholeWord);
		}
		int found = text.IndexOf(find, start, Comparison(caseSensitive));
		while(found > -1 && wholeWord && !IsWholeWordAt(text, found, find))
		{
			found = text.IndexOf(find, found + 1, Comparison(caseSensitive));
		}
		return found;
	}
}
