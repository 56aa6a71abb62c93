/*
 * Finds the first line from start that is not null, and not blank when requested; if none is found
 * it returns the last index, or -1 for an empty list.
 */
using System.Collections.Generic;

internal static class LineHelper
{
	public static int GetNextIndexOfNonRemovedLine(List<string> lines, int start, bool skipBlankLines)
	{
		for (int i = start; i < lines.Count; i++)
		{
			if (lines[i] != null && (!skipBlankLines || lines[i].Trim().Length > 0))
			{
				return i;
			}
		}
		return lines.Count - 1;
	}
}
