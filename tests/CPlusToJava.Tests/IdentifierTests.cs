/*
 * Checks the identifier readers and validators. The start readers skip leading spaces and stop at
 * the first character that cannot belong to a name. The end readers scan backwards, and -1 means
 * the end of the string. The tests also cover which forms count as plain names and which count as
 * qualified names.
 */
using Xunit;

public class IdentifierTests
{
	[Fact]
	public void IdentifierStartingAtSkipsLeadingSpaceAndStopsAtNonIdentifierChar()
	{
		// Index 5 in "const  x = 1;" is the second space. The reader skips to the 'x' at index 7
		// and stops at the following space.
		Assert.Equal("x", _g2253._g2262("const  x = 1;", 5));
		Assert.Equal("MAX", _g2253._g2262("defined MAX", 7));
		// A '(' at the start position gives an empty string, not an exception.
		Assert.Equal("", _g2253._g2262("(a)", 0));
		// The qualified reader keeps the "::" separators and stops at '<', so template arguments
		// are not part of the result.
		Assert.Equal("std::vector", _g2253._g2263("std::vector<int> v;", 0));
		Assert.Equal("java.util.List", _g2253._g2263(" java.util.List x", 0));
	}

	[Fact]
	public void IdentifierEndingAtSkipsTrailingSpaceAndMinusOneMeansEnd()
	{
		// Index 8 in "int func (int a)" is the space before '('. The reader skips back over it and
		// returns the word that ends at index 7.
		Assert.Equal("func", _g2253._g2259("int func (int a)", 8));
		Assert.Equal("Count", _g2253._g2259("int Count", -1));
		Assert.Equal("alias", _g2253._g2260("using alias = a::b;", 11));
		Assert.Equal("a::b", _g2253._g2260("using alias = a::b", -1));
		// The qualified end reader also returns a run of digits, so callers cannot treat its
		// result as a proof of a name.
		Assert.Equal("123", _g2253._g2260("x + 123", -1));
	}

	[Fact]
	public void IdentifierTestsAcceptOnlyNamesAndQualifiedNamesWhereAsked()
	{
		// This check accepts only single plain names. A leading digit or any dot makes it return
		// false.
		Assert.True(_g2253._g2258("_value1"));
		Assert.False(_g2253._g2258("1value"));
		Assert.False(_g2253._g2258("a.b"));
		Assert.True(Identifiers.IsValidName("std.core"));
		Assert.True(IdentifierHelper.IsQualifiedIdentifier("a::b.c"));
		Assert.Equal("unsigned_int", _g2253._g2264("unsigned int"));
		// In "java.util. List", index 11 is the 'L'. The qualifier is found across the dot and the
		// space, and the out value 8 is the last letter of "util", not the dot at 9.
		Assert.True(IdentifierHelperMethods.IsPrecededByQualifier("java.util. List", 11, out int qualifierEnd));
		Assert.Equal(8, qualifierEnd);
	}
}
