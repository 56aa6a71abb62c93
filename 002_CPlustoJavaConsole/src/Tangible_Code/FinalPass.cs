/*
 * Final-pass line edits: removes temporary brace-initializer marker text, and splits a line
 * holding CRLFs into new list entries after the current one.
 */
using System.Collections.Generic;

internal static class FinalPass
{
	public static void temporaryNestedObjectHandling(ref string line)
	{
		if (line.IndexOf("TangibleBraceInitializer") > -1)
		{
			line = line.Replace("TangibleBraceInitializer", "");
		}
	}

	public static bool multiLineMarkHandling(string line, List<string> lines, ref int nextLine, string sectionComment)
	{
		if (nextLine < 0 || nextLine >= lines.Count)
		{
			return false;
		}
		if (line.IndexOf("\r\n") == -1)
		{
			// A line with no CRLF is handed to a shared helper instead.
			return _g3105._g3147(line, lines, ref nextLine, sectionComment);
		}
		string[] parts = line.Split(new[] { "\r\n" }, System.StringSplitOptions.None);
		if (sectionComment.Length > 0)
		{
			parts[parts.Length - 1] += " " + CommentHandler.LineCommentStart + sectionComment;
		}
		// The entry at nextLine becomes "ignore" and the pieces go right after it, with the
		// section comment only on the last piece.
		lines[nextLine] = "ignore";
		lines.InsertRange(nextLine + 1, parts);
		return true;
	}
}
