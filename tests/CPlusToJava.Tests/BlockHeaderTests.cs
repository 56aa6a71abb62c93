/*
 * Exercises the statement-level helpers on _g934 that recognise if, else if, for and while
 * headers. The same helpers find where an if chain or loop ends and join headers or statements
 * spread over several lines. They also split for-loop initialisers, detect casts, and reshape
 * braces and single-line bodies. Most calls take a list of lines and an index and edit the list in
 * place, so the assertions inspect the list afterwards.
 */
using System.Collections.Generic;
using Xunit;

public class BlockHeaderTests
{
	[Fact]
	public void HeadersAreRecognisedByTheirLeadingKeyword()
	{
		Assert.True(_g934._g949("\tif (x > 0)"));
		// A keyword has to stand alone, so "ifx" and "format" are rejected.
		Assert.False(_g934._g949("ifx = 1;"));
		Assert.True(_g934._g950("else if(x)"));
		Assert.False(_g934._g950("else"));
		Assert.True(_g934._g952("for (int i = 0; i < n; i++)"));
		Assert.False(_g934._g952("format(x);"));
		Assert.True(_g934.Copyright_LorriVik_g951("while (more)", out bool isWhile, out bool isDoWhileEnd));
		Assert.True(isWhile);
		Assert.False(isDoWhileEnd);
		// The same call reports either a loop header or the "} while" tail of a do-while through
		// its two flags.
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
		// The unbraced else body gets a closing brace after it, so the returned index is that "}"
		// and "w();" follows it directly.
		int end = _g934._g940(lines, 0);
		Assert.Equal("}", lines[end].Trim());
		Assert.Equal("w();", lines[end + 1]);
		Assert.Contains("\tz();", lines.GetRange(0, end));

		List<string> single = new List<string> { "if (a) return;", "b();" };
		// A one-line if with no braces ends on its own line.
		Assert.Equal(0, _g934._g940(single, 0));

		List<string> sameLine = new List<string> { "if (a) {", "x();", "} else {", "y();", "}", "z();" };
		// Braces that share a line with "if" and "} else {" are followed through, so the chain
		// ends at the final "}" at index 4.
		Assert.Equal(4, _g934._g940(sameLine, 0));
	}

	[Fact]
	public void LoopEndIsItsClosingBrace()
	{
		List<string> lines = new List<string> { "while (a)", "{", "\tif (b) { c(); }", "}", "d();" };
		// The braces opened and closed on the inner if line do not end the loop; the loop ends at
		// 3 and its "{" is at 1.
		Assert.Equal(3, _g934.Copyright_LorriVik_g941(lines, 0, out int openBraceIndex));
		Assert.Equal(1, openBraceIndex);
		List<string> forLoop = new List<string> { "for (;;) {", "x();", "}" };
		Assert.Equal(2, _g934._g942(forLoop, 0));
		// A for loop with no braces has no closing brace, so -1 is returned.
		Assert.Equal(-1, _g934._g942(new List<string> { "for (;;) x();" }, 0));
	}

	[Fact]
	public void ConditionHeaderSpreadOverLinesIsJoined()
	{
		List<string> lines = new List<string> { "if (a &&", "\tb)", "{", "while (x)" };
		// The condition is joined onto the first line and the line it used is replaced with
		// "ignore", so the list keeps its length.
		_g934._g938(lines);
		Assert.Equal(new List<string> { "if (a && b)", "ignore", "{", "while (x)" }, lines);
	}

	[Fact]
	public void ForInitDeclarationsAreTakenApart()
	{
		// The '*' goes to the pointer flag rather than the type; with an '=' initialiser no
		// rewrite is asked for.
		_g934._g945("int *p = start", true, false, out string name, out string type, out string value, out bool isPointer, out bool rewrite);
		Assert.Equal(new[] { "p", "int", "start" }, new[] { name, type, value });
		Assert.True(isPointer);
		Assert.False(rewrite);
		// Constructor-style "j(5)" with no type gives an empty type and value "5" and sets the
		// rewrite flag, as does "int i(0)" below.
		_g934._g945("j(5)", false, true, out name, out type, out value, out isPointer, out rewrite);
		Assert.Equal(new[] { "j", "", "5" }, new[] { name, type, value });
		Assert.True(rewrite);
		_g934._g945("int i(0)", true, false, out name, out type, out value, out isPointer, out rewrite);
		Assert.Equal(new[] { "i", "int", "0" }, new[] { name, type, value });
		Assert.True(rewrite);
	}

	[Fact]
	public void CastsAreToldFromParenthesisedValues()
	{
		// The index is the first character inside the parentheses; "(Foo)" followed by an operand
		// is a cast, but not after "if" or when an operator follows.
		Assert.True(_g934._g948("x = (Foo)y;", "Foo", 5));
		Assert.False(_g934._g948("if (Foo) y = 1;", "Foo", 4));
		Assert.False(_g934._g948("x = (Foo) + 1;", "Foo", 5));
		string statement = "x = (Foo*) &bar;";
		// The statement is rewritten so the space after the closing parenthesis is gone, which is
		// why the character at close + 1 is '&'.
		Assert.True(_g934.Copyright_LorriVik_g961(ref statement, 4, out int close, out string castType, out string rest));
		Assert.Equal("Foo*", castType);
		Assert.Equal('&', statement[close + 1]);
		Assert.Equal("&bar;", rest);
		statement = "x = (a + b);";
		// A parenthesised expression such as "(a + b)" is not treated as a cast.
		Assert.False(_g934.Copyright_LorriVik_g961(ref statement, 4, out _, out _, out _));
	}

	[Fact]
	public void ClosingBraceLosesItsSemicolon()
	{
		string line = "\t};";
		// The semicolon after a closing brace is dropped, and the flag records that there was one.
		_g934._g954(ref line, out bool hadSemicolon);
		Assert.Equal("\t}", line);
		Assert.True(hadSemicolon);
		line = "}";
		_g934._g954(ref line, out hadSemicolon);
		Assert.False(hadSemicolon);
	}

	[Fact]
	public void SingleLineBodyMovesBelowItsHeader()
	{
		List<string> lines = new List<string> { "\tif (x) return;", "y();" };
		string line = lines[0];
		int index = 0;
		// The header stays on the line, the body goes to the next index one tab deeper than the
		// header, and the index moves onto that body line.
		_g934._g957(ref line, lines, ref index);
		Assert.Equal("\tif (x)", line);
		Assert.Equal(1, index);
		Assert.Equal("\t\treturn;", lines[1]);
		line = "else y();";
		_g934._g957(ref line, lines, ref index);
		Assert.Equal("else", line);
		line = "while (x) {";
		// A header that already opens a block with "{" is left untouched.
		_g934._g957(ref line, lines, ref index);
		Assert.Equal("while (x) {", line);
	}

	[Fact]
	public void ContinuedStatementLinesAreJoinedAndLeftBlank()
	{
		List<string> lines = new List<string> { "f(a,", "\tb, // second", "\tc);", "g();" };
		string line = lines[0];
		int skipLines = 0;
		string comment = "";
		// Continuation lines are joined onto the first until the statement ends, the used lines
		// are blanked, and their count and the trailing comment text come back through the ref
		// arguments.
		_g934.Copyright_LorriVik_g936(ref line, 2, lines, 0, ref skipLines, ref comment, new Stack<string>());
		Assert.Equal("f(a, b, c);", line);
		Assert.Equal(2, skipLines);
		Assert.Equal(new List<string> { "f(a,", "", "", "g();" }, lines);
		Assert.Equal(" second", comment);
	}
}
