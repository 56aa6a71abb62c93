/*
 * Tests the bracket-matching helpers on _g222. They match round, square, curly and angle brackets
 * forwards and backwards while skipping nested pairs and anything inside string or char literals.
 * They also return the contents between brackets and tell how deep a position is nested.
 */
using Xunit;

public class BracketTests
{
	[Fact]
	public void MatchingSkipsNestingAndLiteralsInBothDirections()
	{
		string line = "f(a[1], g(\")\"), ')', {b}) + x";
		int close = line.IndexOf(") + x");

		// The ")" inside the string literal and the one inside the ')' char literal are both
		// skipped, and _g230 matches in either direction.
		Assert.Equal(close, _g222._g230(line, 1));
		Assert.Equal(1, _g222._g230(line, close));
		Assert.Equal(1, _g222._g235(line, close));
		Assert.Equal(line.IndexOf(']'), _g222._g250(line, line.IndexOf('[')));
		Assert.Equal(line.IndexOf('{'), _g222._g240(line, line.IndexOf('}')));
		// A bracket that is not closed, or closed by a different kind, gives -1.
		Assert.Equal(-1, _g222._g250("(a]", 0));
		Assert.Equal(-1, _g222._g230("(a", 0));
	}

	[Fact]
	public void AngleBracketsMatchOnlyTypeArguments()
	{
		string type = "std::map<int, std::vector<std::function<void(int)>>>";
		int open = type.IndexOf('<');

		// The outermost "<" is matched against the last ">" even though three closing angles run
		// together.
		Assert.Equal(type.Length - 1, _g222._g252(type, open));
		Assert.Equal(open, _g222._g253(type, type.Length - 1));
		// Comparison operators, "<<", "->" and ">>" are never taken as type-argument brackets.
		Assert.Equal(-1, _g222._g252("if (a < b && c > d)", 6));
		Assert.Equal(-1, _g222._g252("cout << x", 5));
		Assert.Equal(-1, _g222._g253("p->x", 2));
		Assert.Equal(-1, _g222._g253("x >> 2", 2));
	}

	[Fact]
	public void ContentsInsideAndDepthFollowTheBrackets()
	{
		string line = "call( a, (b) ) ; s = \"(\";";

		// _g228 returns the trimmed text inside the parentheses that open at index 4, and _g227
		// returns it untrimmed.
		Assert.Equal("a, (b)", _g222._g228(line, 4));
		Assert.Equal(" a, (b) ", _g222._g227(line, 4));
		Assert.True(_g222.Copyright_LorriVik_g241(line, line.IndexOf('b'), _g220.Round));
		Assert.False(_g222.Copyright_LorriVik_g241(line, line.IndexOf(';'), _g220.Round));
		// The last ';' follows a "(" inside a string literal, which does not count, so the
		// position is not inside parentheses.
		Assert.False(_g222.Copyright_LorriVik_g241(line, line.LastIndexOf(';'), _g220.Round));
		// 'b' sits two parentheses deep, and _g229 finds the innermost "(" around it.
		Assert.Equal(2, _g222._g245(line, line.IndexOf('b')));
		Assert.Equal(line.IndexOf("(b"), _g222._g229(line, line.IndexOf('b'), _g220.Round));
		// After "List<" the position counts as inside angle brackets, but after "a < b;" it does
		// not.
		Assert.True(_g222.Copyright_LorriVik_g241("List<void*> x", 5, _g220.Angle));
		Assert.False(_g222.Copyright_LorriVik_g241("a < b; void", 7, _g220.Angle));
	}
}
