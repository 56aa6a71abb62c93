/*
 * Prepends the trimmed attribute text to the next non-blank line after index, keeping that line's
 * indentation, then empties the attribute text and the current line. If no such line exists,
 * nothing changes.
 */
using System.Collections.Generic;

internal static class _g8
{
	public static void _g10(ref string line, ref string attributeText, List<string> lines, int index)
	{
		for (int next = index + 1; next < lines.Count; next++)
		{
			string nextLine = lines[next];
			if (nextLine.Trim().Length > 0)
			{
				string indent = nextLine.Substring(0, nextLine.Length - nextLine.TrimStart().Length);
				lines[next] = indent + attributeText.Trim() + " " + nextLine.TrimStart();
				attributeText = "";
				line = "";
				return;
			}
		}
	}
}
