using System.Collections.Generic;
using Xunit;

public class MacroParserTests
{
	[Fact]
	public void DefinedMacrosAreExpandedInALine()
	{
		Parser parser = new Parser();
		parser.AddEnum("ZZ_LIMIT", null, "100", false, true, 1, false);
		parser.AddEnum("ZZ_MAX", new List<string> { "a", "b" }, "a>b?a:b", false, true, 2, false);
		Assert.Equal("x = 100 + ZZ_LIMITS;", Parser.Replace("x = ZZ_LIMIT + ZZ_LIMITS;"));
		Assert.Equal("y = p>q?p:q;", Parser.Replace("y = ZZ_MAX(p, q);"));
	}

	[Fact]
	public void KeywordTestsWholeWordsAndLiteralEnds()
	{
		Assert.True(TangibleGenericHelper.InKeyword("company", 4, "any", false));
		Assert.False(TangibleGenericHelper.InKeyword("std::any x", 5, "any", false));
		Assert.True(HandleLiterals.EndsWithStringLiteral("f(\"abc\")".Substring(2, 5)));
		Assert.True(HandleLiterals.EndsWithCharLiteral("'c'"));
		Assert.False(HandleLiterals.EndsWithCharLiteral("x"));
	}
}
