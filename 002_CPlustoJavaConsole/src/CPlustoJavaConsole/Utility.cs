/*
 * Bracket helpers over code text, most forwarding to _g222, plus a rank counter for chained array
 * brackets and an ordered list comparison. GetOpenBraceOrBracketIndex extends a match backward
 * across adjacent bracket groups, so the last ']' in "a[1][2]" resolves to the first '['.
 */
using System.Collections.Generic;

internal static class Utility
{
	public const string FIELD_TAB = "\t";

	public static bool IsInsideBrackets(string code, int position, BracketKind kind) => _g222.Copyright_LorriVik_g241(code, position, kind);

	public static int GetOpenBraceOrBracketIndex(string code, int closeIndex)
	{
		int openIndex = _g222._g240(code, closeIndex);
		// openIndex > 0 keeps openIndex - 1 in range; the walk ends when the character before is
		// not ']' or no earlier opener is found.
		while(openIndex > 0 && code[openIndex] == '[' && code.GetCharAtOrBefore(openIndex - 1) == ']')
		{
			int previousOpen = _g222._g240(code, code.LastIndexOf(']', openIndex - 1));
			if(previousOpen == -1)
			{
				break;
			}
			openIndex = previousOpen;
		}
		return openIndex;
	}

	public static int GetCloseBraceOrBracketIndex(string code, int openIndex) => _g222._g250(code, openIndex);

	public static int GetCloseSquareBracketIndex(string code, int openIndex) => _g222._g250(code, openIndex);

	public static int GetFirstCharacterIndexFromStartOfGenerics(string code, int closeIndex) => _g222._g253(code, closeIndex);

	public static string GetStringInside(string code, int openIndex, int closeIndex) => _g222._g228(code, openIndex, closeIndex);

	public static string GetSubString(string code, int openIndex, int closeIndex) => _g222._g227(code, openIndex, closeIndex);

	public static int GetNumRankOpenBracketsFromNewArray(string code, int openIndex)
	{
		int ranks = 0;
		int index = openIndex;
		// Counts consecutive [..] groups, whitespace allowed between; "[n] [m]" from the first '['
		// gives 2, and 0 when openIndex is not '['.
		while(index > -1 && index < code.Length && code[index] == '[')
		{
			int closeIndex = _g222._g250(code, index);
			if(closeIndex == -1)
			{
				break;
			}
			ranks++;
			index = closeIndex + 1;
			while(index < code.Length && char.IsWhiteSpace(code[index]))
			{
				index++;
			}
		}
		return ranks;
	}

	public static bool ListsAreEqual(IReadOnlyList<string> first, IReadOnlyList<string> second)
	{
		if(first == null || second == null)
		{
			// Two nulls are equal; one null is not.
			return first == second;
		}
		if(first.Count != second.Count)
		{
			return false;
		}
		for(int index = 0; index < first.Count; index++)
		{
			// Ordinal string equality, element by element in order.
			if(first[index] != second[index])
			{
				return false;
			}
		}
		return true;
	}
}
