/*
 * Covers the CodeText helpers that treat a line as C++ code rather than plain text. Searches and
 * replacements match whole words and can skip string and char literals. A split runs at top-level
 * separators only, and there are helpers for nearby non-space characters, literal detection and
 * spacing clean-up.
 */
using Xunit;

public class CodeTextTests
{
	[Fact]
	public void WholeWordSearchSkipsLongerIdentifiersAndLiterals()
	{
		string line = "int countMax = count + \"count\" + 'c' + count;";

		// "countMax" starting at 4 is not a whole-word match, so the first hit is at 15; from 16,
		// the word inside the string and the 'c' literal are skipped, giving 39.
		Assert.Equal(15, _g2940.Copyright_LorriVik_g2991(line, "count", 0, true));
		Assert.Equal(39, _g2940.Copyright_LorriVik_g2991(line, "count", 16, true));
		// Starting the backward search at -1 returns the last whole-word occurrence.
		Assert.Equal(39, _g2940._g2993(line, "count", -1, true));
		Assert.Equal(-1, _g2940.Copyright_LorriVik_g2991(line, "Max", 0, true));
		// With the last argument false, case is ignored and "COUNT" matches at 15.
		Assert.Equal(15, _g2940.Copyright_LorriVik_g2991(line, "COUNT", 0, false));
		// The apostrophe after "//" does not open a char literal, so the search reaches "#include"
		// on the next line.
		Assert.Equal(8, _g2940.Copyright_LorriVik_g2991("// it's\n#include x", "#include", 0, true));
	}

	[Fact]
	public void WholeWordReplaceLeavesIdentifiersAndLiteralsAlone()
	{
		string line = "auto x = autoValue + \"auto\" + 'a'; auto y;";

		// With the fourth argument true the word inside the string literal is kept; with it false
		// that word is replaced as well.
		Assert.Equal("var x = autoValue + \"auto\" + 'a'; var y;", _g2940._g2985(line, "auto", "var", true, true));
		Assert.Equal("var x = autoValue + \"var\" + 'a'; var y;", _g2940._g2985(line, "auto", "var", false, true));
		Assert.Equal("printf(\"a::b\"); std.cout", _g2940._g2983("printf(\"a::b\"); std::cout", "::", ".", true, true));
		// Only the first " + a" is removed.
		Assert.Equal("x = a;", CodeText.ReplaceFirstWord("x = a + a;", " + a", "", false, true));
	}

	[Fact]
	public void TextAtAndBeforePositionMatchesWholeWords()
	{
		Assert.True(_g2940._g2968("    throw x;", 0, "throw", true, true));
		Assert.False(_g2940._g2968("    throwable x;", 0, "throw", true, true));
		// The same text fails when the fourth argument is false, while with both flags false a
		// directive in different case still matches.
		Assert.False(_g2940._g2968("    throw x;", 0, "throw", false, true));
		Assert.True(_g2940._g2968("#ELSEIF X", 0, "#ElseIf", false, false));
		Assert.True(_g2940._g2969("x as  ", 5, "as", true, true));
		Assert.False(_g2940._g2969("alias", 4, "as", false, true));
		Assert.True(_g2940._g2969("label :", 6, ':', true));
	}

	[Fact]
	public void SplitOnlyAtTopLevelSeparators()
	{
		// Commas inside parentheses, angle brackets, square brackets, strings and char literals do
		// not split.
		Assert.Equal(new[] { "f(a, b)", " map<int, pair<a, b>>", " \"x,y\"", " ','", " v[1, 2]" }, _g2940.Copyright_LorriVik_g2986("f(a, b), map<int, pair<a, b>>, \"x,y\", ',', v[1, 2]", ',', false));
		// With the flag set, "<" and ">" are not treated as brackets, so the comma between them
		// splits.
		Assert.Equal(new[] { "a < b", "c > d" }, _g2940.Copyright_LorriVik_g2986("a < b, c > d", ',', true));
	}

	[Fact]
	public void NextAndPreviousNonSpaceCharacters()
	{
		string line = "foo  ( x )  ";

		Assert.Equal('(', _g2940._g3005(line, 3));
		Assert.Equal('o', _g2940._g3007(line, 4));
		// Running past either end of the line gives '\0'.
		Assert.Equal('\0', _g2940._g3005(line, 11));
		Assert.Equal('\0', _g2940._g3007(line, -1));
	}

	[Fact]
	public void InLiteralTestCoversStringAndCharLiteralsWithEscapes()
	{
		string line = "s = \"a \\\" {\" + '{' + x{";

		// The escaped quote does not close the string, so the first '{' is still inside the
		// literal.
		Assert.True(_g2940._g2997(line, line.IndexOf('{')));
		Assert.True(CodeText.IsInStringLiteral(line, line.IndexOf('{')));
		Assert.True(CodeText.IsInCharLiteral(line, line.IndexOf("'{'") + 1));
		Assert.False(_g2940._g2997(line, line.Length - 1));
		Assert.Equal(line.IndexOf(" +"), _g2940.Copyright_LorriVik_g3001(line, 4) + 1);
	}

	[Fact]
	public void LiteralKindsAreRecognised()
	{
		Assert.True(_g2940._g2970(" 'a' "));
		Assert.True(_g2940._g2970("'\\n'"));
		Assert.True(_g2940._g2973("\"abc\""));
		Assert.False(_g2940._g2973("\"a\" + b"));
		// Two adjacent quoted strings count as one string literal, as C++ joins them.
		Assert.True(_g2940._g2974("\"a\" \"b\""));
		Assert.True(_g2940._g2972("L\"wide\""));
		Assert.False(_g2940._g2972("\"plain\""));
	}

	[Fact]
	public void LeadingWhitespaceAndSpacingHelpers()
	{
		string line = "\t  #define   X  \"a  b\"";
		// Runs of spaces collapse to one, but the leading indentation and the spaces inside the
		// string literal are kept.
		_g2940._g2992(ref line);

		Assert.Equal("\t  #define X \"a  b\"", line);
		Assert.Equal("\t  ", _g2940.Copyright_LorriVik_g2961(line));
		// Only characters from "[]," are kept, so "[10][N + 1]" becomes "[][]".
		Assert.Equal("[][]", _g2940._g2977("[10][N + 1]", "[],"));
		Assert.Equal("[][][]", _g2940.Copyright_LorriVik_g3011(3, "[]"));
		Assert.Equal(2, _g2940._g3004(" **p", '*', 0));
		Assert.Equal(2, _g2940._g3002("a[1][2][3]", "]["));
		// The result is true because "12u" contains a character outside the given set.
		Assert.True(_g2940.Copyright_LorriVik_g2976("12u", "0123456789"));
		Assert.False(_g2940.Copyright_LorriVik_g2976("12", "0123456789"));
	}
}
