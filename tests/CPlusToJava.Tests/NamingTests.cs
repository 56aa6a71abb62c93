/*
 * Checks identifier renaming. Java keywords and registered package segments get the "_Keyword"
 * tag, renamed types are replaced in later lines, temporary names avoid clashing with declared
 * ones, and the case-conversion option is applied. The renamer's state is static, so each test
 * resets it first. An empty string from a rename call means the name stays as it is.
 */
using System;
using System.IO;
using Xunit;

public class NamingTests
{
	[Fact]
	public void NamesThatAreJavaKeywordsOrPackagesGetTheRenamingTag()
	{
		Copyright_LorriVik_g2266._g138();
		Assert.Equal("native_Keyword", Copyright_LorriVik_g2266._g2308("native", false));
		Assert.Equal("", Copyright_LorriVik_g2266._g2308("count", false));
		// Once the package is registered, each of its segments is treated like a keyword when
		// renaming.
		Copyright_LorriVik_g2266._g2275("graphics.shapes");
		Assert.Equal("shapes_Keyword", Copyright_LorriVik_g2266._g2309("shapes", false, true));
		Assert.True(Copyright_LorriVik_g2266._g2317("transient", out string constant));
		Assert.Equal("transient_Keyword", constant);
		Assert.False(Copyright_LorriVik_g2266._g2317("RED", out string kept));
		Assert.Equal("RED", kept);
	}

	[Fact]
	public void RenamedTypesAreRenamedInLaterLinesOutsideLiterals()
	{
		Copyright_LorriVik_g2266._g138();
		Assert.True(Copyright_LorriVik_g2266._g2307("throws", out string renamed));
		Assert.Equal("throws_Keyword", renamed);
		string line = "throws t = new throws(\"throws\");";
		// The type name is replaced as a word in the code, but not inside the string literal.
		Copyright_LorriVik_g2266._g2324(ref line);
		Assert.Equal("throws_Keyword t = new throws_Keyword(\"throws\");", line);
	}

	[Fact]
	public void TempVariableNameAvoidsDeclaredNames()
	{
		Copyright_LorriVik_g2266._g138();
		Assert.False(Copyright_LorriVik_g2266._g2318("tempVar", out string free));
		Assert.Equal("tempVar", free);
		// Declaring "tempVar" makes the next request for that temporary name return it with
		// "_Renamed" added.
		Copyright_LorriVik_g2266._g2308("tempVar", false);
		Assert.True(Copyright_LorriVik_g2266._g2318("tempVar", out string adjusted));
		Assert.Equal("tempVar_Renamed", adjusted);
	}

	[Fact]
	public void CaseConversionOptionChangesVariablesAndMethodsButNotConstants()
	{
		Copyright_LorriVik_g2266._g138();
		Assert.Equal("", Copyright_LorriVik_g2266._g2308("Count", false));
		// The option is set by its key and an enum value cast to int. It stays in effect for the
		// rest of this test.
		Copyright_LorriVik_g3191.Copyright_LorriVik_g3221("identifier_case_conversion", (int)_g2265.LowerCamelCase);
		Assert.Equal("count", Copyright_LorriVik_g2266._g2308("Count", false));
		// With the second argument true, "Limit" is left unchanged even under lower camel case.
		Assert.Equal("", Copyright_LorriVik_g2266._g2308("Limit", true));
		Assert.Equal("getValue", Copyright_LorriVik_g2266.Copyright_LorriVik_g2311("GetValue", false));
		Assert.Equal("", Copyright_LorriVik_g2266._g2309("MAX_SIZE", false, false));
		Copyright_LorriVik_g3191.Copyright_LorriVik_g3221("identifier_case_conversion", (int)_g2265.UpperCamelCase);
		Assert.Equal("Count", Copyright_LorriVik_g2266._g2309("count", false, true));
		// Under upper camel case, the method-name call gives "" for "getValue", which means no
		// change.
		Assert.Equal("", Copyright_LorriVik_g2266.Copyright_LorriVik_g2311("getValue", false));
	}
}
