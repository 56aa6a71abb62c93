/*
 * Pins down the low-level string helpers the converter uses on C++ text. These cover
 * position-based replacement and ordinal or case-ignoring prefix and suffix tests, and searches
 * for whole words or calls that skip literals and comments. The file also covers whole-word
 * replacement and splitting at top-level separators only.
 */
using Xunit;

public class BasicStringTests
{
	[Fact]
	public void ReplaceRangeAndSetCharRewriteOnlyTheGivenPositions()
	{
		// The two numbers are a start and a length: in "a->b->c" the two characters at index 1
		// become '.', and in "f(void)" the four characters of "void" become "int x".
		Assert.Equal("a.b->c", Copyright_LorriVik_g2916._g2918("a->b->c", 1, 2, '.'));
		Assert.Equal("f(int x)", Copyright_LorriVik_g2916._g2918("f(void)", 2, 4, "int x"));
		// _g2919 overwrites the single character at an index, so index 0 and index 5 turn the
		// brackets into braces.
		Assert.Equal("{1, 2}", Copyright_LorriVik_g2916._g2919(Copyright_LorriVik_g2916._g2919("[1, 2]", 0, '{'), 5, '}'));
		Assert.Equal("it's", Copyright_LorriVik_g2916._g2919("it\u2019s", 2, "'"));
		// Removes three characters at index 8 ("int") and inserts "Foo" in their place.
		Assert.Equal("typedef Foo Bar;", "typedef int Bar;".Remove(8, 3, "Foo"));
	}

	[Fact]
	public void StartAndEndTestsAreOrdinalUnlessIgnoringCase()
	{
		Assert.True(Copyright_LorriVik_g2916.Copyright_LorriVik_g2921("#define X", "#define"));
		// The plain prefix test is ordinal, so "#Define" does not match "#define".
		Assert.False(Copyright_LorriVik_g2916.Copyright_LorriVik_g2921("#Define X", "#define"));
		Assert.True(Copyright_LorriVik_g2916._g2925("10ull", "ULL"));
		// _g2925 ignores case when testing the end and _g2924 does not, so only the first matches
		// "ull" against "ULL".
		Assert.False(Copyright_LorriVik_g2916._g2924("10ull", "ULL"));
		Assert.True(Copyright_LorriVik_g2916._g2923("a[]", ']'));
		Assert.False(Copyright_LorriVik_g2916._g2920("", '{'));
		// _g2917 strips every whitespace character, including the trailing CRLF.
		Assert.Equal("x=(int)y;", Copyright_LorriVik_g2916._g2917(" x = (int) y;\r\n"));
		// _g2929 searches backwards from the given index: "::" sits at 1 and 4, so a search from 6
		// finds 4 and a search from 3 finds 1.
		Assert.Equal(4, Copyright_LorriVik_g2916._g2929("a::b::c", "::", 6));
		Assert.Equal(1, Copyright_LorriVik_g2916._g2929("a::b::c", "::", 3));
	}

	[Fact]
	public void WholeWordSearchSkipsLongerWordsAndLiterals()
	{
		string code = "company x = any(\"any\"); // any";
		Assert.Equal(1, code.IndexOf_ORIG("ompany", 0, true));
		// The "any" inside "company" is skipped because it is part of a longer word, which leaves
		// the call at 12.
		Assert.Equal(12, code.IndexOfWholeWord("any", 0));
		// From 13 on, "any" appears only inside a string literal and after "//", so nothing is
		// found.
		Assert.Equal(-1, code.GetIndexOfWordInsideCode("any", 13));
		Assert.Equal(12, code.GetIndexOfCallInsideCode("any(", 0, true));
		Assert.Equal(10, code.IndexOfToken('=', 0));
	}

	[Fact]
	public void WholeWordReplaceLeavesLongerWordsAndOptionallyLiteralsAlone()
	{
		string code = "std::any a = anyValue; s = \"std::any\";";
		// Only the standalone "std::any" changes; "anyValue" and the quoted text stay as they are.
		Assert.Equal("Object a = anyValue; s = \"std::any\";", code.Replace_ORIG("std::any", "Object", true, true));
		Assert.Equal("Object a = anyValue; s = \"std::any\";", code.ReplaceWholeWordInsideCode("std::any", "Object", true, true));
		// With these flags the capital "A" is matched against "a", so it is replaced.
		Assert.Equal("a b", "A b".ReplaceWholeWord("a", "a", true, false));
		Assert.Equal("#if false", StringHelper.ReplaceAllOccurrences("#if 0", "#if 0", "#if false"));
	}

	[Fact]
	public void TopLevelSplitKeepsNestedSeparators()
	{
		// The string is split only at top-level commas, and each piece keeps its leading space.
		Assert.Equal(new[] { "map<int, char>", " f(a, b)", " \"x,y\"" }, "map<int, char>, f(a, b), \"x,y\"".Split_ORIG(',', false));
		// The ")" at 8 closes the call opened at 1, skipping over the nested "(b)".
		Assert.Equal(8, "f(a, (b)) + 1".GetClosingParenIndex(1));
	}
}
