internal static class PreProcessorPass
{
	public static void singleLinePreProcessorDirectivesPass(ref string line)
	{
		string text = line.TrimStart();
		if (text.StartsWith("#pragma") || text.StartsWith("#include"))
		{
			line = Tools.leadingWhitespace(line) + CommentHandler.LineCommentStart + text;
		}
	}
}
