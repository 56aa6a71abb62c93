/*
 * Extension and helper methods for searching, testing, replacing and splitting C++ source text.
 * Many public members are aliases: several forward to shared external helpers, and the rest call
 * the private IsAt, Find, FindLast, ReplaceAll or SplitTopLevel. Those private methods share one
 * rule: LiteralOrCommentMask marks each character inside a string or char literal or a comment,
 * and code-only searches, replaces, splits and paren matching ignore the marked positions. IsAt is
 * the single match test; it compares ordinally and can require word boundaries.
 */
using System;
using System.Collections.Generic;
using System.Text;

internal static partial class StringExtensions
{
	/// <summary>
	/// Forwards to the same helper as the Replace extension, with identical arguments.
	/// </summary>
	public static string Remove(this string text, int start, int length, string replacement) => Copyright_LorriVik_g2916._g2918(text, start, length, replacement);
	public static bool EndsWith(this string text, char c) => Copyright_LorriVik_g2916._g2923(text, c);
	public static bool EndsWithOrdinal(this string text, string end) => Copyright_LorriVik_g2916._g2924(text, end);
	public static bool StartsWithOrdinal(this string text, string start) => Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(text, start);
	public static int IndexOfOrdinal(this string text, string value) => Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(text, value);
	public static int IndexOfOrdinal(this string text, string value, int startIndex) => Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(text, value, startIndex);
	public static string RemoveWhitespace(this string text) => Copyright_LorriVik_g2916._g2917(text);
	/// <summary>
	/// Makes the same call as RemoveWhitespace, so the two always agree.
	/// </summary>
	public static string RemoveAllWhitespace(this string text) => Copyright_LorriVik_g2916._g2917(text);
	public static string LeadingWord(this string text, int endIndex) => _g2253._g2259(text, endIndex);
	public static string GetNextWord(this string text, int startIndex) => _g2253._g2262(text, startIndex);
	public static bool IsValidCSharpVariable(this string text) => _g2253._g2258(text);
	/// <summary>
	/// Indexes directly, so an out-of-range index throws; CharAtSafe returns '\0' instead.
	/// </summary>
	public static char CharAt(this string text, int index) => text[index];
	public static char CharAtSafe(this string text, int index) => index >= 0 && index < text.Length ? text[index] : '\0';
	public static char PeekAtNonWhitespaceCharFromIndex(this string text, int index) => GetCharAtOrAfter(text, index);
	public static char PeekAtNonWhitespacePriorToIndex(this string text, int index) => GetCharAtOrBefore(text, index);
	/// <summary>
	/// Returns the text strictly between the two indexes, so "f(ab)" with 1 and 4 gives "ab";
	/// closeIndex must exceed openIndex or Substring throws.
	/// </summary>
	public static string GetInsideParenText(this string text, int openIndex, int closeIndex) => text.Substring(openIndex + 1, closeIndex - openIndex - 1);

	/// <summary>
	/// Here the fourth argument means whole word, while SubstrEquals passes it on as
	/// skipWhitespace.
	/// </summary>
	public static bool Contains_AtIndex(this string text, int index, string value, bool wholeWord, bool caseSensitive) => IsAt(text, index, value, wholeWord, caseSensitive);
	public static bool SubstrEquals(this string text, int index, string value, bool skipWhitespace, bool caseSensitive) => _g2940._g2968(text, index, value, skipWhitespace, caseSensitive);
	public static bool TestForWordAtIndex(this string text, int index, string value, bool wholeWord, bool caseSensitive) => IsAt(text, index, value, wholeWord, caseSensitive);
	public static bool TestForWordAtIndex(this string text, int index, char c, bool caseSensitive) => IsAt(text, index, c.ToString(), false, caseSensitive);
	/// <summary>
	/// endIndex is inclusive: for value "cd" ending at 3, the match is tested at start 2.
	/// </summary>
	public static bool SubstrEndsWith(this string text, int endIndex, string value, bool wholeWord, bool caseSensitive) => IsAt(text, endIndex + 1 - value.Length, value, wholeWord, caseSensitive);
	public static bool TestForWordEndingAtIndex(this string text, int endIndex, string value, bool wholeWord, bool caseSensitive) => IsAt(text, endIndex + 1 - value.Length, value, wholeWord, caseSensitive);
	public static bool EndsWith_AtIndex(this string text, int endIndex, char c, bool caseSensitive) => IsAt(text, endIndex, c.ToString(), false, caseSensitive);
	/// <summary>
	/// Only when the match succeeds is the literal and comment mask built over the whole text, to
	/// check that index lies outside it.
	/// </summary>
	public static bool IsParameterInCode(this string text, string name, int index) => IsAt(text, index, name, true, true) && !LiteralOrCommentMask(text)[index];

