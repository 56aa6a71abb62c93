/*
 * Checks navigation over a list of source lines. It covers finding the line with the opening brace
 * of a block header and that block's closing line. It covers wrapping a braceless body in braces,
 * and searching for a word from a start line, optionally held to the current block.
 */
using System.Collections.Generic;
using Xunit;

public class LineNavigationTests
{
	[Fact]
	public void BlockHeaderFindsItsBraceAndClosingLine()
	{
		List<string> lines = new List<string> { "void f()", "{", "\tif (s == \"}\")", "\t{", "\t}", "}", "int x;" };

		Assert.True(_g965._g970(lines[0], lines, 0, out int openBrace));
		Assert.Equal(1, openBrace);
		Assert.Equal(5, _g965.Copyright_LorriVik_g971(lines, 0));
		// A line with no block after it returns false. This overload has no out parameter.
		Assert.False(_g965._g970(lines[6], lines, 6));
	}

	[Fact]
	public void UnbracedBodyGetsBraces()
	{
		List<string> lines = new List<string> { "\tif (a)", "\t\tcall(a,", "\t\t\tb);", "\tnext();" };

		// The body spans two lines because of the open call, and both lines go inside the new
		// braces. The braces take the header's indentation.
		_g965._g980(lines, 0);

		Assert.Equal(new[] { "\tif (a)", "\t{", "\t\tcall(a,", "\t\t\tb);", "\t}", "\tnext();" }, lines);
	}

	[Fact]
	public void LineSearchHonoursWholeWordsAndTheCurrentBlock()
	{
		List<string> lines = new List<string> { "int total = 0;", "{", "totals++;", "}", "total++;" };

		Assert.True(_g965._g972(lines, "total", 0, false, true, out int found, "", false));
		Assert.Equal(0, found);
		Assert.True(_g965._g972(lines, "total", 1, false, true, out found, "", false));
		Assert.Equal(4, found);
		Assert.False(_g965._g972(lines, "total", 2, false, true, out found, "", true));
		Assert.False(_g965._g972(lines, "{", 2, true, false, out found, "", false));
	}
}
