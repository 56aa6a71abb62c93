/*
 * Finds the next code line index by skipping blank and comment lines, returning -1 when none
 * remains.
 */
using System.Collections.Generic;

namespace CPlusProgramConversionCSharp.CSharpConverter.StatementConversions
{
	internal static class LineNavigation
	{
		public static int GetNextCodeLineIndex(List<string> codeLines, int startIndex)
		{
			return FindNextCodeLine(codeLines, startIndex, false);
		}

		/// <summary>
		/// The search includes startIndex itself. The length check runs before code[0] is read, so
		/// blank lines never index past the end. For ["", "// x", "int a;"] starting at 0 the
		/// result is 2.
		/// </summary>
		public static int FindNextCodeLine(List<string> codeLines, int startIndex, bool skipPreprocessorLines)
		{
			for (int lineIndex = startIndex; lineIndex < codeLines.Count; lineIndex++)
			{
				string code = codeLines[lineIndex].Trim();
				if (code.Length == 0 || code.StartsWith("//") || code.StartsWith("/*") || (skipPreprocessorLines && code[0] == '#'))
				{
					continue;
				}
				return lineIndex;
			}
			return -1;
		}
	}
}
