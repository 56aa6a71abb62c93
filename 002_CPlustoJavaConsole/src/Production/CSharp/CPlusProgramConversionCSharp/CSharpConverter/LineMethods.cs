/*
 * Searches over a list of code lines, all forwarding to _g965. They find text from a start index
 * with a stop text and a block flag, locate a closing-brace line, and test for a block header. One
 * overload also returns the opening brace line index.
 */
using System.Collections.Generic;

namespace CPlusProgramConversionCSharp.CSharpConverter
{
	internal static class LineMethods
	{
		public static bool FindLine(List<string> codeLines, string text, int startIndex, bool nextCodeLineOnly, bool wholeWord, out int foundIndex, string stopText, bool withinBlock) => _g965._g972(codeLines, text, startIndex, nextCodeLineOnly, wholeWord, out foundIndex, stopText, withinBlock);

		public static int GetClosingBraceLineIndex(List<string> codeLines, int lineIndex) => _g965.Copyright_LorriVik_g971(codeLines, lineIndex);

		public static bool IsBlockHeader(string line, List<string> codeLines, int lineIndex) => _g965._g970(line, codeLines, lineIndex);

		public static bool IsBlockHeader(string line, List<string> codeLines, int lineIndex, out int openBraceLineIndex) => _g965._g970(line, codeLines, lineIndex, out openBraceLineIndex);
	}
}
