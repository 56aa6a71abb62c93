/*
 * Deletes each line that is only ';' right after a line ending in '}', splitting and rejoining on
 * CRLF. Because the walk runs backward, a second ';' line in a row is kept.
 */
using System.Collections.Generic;

internal static class ASTMapping
{
	public static void RemoveExtraSemicolonAfterBrace(ref string text)
	{
		List<string> lines = new List<string>(text.Split(new[] { "\r\n" }, System.StringSplitOptions.None));
		for (int i = lines.Count - 1; i > 0; i--)
		{
			if (lines[i].Trim() == ";" && lines[i - 1].TrimEnd().EndsWith("}"))
			{
				lines.RemoveAt(i);
			}
		}
		text = string.Join("\r\n", lines);
	}
}