	public static int IndexOf_ORIG(this string text, string value, int startIndex, bool caseSensitive) => _g2940._g2989(text, value, startIndex, caseSensitive);
	/// <summary>
	/// Unlike the Code and Token variants, this matches inside literals and comments too.
	/// </summary>
	public static int IndexOfWholeWord(this string text, string word, int startIndex) => Find(text, word, startIndex, true, true, false);
	/// <summary>
	/// Plain substring searches that ignore matches starting inside a literal or comment.
	/// </summary>
	public static int IndexOfCode(this string text, string value, int startIndex, bool caseSensitive) => Find(text, value, startIndex, false, caseSensitive, true);
	public static int IndexOfCode(this string text, char c, int startIndex) => Find(text, c.ToString(), startIndex, false, true, true);
	/// <summary>
	/// This and the other word, token and expression searches below, apart from
	/// GetIndexOfTextInsideCode, make the same call: whole word, outside literals and comments.
	/// </summary>
	public static int IndexOfToken(this string text, string value, int startIndex, bool caseSensitive) => Find(text, value, startIndex, true, caseSensitive, true);
	public static int IndexOfToken(this string text, char c, int startIndex) => Find(text, c.ToString(), startIndex, true, true, true);
	/// <summary>
	/// Differs from the next method only by skipping matches that follow "::".
	/// </summary>
	public static int IndexWordOutsideQuotes(this string text, string word, int startIndex, bool caseSensitive) => FindUnqualified(text, word, startIndex, caseSensitive);
	public static int IndexOfWordOutsideQuotes(this string text, string word, int startIndex, bool caseSensitive) => Find(text, word, startIndex, true, caseSensitive, true);
	public static int IndexOfExpression(this string text, string expression, int startIndex, bool caseSensitive) => Find(text, expression, startIndex, true, caseSensitive, true);
	public static int GetIndexOfWordInsideCode(this string text, string word) => Find(text, word, 0, true, true, true);
	public static int GetIndexOfWordInsideCode(this string text, string word, int startIndex) => Find(text, word, startIndex, true, true, true);
	public static int GetIndexOfTextInsideCode(this string text, string value, int startIndex, bool caseSensitive) => Find(text, value, startIndex, false, caseSensitive, true);
	public static int GetIndexOfCallInsideCode(this string text, string call, int startIndex, bool caseSensitive) => Find(text, call, startIndex, true, caseSensitive, true);
	/// <summary>
	/// Searches backward from the end, so it returns the last whole-word code occurrence, or -1.
	/// </summary>
	public static int IndexOfVariableDefinition(this string text, string name) => FindLast(text, name, text.Length - 1, true, true);
	/// <summary>
	/// Searches backward for a whole word, but also matches inside literals and comments.
	/// </summary>
	public static int LastIndexOfWord(this string text, string word, int startIndex) => FindLast(text, word, startIndex, true, false);

	public static string Replace_ORIG(this string text, string find, string replacement, bool outsideLiterals, bool caseSensitive) => _g2940._g2985(text, find, replacement, outsideLiterals, caseSensitive);
	public static string ReplaceWholeWord(this string text, string find, string replacement, bool outsideLiterals, bool caseSensitive) => _g2940._g2985(text, find, replacement, outsideLiterals, caseSensitive);
	/// <summary>
	/// All these replacements skip literals and comments; only the three-argument
	/// ReplaceWordInsideCode also skips matches right after '.'.
	/// </summary>
	public static string ReplaceInsideCode(this string text, string find, string replacement, bool wholeWord, bool caseSensitive) => ReplaceAll(text, find, replacement, wholeWord, caseSensitive, true);
	public static string ReplaceWholeWordInsideCode(this string text, string find, string replacement, bool wholeWord, bool caseSensitive) => ReplaceAll(text, find, replacement, wholeWord, caseSensitive, true);
	public static string ReplaceWordInsideCode(this string text, string word, string replacement) => ReplaceAll(text, word, replacement, true, true, true, true);
	public static string ReplaceWordInsideCode(this string text, string word, string replacement, bool wholeWord, bool caseSensitive) => ReplaceAll(text, word, replacement, wholeWord, caseSensitive, true);
	public static string ReplaceWordWithOptionalTrailing(this string text, string word, string replacement, bool wholeWord, bool caseSensitive) => ReplaceAll(text, word, replacement, wholeWord, caseSensitive, true);

