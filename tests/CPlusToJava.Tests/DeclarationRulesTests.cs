/*
 * Tests the small declaration rewriting helpers one at a time on single lines or strings: STL type
 * mapping, removal of pointers and references, literal conditions, brace initializers, brace
 * counting, template and typedef text clean-up, and block and nested-class detection. The last
 * test checks aggregate initialisation end to end.
 */
using System.Collections.Generic;
using Xunit;

[Collection("App run state")]
public class DeclarationRulesTests
{
	[Fact]
	public void StlContainerNamesMapToJavaCollections()
	{
		// Only container names are rewritten, including the unqualified "map<". The std::string
		// inside the arguments is left for later passes, and a variable named list is not treated
		// as a type.
		string line = "std::vector<int> v; map<std::string, int> m; int list = 0;";
		StlTypes.ConvertTypes(ref line);
		Assert.Equal("java.util.ArrayList<int> v; java.util.TreeMap<std::string, int> m; int list = 0;", line);
		Assert.True(StlTypes.IsStlType("std::unordered_map"));
		Assert.False(StlTypes.IsStlType("Widget"));
		Assert.Equal("HashMap", StlTypes.GetTargetName("unordered_map"));
		Assert.Equal("std::vector", StlTypes.GetSourceName("ArrayList"));
		// A name with no STL counterpart gives an empty string rather than null.
		Assert.Equal("", StlTypes.GetSourceName("Widget"));
		Assert.Equal("ListIterator", StlTypes.GetIteratorName(_g2892.STLVector));
		// A single type argument is accepted, while a list with a top-level comma and a nested
		// template is rejected.
		Assert.True(_g2893._g2914("<int>"));
		Assert.False(_g2893._g2914("<int, std::pair<int, int>>"));
	}

	[Fact]
	public void PointerAndReferenceDeclarationsLoseTheirIndirection()
	{
		string pointer = "Widget * w = &other;";
		// Both the pointer star and the address-of operator on the initializer are removed,
		// because Java references need neither.
		_g857._g865(ref pointer, "w", "Widget", false, false, false, "", new List<string>(), 0, false);
		Assert.Equal("Widget w = other;", pointer);

		string nullPointer = "Widget* w = nullptr;";
		_g857._g865(ref nullPointer, "w", "Widget", false, false, false, "", new List<string>(), 0, false);
		Assert.Equal("Widget w = null;", nullPointer);

		string reference = "int& r = *p;";
		_g857._g868(ref reference, "r", "int", "*p");
		Assert.Equal("int r = p;", reference);

		string access = "(*this).x = p->y + this->z;";
		_g857._g860(ref access, "this");
		_g857._g864(ref access);
		Assert.Equal("this.x = p.y + this.z;", access);

		Dictionary<string, List<int>> exempt = new Dictionary<string, List<int>>();
		string call = "swap(&a, b);";
		// The address-of on the first argument is removed, and argument index 0 is recorded under
		// "swap" in the dictionary passed in.
		_g857._g859(ref call, exempt);
		Assert.Equal("swap(a, b);", call);
		Assert.Equal(new List<int> { 0 }, exempt["swap"]);
	}

	[Fact]
	public void LiteralConditionsBecomeBooleansAndBraceInitializersBecomeCreations()
	{
		string zero = "0";
		// Returns true only when a literal was replaced; a plain name such as count is left alone
		// and returns false.
		Assert.True(_g40._g42(ref zero, false));
		Assert.Equal("false", zero);
		string notZero = "!0";
		Assert.True(_g40._g42(ref notZero, true));
		Assert.Equal("!false", notZero);
		string name = "count";
		Assert.False(_g40._g42(ref name, false));

		string array = "= {1, 2, 3}";
		// With an array suffix the brace list stays a Java array initializer. Without one, the
		// list for a class type becomes a constructor call.
		_g40._g43(ref array, 0, "int", "", "[]");
		Assert.Equal("= {1, 2, 3}", array);
		string aggregate = "= {1, 2}";
		_g40._g43(ref aggregate, 0, "Point", "", "");
		Assert.Equal("= new Point(1, 2)", aggregate);
	}

	[Fact]
	public void BraceCountersFollowNestedBlocks()
	{
		BraceCounter counter = new BraceCounter();
		counter.Start();
		counter.Open();
		// Start opens a nested counting scope: inside it, one Open and one Close bring Depth back
		// to 0. Stop then restores the outer depth of 1, left by the first Open.
		counter.Start();
		counter.Open();
		counter.Close();
		Assert.Equal(0, counter.Depth);
		counter.Stop();
		Assert.Equal(1, counter.Depth);
		counter.Close();
		Assert.Equal(0, counter.Depth);

		BraceCounter lines = new BraceCounter();
		// CountBraces returns whether the line holds a brace at all, and the out value says
		// whether that brace closes a block.
		Assert.True(lines.CountBraces("void f() {", out bool closed) && !closed);
		Assert.False(lines.CountBraces("x++;", out closed));
		Assert.True(lines.CountBraces("}", out closed) && closed);
	}

	[Fact]
	public void TemplateParametersAndTypedefTextAreNormalized()
	{
		Assert.Equal("<T, U>", _g2194._g2195(new List<string> { "T", "U" }));
		Assert.Equal("", _g2194._g2195(null));
		string line = "List<List<int> > items;";
		_g2194.Copyright_LorriVik_g2206(ref line);
		Assert.Equal("List<List<int>> items;", line);

		string normalized = "  std :: string  name ;";
		// Spaces around "::" and runs of spaces are collapsed, but the leading indentation and the
		// space before ";" stay.
		LineNormalizer.Normalize(ref normalized, true);
		Assert.Equal("  std::string name ;", normalized);

		string matrix = "typedef int Matrix[3][3];";
		// Only a typedef with nested array dimensions is handled; a one-dimensional typedef
		// returns false.
		Assert.True(TypedefUtilities.HandleMultilineWithNestedArrayTypedef(ref matrix));
		string row = "typedef int Row[3];";
		Assert.False(TypedefUtilities.HandleMultilineWithNestedArrayTypedef(ref row));
		Assert.Equal("typedef int Matrix[3][3];", TextUtilities.LineText("  typedef   int Matrix[3][3];"));
	}

	[Fact]
	public void BlockStartsAndNestedClassModifiers()
	{
		List<string> lines = new List<string> { "namespace A", "", "{", "}" };
		// The blank line between the namespace header and its brace still lets the header count as
		// a block start.
		Assert.True(Blocks.IsBlockStart(lines[0], lines, 0));
		Assert.False(Blocks.IsBlockStart("class B;", lines, 0));

		string header = "\tclass Inner";
		ClassModifiers.AddNestedClassModifiers(ref header, "private", true, false);
		Assert.Equal("\tprivate static class Inner", header);
	}

	[Fact]
	public void AnAggregateWithAnArrayMemberIsConstructedWithAJavaArrayAndAShortListConverts()
	{
		// With four values the first three fill the int[3] member and the fourth goes to b. With
		// two values only the array argument is built.
		string java = PipelineTests.ToJava("struct S\r{\r\tint a[3];\r\tint b;\r};\rvoid f()\r{\r\tS s = {1, 2, 3, 4};\r\tS t = {1, 2};\r}\r");
		Assert.Contains("\t\tS s = new S(new int[] { 1, 2, 3 }, 4);\n", java);
		Assert.Contains("\t\tS t = new S(new int[] { 1, 2 });\n", java);
	}
}
