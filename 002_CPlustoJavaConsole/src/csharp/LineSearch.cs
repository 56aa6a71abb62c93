/*
 * Searches a list of source lines by handing most cases to one shared _g965 routine, which reports
 * a hit and its line index through an out parameter. The multi-text search runs that routine once
 * per text and keeps the earliest hit. CollectLines reruns it from just past each hit. The block
 * helpers take an end index from a second _g965 routine.
 */
using System.Collections.Generic;

internal static class LineSearch
{
	public static bool FindLine(IReadOnlyList<string> lines, string text, int startIndex, bool nextCodeLineOnly, bool wholeWord, out int foundIndex, string stopText, bool withinBlock) => _g965._g972(lines, text, startIndex, nextCodeLineOnly, wholeWord, out foundIndex, stopText, withinBlock);

	/// <summary>
	/// There is no stop text here, so each text is searched with an empty stop text.
	/// </summary>
	public static bool FindLine(IReadOnlyList<string> lines, string[] texts, int startIndex, bool nextCodeLineOnly, bool wholeWord, out int foundIndex, bool withinBlock) => ContainsAny(lines, texts, startIndex, nextCodeLineOnly, wholeWord, out foundIndex, withinBlock);

	public static bool ContainsAny(IReadOnlyList<string> lines, string text, int startIndex, bool nextCodeLineOnly, bool wholeWord, out int foundIndex, string stopText, bool withinBlock) => _g965._g972(lines, text, startIndex, nextCodeLineOnly, wholeWord, out foundIndex, stopText, withinBlock);

	public static bool ContainsAny(IReadOnlyList<string> lines, string[] texts, int startIndex, bool nextCodeLineOnly, bool wholeWord, out int foundIndex, bool withinBlock)
	{
		// The value -1 marks that nothing has been found yet. A hit replaces it only when it is
		// earlier, so hits at 7 and 3 give 3, and an empty array returns false.
		foundIndex = -1;
		foreach(string text in texts)
		{
			if(_g965._g972(lines, text, startIndex, nextCodeLineOnly, wholeWord, out int index, "", withinBlock) && (foundIndex == -1 || index < foundIndex))
			{
				foundIndex = index;
			}
		}
		return foundIndex > -1;
	}

	public static void CollectLines(IReadOnlyList<string> lines, string text, int startIndex, bool nextCodeLineOnly, bool wholeWord, List<string> found)
	{
		// Starting one before startIndex makes the first search begin at startIndex; after a hit
		// at 8, the next search begins at 9.
		int index = startIndex - 1;
		while(_g965._g972(lines, text, index + 1, nextCodeLineOnly, wholeWord, out index, "", false))
		{
			found.Add(lines[index]);
		}
	}

	public static bool IsLambda(string line, IReadOnlyList<string> lines, int index) => _g965._g970(line, lines, index);

	public static int FindFunctionSignatureBodyStart(IReadOnlyList<string> lines, int index)
	{
		for(int lineIndex = index; lineIndex < lines.Count; lineIndex++)
		{
			if(_g965._g970(lines[lineIndex], lines, lineIndex, out int openBraceIndex))
			{
				return _g965.Copyright_LorriVik_g971(lines, openBraceIndex);
			}
			// A line ending in ';' stops the scan with -1. The check above runs first, so a line
			// that passes it returns a result even if it ends in ';'.
			if(lines[lineIndex].TrimEnd().EndsWith(";"))
			{
				return -1;
			}
		}
		return -1;
	}

	public static void RemoveBlock(List<string> lines, int index)
	{
		int closeBraceIndex = _g965.Copyright_LorriVik_g971(lines, index);
		if(closeBraceIndex > -1)
		{
			// Both ends are inclusive, so index 10 and end 14 remove five lines; an end of -1
			// leaves the list unchanged.
			lines.RemoveRange(index, closeBraceIndex - index + 1);
		}
	}
}
