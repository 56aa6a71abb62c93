/*
 * Checks the whole-word keyword test at a given position and the tests for a string or char
 * literal at the end of a text.
 */
using Xunit;

public class MacroParserTests
{
	[Fact]
	public void KeywordTestsWholeWordsAndLiteralEnds()
	{
		Assert.True(TangibleGenericHelper.InKeyword("company", 4, "any", false));
		Assert.False(TangibleGenericHelper.InKeyword("std::any x", 5, "any", false));
		// Substring(2, 5) of f("abc") covers indexes 2 to 6, which is exactly "\"abc\"". The text
		// therefore ends with the closing quote.
		Assert.True(HandleLiterals.EndsWithStringLiteral("f(\"abc\")".Substring(2, 5)));
		Assert.True(HandleLiterals.EndsWithCharLiteral("'c'"));
		Assert.False(HandleLiterals.EndsWithCharLiteral("x"));
	}
}
