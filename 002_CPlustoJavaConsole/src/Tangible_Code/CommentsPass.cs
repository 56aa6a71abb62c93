/// <summary>
/// Appends a pending section comment to the line as a line comment, clears it, then passes the line
/// through Tools.trimTrailing.
/// </summary>
internal static class CommentsPass
{
	public static void convertCommentLine(ref string line, ref string sectionComment)
	{
		if (sectionComment.Length > 0)
		{
			line = line + " " + CommentHandler.LineCommentStart + sectionComment;
			sectionComment = "";
		}
		line = Tools.trimTrailing(line);
	}
}
