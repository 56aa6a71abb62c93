/*
 * Checks how trailing comments are split off code lines while "//" inside literals is left alone.
 * It also checks how lines are commented out, including the branch of an "#if 0" block.
 */
using System.Collections.Generic;
using Xunit;

public class CommentsTests
{
	[Fact]
	public void TrailingCommentIsSplitOffOutsideLiteralsOnly()
	{
		string line = "int x = 5; // five";
		Comments.SplitOffComment(ref line, out string comment);
		Assert.Equal("int x = 5;", line);
		Assert.Equal(" five", comment);

		// The "//" inside the string literal is not a comment start, and the comment text keeps
		// its exact spacing.
		line = "printf(\"http://site\"); //print";
		Comments.SplitOffComment(ref line, out comment);
		Assert.Equal("printf(\"http://site\");", line);
		Assert.Equal("print", comment);

		// A line that is entirely a comment stays in the line, and no comment text is split off.
		line = "// whole line";
		Comments.SplitOffComment(ref line, out comment);
		Assert.Equal("// whole line", line);
		Assert.Equal("", comment);
	}

	[Fact]
	public void CommentingOutPrefixesTheLineAndStopsAtTheBranchEnd()
	{
		Assert.Equal("//#define BLANK_TEXT", Comments.CommentOut("#define BLANK_TEXT"));

		List<string> lines = new List<string> { "#if 0", "a();", "#if X", "b();", "#endif", "#else", "c();", "#endif" };
		// Every line from after "#if 0" up to its matching "#else" is commented out, nested
		// directives included, while the #else branch is left as is.
		Comments.RemoveIfZeroBlock(lines, 0);
		Assert.Equal(new[] { "#if 0", "//a();", "//#if X", "//b();", "//#endif", "#else", "c();", "#endif" }, lines);
	}
}
