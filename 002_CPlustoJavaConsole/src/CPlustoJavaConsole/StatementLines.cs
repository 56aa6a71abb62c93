/*
 * Named searches over statement lines that forward to _g965._g972, LineSearch.ContainsAny and
 * LineSearch.CollectLines. The single-text GetFirstStatementLineWhereWord and
 * GetFirstStatementLineStartingWith call _g965._g972 with identical arguments, so the same inputs
 * give the same result. The text-array overload takes no stop text, and
 * GetAllStatementLinesWhereWord hands the caller's list to CollectLines.
 */
using System.Collections.Generic;

internal static class StatementLines
{
	public static bool GetFirstStatementLineWhereWord(List<string> lines, string text, int startIndex, bool nextCodeLineOnly, bool wholeWord, out int foundIndex, string stopText, bool withinBlock) => _g965._g972(lines, text, startIndex, nextCodeLineOnly, wholeWord, out foundIndex, stopText, withinBlock);

	public static bool GetFirstStatementLineWhereWord(List<string> lines, string[] texts, int startIndex, bool nextCodeLineOnly, bool wholeWord, out int foundIndex, bool withinBlock) => LineSearch.ContainsAny(lines, texts, startIndex, nextCodeLineOnly, wholeWord, out foundIndex, withinBlock);

	public static bool GetFirstStatementLineStartingWith(List<string> lines, string text, int startIndex, bool nextCodeLineOnly, bool wholeWord, out int foundIndex, string stopText, bool withinBlock) => _g965._g972(lines, text, startIndex, nextCodeLineOnly, wholeWord, out foundIndex, stopText, withinBlock);

	public static void GetAllStatementLinesWhereWord(List<string> lines, string text, int startIndex, bool nextCodeLineOnly, bool wholeWord, List<string> found) => LineSearch.CollectLines(lines, text, startIndex, nextCodeLineOnly, wholeWord, found);
}
