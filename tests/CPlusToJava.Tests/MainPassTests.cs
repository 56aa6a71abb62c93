/*
 * Checks how global variables are gathered into a separate Globals class. The target builder is
 * swapped for a globals builder per section, and later uses of those globals get the class prefix.
 * Other tests check which method headers count as out-of-class definitions and how an attribute on
 * its own line is moved. The globals collector is static, so each test resets it before and after.
 */
using System.Collections.Generic;
using System.Text;
using Xunit;

[Collection("App run state")]
public class MainPassTests
{
	[Fact]
	public void GlobalsAreCollectedPerSectionAndWrappedInTheGlobalsClass()
	{
		_g740._g138();
		Assert.False(_g740._g755);
		StringBuilder output = new StringBuilder("public class A\r\n{\r\n}");
		StringBuilder target = output;
		// A builder that was not handed out for globals is not recognised as one.
		Assert.False(_g740._g754(target));

		// The ref parameter is replaced with a new builder, so the caller's original output is not
		// written to.
		_g740._g753(ref target);
		Assert.True(_g740._g754(target));
		Assert.NotSame(output, target);
		target.Append("\tpublic static int count = 0;");
		StringBuilder sameSection = output;
		// A second request within the same section returns the same globals builder.
		_g740._g753(ref sameSection);
		Assert.Same(target, sameSection);

		// Starting a new section makes the next request return a fresh builder. This is why two
		// sections are listed below.
		_g740._g749();
		StringBuilder nextSection = output;
		_g740._g753(ref nextSection);
		Assert.NotSame(target, nextSection);
		nextSection.Append("\tpublic static void run()\r\n\t{\r\n\t}");

		Assert.True(_g740._g755);
		List<string> sections = new List<string>(_g740.Copyright_LorriVik_g751);
		Assert.Equal(2, sections.Count);
		// Each section is wrapped in its own final Globals class, with CRLF line breaks.
		Assert.Equal("public final class Globals\r\n{\r\n\tpublic static int count = 0;\r\n}", _g740._g757(sections[0], false));

		// The reset clears both the flag and the membership of builders handed out earlier.
		_g740._g138();
		Assert.False(_g740._g755);
		Assert.False(_g740._g754(target));
	}

	[Fact]
	public void UsesOfGlobalVariablesAreQualifiedWithTheGlobalsClass()
	{
		_g740._g138();
		StringBuilder target = new StringBuilder();
		_g740._g753(ref target);
		target.Append("\tpublic static int count = 0;\r\n\tpublic static String name;\r\n\tpublic static void count2()\r\n\t{\r\n\t}");

		string line = "\t\tcount = count + name.length(); // \"count\"";
		_g740.Copyright_LorriVik_g756(ref line, "");
		// Reads and writes of the global variables both get the "Globals." prefix, including a
		// member call. The word inside the trailing comment is left alone.
		Assert.Equal("\t\tGlobals.count = Globals.count + Globals.name.length(); // \"count\"", line);

		line = "\t\tint count = other.count + s(\"name\");";
		// Passing "count" as a local name blocks the prefix for that name. A member access like
		// "other.count" and the string literal are also left alone.
		_g740.Copyright_LorriVik_g756(ref line, "count");
		Assert.Equal("\t\tint count = other.count + s(\"name\");", line);

		line = "\t\tcount2();";
		_g740.Copyright_LorriVik_g756(ref line, "");
		// The call to the global method count2 stays unqualified.
		Assert.Equal("\t\tcount2();", line);
		_g740._g138();
	}

	[Fact]
	public void MethodHeadersWithAQualifiedNameAreOrphanedImplementations()
	{
		Assert.True(Copyright_LorriVik_g721._g735(_g584.MethodHeader, "ClassTwo::~ClassTwo()"));
		Assert.True(Copyright_LorriVik_g721._g735(_g584.MethodHeader, "OpSample OpSample::operator ==(OpSample other){}"));
		// A std:: return type does not count. What counts is the "Shapes<T>::" qualifier on the
		// method name.
		Assert.True(Copyright_LorriVik_g721._g735(_g584.MethodHeader, "std::vector<int> Shapes<T>::area(int a)"));
		Assert.True(Copyright_LorriVik_g721._g735(_g584.MethodHeaderDeclaration, "int indexers::operator[](int i);"));
		Assert.False(Copyright_LorriVik_g721._g735(_g584.MethodHeader, "std::string name(std::string s)"));
		Assert.False(Copyright_LorriVik_g721._g735(_g584.MethodHeader, "void Method1(int i = 0)"));
		// A qualified field definition is not treated as an orphaned method implementation.
		Assert.False(Copyright_LorriVik_g721._g735(_g584.FieldDeclaration, "int A::count = 0;"));
	}

	[Fact]
	public void AnAttributeOnItsOwnLineMovesToTheNextCodeLine()
	{
		List<string> lines = new List<string> { "	", "", "	int Compute();" };
		string line = "	";
		string attributeText = "[[nodiscard]]";
		_g8._g10(ref line, ref attributeText, lines, 0);
		Assert.Equal("", line);
		Assert.Equal("", attributeText);
		Assert.Equal("	[[nodiscard]] int Compute();", lines[2]);
	}
}