	public static string[] Split_ORIG(this string text, char separator, bool removeEmptyEntries) => SplitTopLevel(text, separator, removeEmptyEntries);
	public static string[] SplitAtTopLevel(this string text, char separator, bool removeEmptyEntries) => SplitTopLevel(text, separator, removeEmptyEntries);
	public static string[] SplitInsideCode(this string text, char separator, bool removeEmptyEntries) => SplitTopLevel(text, separator, removeEmptyEntries);

	public static char GetCharAtOrAfter(this string text, int index)
	{
		// A negative index is clamped to 0; '\0' means only whitespace remains.
		for (int i = Math.Max(index, 0); i < text.Length; i++)
		{
			if (!char.IsWhiteSpace(text[i]))
			{
				return text[i];
			}
		}
		return '\0';
	}

	public static char GetCharAtOrBefore(this string text, int index)
	{
		// An index past the end is clamped to the last character; '\0' means only whitespace comes
		// before it.
		for (int i = Math.Min(index, text.Length - 1); i >= 0; i--)
		{
			if (!char.IsWhiteSpace(text[i]))
			{
				return text[i];
			}
		}
		return '\0';
	}

	public static int GetClosingParenIndex(this string text, int openIndex)
	{
		bool[] skipped = LiteralOrCommentMask(text);
		int depth = 0;
		// Counting starts at openIndex, so that position should hold '('. For example, "f(a(b))"
		// with openIndex 1 returns 6, and unbalanced text returns -1.
		for (int i = openIndex; i < text.Length; i++)
		{
			if (skipped[i])
			{
				continue;
			}
			if (text[i] == '(')
			{
				depth++;
			}
			else if (text[i] == ')' && --depth == 0)
			{
				return i;
			}
		}
		return -1;
	}

	public static string GetTextBeforeComments(this string text)
	{
		bool[] skipped = LiteralOrCommentMask(text);
		int index = 0;
		// Stops at the first character that is neither whitespace nor inside a literal or comment,
		// so "  // x\n  y" yields everything before 'y'.
		while (index < text.Length && (skipped[index] || char.IsWhiteSpace(text[index])))
		{
			index++;
		}
		return text.Substring(0, index);
	}

	private static bool IsAt(string text, int index, string value, bool wholeWord, bool caseSensitive)
	{
		// Out-of-range positions and an empty value return false rather than throwing.
		if (index < 0 || index + value.Length > text.Length || value.Length == 0)
		{
			return false;
		}
		if (string.Compare(text, index, value, 0, value.Length, caseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase) != 0)
		{
			return false;
		}
		if (wholeWord)
		{
			// A boundary is checked only on a side where both the value's edge character and its
			// neighbour in the text pass the same character test, so values ending in other
			// characters match whatever follows.
			if (_g2253._g2255(value[0]) && index > 0 && _g2253._g2255(text[index - 1]))
			{
				return false;
			}
			int after = index + value.Length;
			if (_g2253._g2255(value[value.Length - 1]) && after < text.Length && _g2253._g2255(text[after]))
			{
				return false;
			}
		}
		return true;
	}

	private static int Find(string text, string value, int startIndex, bool wholeWord, bool caseSensitive, bool codeOnly)
	{
		bool[] skipped = codeOnly ? LiteralOrCommentMask(text) : null;
		for (int i = Math.Max(startIndex, 0); i + value.Length <= text.Length; i++)
		{
			// Only the match's first character is tested against the mask.
			if (IsAt(text, i, value, wholeWord, caseSensitive) && (skipped == null || !skipped[i]))
			{
				return i;
			}
		}
		return -1;
	}

