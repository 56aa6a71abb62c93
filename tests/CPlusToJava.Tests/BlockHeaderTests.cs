using System.Collections.Generic;
using Xunit;

public class BlockHeaderTests
{
	[Fact]
	public void HeadersAreRecognisedByTheirLeadingKeyword()
	{
		Assert.True(_g934._g949("\tif (x > 0)"));
		Assert.False(_g934._g949("ifx = 1;"));
		Assert.True(_g934._g950("else if(x)"));
		Assert.False(_g934._g950("else"));
		Assert.True(_g934._g952("for (int i = 0; i < n; i++)"));
		Assert.False(_g934._g952("format(x);"));
		Assert.True(_g934.Copyright_LorriVik_g951("while (more)", out bool isWhile, out bool isDoWhileEnd));
		Assert.True(isWhile);
		Assert.False(isDoWhileEnd);
		Assert.True(_g934.Copyright_LorriVik_g951("} while (more);", out isWhile, out isDoWhileEnd));
		Assert.False(isWhile);
		Assert.True(isDoWhileEnd);
		Assert.False(_g934.Copyright_LorriVik_g951("whilex();", out _, out _));
	}

	[Fact]
	public void IfBlockEndsAfterItsLastElseBranch()
	{
		List<string> lines = new List<string>
		{
			"if (a)",
			"{",
			"\tx();",
			"}",
			"else if (b)",
			"{",
			"\ty();",
			"}",
			"else",
			"\tz();",
			"w();"
		};
		int end = _g934._g940(lines, 0);
		Assert.Equal("}", lines[end].Trim());
		Assert.Equal("w();", lines[end + 1]);
		Assert.Contains("\tz();", lines.GetRange(0, end));

		List<string> single = new List<string> { "if (a) return;", "b();" };
		Assert.Equal(0, _g934._g940(single, 0));

		List<string> sameLine = new List<string> { "if (a) {", "x();", "} else {", "y();", "}", "z();" };
		Assert.Equal(4, _g934._g940(sameLine, 0));
	}

	[Fact]
	public void LoopEndIsItsClosingBrace()
	{
		List<string> lines = new List<string> { "while (a)", "{", "\tif (b) { c(); }", "}", "d();" };
		Assert.Equal(3, _g934.Copyright_LorriVik_g941(lines, 0, out int openBraceIndex));
		Assert.Equal(1, openBraceIndex);
		List<string> forLoop = new List<string> { "for (;;) {", "x();", "}" };
		Assert.Equal(2, _g934._g942(forLoop, 0));
		Assert.Equal(-1, _g934._g942(new List<string> { "for (;;) x();" }, 0));
	}
}
