/*
 * Checks keyword handling for both languages. One set of calls answers for Java reserved words,
 * which get renamed with a "_Keyword" suffix. Another answers for C++ keywords, and a few fixed
 * names and constants are checked as well. The last test shows that a body written on one line is
 * split into one statement or brace per CRLF-separated line.
 */
using Xunit;

public class KeywordTests
{
	[Fact]
	public void JavaReservedWordsAreRenamedAndOthersKept()
	{
		// The out value carries the new name when the word is reserved.
		Assert.True(JavaKeywords.IsReservedWord("synchronized", out string renamed));
		Assert.Equal("synchronized_Keyword", renamed);
		Assert.True(JavaKeywords.Check("package", out string renamedClass));
		Assert.Equal("package_Keyword", renamedClass);
		// For a word that is not reserved, the out value is the word itself, so callers can always
		// use it.
		Assert.False(JavaKeywords.IsReservedWord("count", out string kept));
		Assert.Equal("count", kept);
	}

	[Fact]
	public void KeywordsAreJavaForTheTargetAndCPlusForTheSource()
	{
		// "instanceof" is only a Java keyword and "nullptr" only a C++ one, so each lookup accepts
		// exactly one of the two.
		Assert.True(Copyright_LorriVik_g2436._g2465("instanceof"));
		Assert.False(Copyright_LorriVik_g2436._g2465("nullptr"));
		Assert.True(Copyright_LorriVik_g2436.Copyright_LorriVik_g2466("nullptr"));
		Assert.False(Copyright_LorriVik_g2436.Copyright_LorriVik_g2466("instanceof"));
		Assert.Contains("synchronized", Copyright_LorriVik_g2436._g2463);
		Assert.True(Copyright_LorriVik_g2436.Copyright_LorriVik_g2461("new"));
		Assert.False(Copyright_LorriVik_g2436.Copyright_LorriVik_g2461("return"));
		Assert.Equal("null", Copyright_LorriVik_g2436._g2478);
		Assert.Equal("super", Copyright_LorriVik_g2436._g2475);
	}

	[Fact]
	public void OneLineBodyIsSplitIntoStatements()
	{
		string body = "int a[] = {1, 2}; for (int i = 0; i < 2; i++) { f(\"x;{\"); } return a[0];";
		// The semicolons inside the string literal and inside the for header do not split the
		// line. The braces of the array initializer stay on their line, while the loop braces get
		// lines of their own.
		Copyright_LorriVik_g2436.Copyright_LorriVik_g2471(ref body);
		Assert.Equal("int a[] = {1, 2};\r\nfor (int i = 0; i < 2; i++)\r\n{\r\nf(\"x;{\");\r\n}\r\nreturn a[0];", body);
	}
}
