/*
 * Sorts lines by comment state and handles the translator's own marker comments.
 * isInCommentsOrStringLiteral keeps a static block-comment flag across calls, so lines must be
 * passed in order. It sets convert for preserve-marked lines and for lines inside, or made only
 * of, a block comment. CommandIsInternalToTranslator reports marker lines and, on a Process Only
 * Start line, overwrites the lines up to the matching End with "ignore".
 */
using System.Collections.Generic;

internal static class CommentsToSectionsPass
{
	private const string PreserveMarker = "//Tangible multiline preserve";

	private static bool inBlockComment;

	public static void isInCommentsOrStringLiteral(ref string line, out string comments, out bool convert, out bool openBrace)
	{
		comments = "";
		openBrace = false;
		int preserveIndex = line.IndexOf(PreserveMarker);
		if (preserveIndex > -1)
		{
			line = line.Remove(preserveIndex, PreserveMarker.Length);
			convert = true;
			return;
		}
		string trimmed = line.Trim();
		if (inBlockComment)
		{
			inBlockComment = trimmed.IndexOf("*/") == -1;
			convert = true;
			return;
		}
		if (trimmed.StartsWith("/*"))
		{
			int close = trimmed.IndexOf("*/", 2);
			inBlockComment = close == -1;
			convert = inBlockComment || trimmed.Substring(close + 2).Trim().Length == 0;
			return;
		}
		convert = false;
	}

	public static bool CommandIsInternalToTranslator(List<string> lines, string line, int lineIndex)
	{
		string text = line.Trim();
		if (text == CommentHandler.LineCommentStart + "Tangible Process Only Start")
		{
			bool suspended = false;
			for (int i = lineIndex + 1; i < lines.Count && lines[i].Trim() != CommentHandler.LineCommentStart + "Tangible Process Only End"; i++)
			{
				if (lines[i].Trim().StartsWith(CommentHandler.LineCommentStart + "Tangible Process Only Suspend"))
				{
					// A suspend line ending in "Start" pauses the overwriting until a suspend line
					// that does not end in "Start".
					suspended = lines[i].Trim().EndsWith("Start");
				}
				else if (!suspended)
				{
					lines[i] = "ignore";
				}
			}
		}
		return text.StartsWith(CommentHandler.LineCommentStart + "Tangible Process Only") || text.StartsWith(CommentHandler.LineCommentStart + "Tangible Header File End") || text.StartsWith(CommentHandler.LineCommentStart + "Tangible Original File Option") || text.StartsWith(CommentHandler.LineCommentStart + "Tangible Anonymous Namespace End");
	}
}