	private static int FindLast(string text, string value, int startIndex, bool wholeWord, bool codeOnly)
	{
		bool[] skipped = codeOnly ? LiteralOrCommentMask(text) : null;
		// The first candidate is the last start that keeps the match within startIndex: with
		// length 10, startIndex 9 and a three-character value, the search starts at 7. Matching
		// here is always case-sensitive.
		for (int i = Math.Min(startIndex, text.Length - 1) + 1 - value.Length; i >= 0; i--)
		{
			if (IsAt(text, i, value, wholeWord, true) && (skipped == null || !skipped[i]))
			{
				return i;
			}
		}
		return -1;
	}

	private static string ReplaceAll(string text, string find, string replacement, bool wholeWord, bool caseSensitive, bool codeOnly, bool unqualifiedOnly = false)
	{
		bool[] skipped = codeOnly ? LiteralOrCommentMask(text) : null;
		StringBuilder result = new StringBuilder(text.Length);
		int index = 0;
		while (index < text.Length)
		{
			// After a replacement the scan jumps past the matched text, so matches never overlap:
			// replacing "aa" in "aaa" yields one replacement, at 0. The mask and the indexes refer
			// to the original text, not the growing result.
			if (IsAt(text, index, find, wholeWord, caseSensitive) && (skipped == null || !skipped[index]) && (!unqualifiedOnly || index == 0 || text[index - 1] != '.'))
			{
				result.Append(replacement);
				index += find.Length;
			}
			else
			{
				result.Append(text[index]);
				index++;
			}
		}
		return result.ToString();
	}

	private static string[] SplitTopLevel(string text, char separator, bool removeEmptyEntries)
	{
		bool[] skipped = LiteralOrCommentMask(text);
		List<string> parts = new List<string>();
		int depth = 0;
		int angleDepth = 0;
		int partStart = 0;
		// Running to text.Length inclusive emits the last part; the i == text.Length test comes
		// first, so skipped[i] is never read out of range.
		for (int i = 0; i <= text.Length; i++)
		{
			// Separators split only outside all (), [], {} and <> nesting, so "f(a,b),c" split on
			// ',' gives "f(a,b)" and "c".
			if (i == text.Length || (!skipped[i] && text[i] == separator && depth == 0 && angleDepth == 0))
			{
				string part = text.Substring(partStart, i - partStart);
				if (!removeEmptyEntries || part.Trim().Length > 0)
				{
					parts.Add(part);
				}
				partStart = i + 1;
			}
			else if (!skipped[i])
			{
				switch (text[i])
				{
					case '(':
					case '[':
					case '{':
						depth++;
						break;
					case ')':
					case ']':
					case '}':
						depth--;
						break;
					case '<':
						angleDepth++;
						break;
					case '>':
						// A '>' after '-' is an arrow, not a closing angle. angleDepth never goes
						// below zero, and because it is zero at index 0, text[i - 1] is never read
						// there.
						if (angleDepth > 0 && text[i - 1] != '-')
						{
							angleDepth--;
						}
						break;
				}
			}
		}
		return parts.ToArray();
	}

	private static bool[] LiteralOrCommentMask(string text)
	{
		// True marks a character inside a string or char literal, quotes included, or inside a
		// comment.
		bool[] mask = new bool[text.Length];
		int i = 0;
		while (i < text.Length)
		{
			int end;
			if (text[i] == '"' || text[i] == '\'')
			{
				end = i + 1;
				// A literal ends at its matching quote or at a newline; a backslash skips the next
				// character, so an escaped quote does not close it.
				while (end < text.Length && text[end] != text[i] && text[end] != '\n')
				{
					end += text[end] == '\\' ? 2 : 1;
				}
			}
			else if (text[i] == '/' && i + 1 < text.Length && text[i + 1] == '/')
			{
				end = text.IndexOf('\n', i);
				// A line comment covers everything up to, but not including, the newline; with no
				// newline it runs to the end.
				end = end == -1 ? text.Length - 1 : end - 1;
			}
			else if (text[i] == '/' && i + 1 < text.Length && text[i + 1] == '*')
			{
				end = text.IndexOf("*/", i + 2, StringComparison.Ordinal);
				end = end == -1 ? text.Length - 1 : end + 1;
			}
			else
			{
				i++;
				continue;
			}
			end = Math.Min(end, text.Length - 1);
			for (int j = i; j <= end; j++)
			{
				mask[j] = true;
			}
			i = end + 1;
		}
		return mask;
	}
}
