/*
 * Checks that C++ array, char-array, object and STL container declarations come out as the
 * expected Java lines. It also checks two helpers used on declarations. One splits the array
 * dimensions off a declarator, and the other tells a class body from a loose run of statements.
 */
using Xunit;

/// <summary>
/// xUnit runs test classes that share a named collection one after another, never in parallel with
/// each other.
/// </summary>
[Collection("App run state")]
public class ArraysTests
{
	[Fact]
	public void ArrayCharArrayObjectAndContainerDeclarationsBecomeJava()
	{
		// The C++ source uses bare carriage returns as line breaks, while each expected Java line
		// below ends in '\n' and is indented with tabs.
		string java = PipelineTests.ToJava("#include <vector>\r#include <set>\r#include <unordered_map>\r#include <string>\rclass OpSample\r{\rpublic:\r\tint v;\r};\rclass Arrays\r{\r\tint x1[2];\r\tvoid LocalArrays()\r\t{\r\t\tint x2[2][3];\r\t\tint z1[] = {1,2};\r\t\tchar c3[] = \"sample string\";\r\t\tchar c4[14] = \"sample string\";\r\t\tchar c2[7] = {'s', 'a', 'm', 'p', 'l', 'e', '\\0'};\r\t\tOpSample o;\r\t\tstd::vector<int> v1 = { 1, 2, 3 };\r\t\tstd::unordered_map<std::string, std::string> m = { {\"a\", \"b\"} };\r\t\tstd::vector<int> v2;\r\t\tstd::set<int> s = {5};\r\t}\r};");
		Assert.Contains("\tprivate int[] x1 = new int[2];\n", java);
		Assert.Contains("\t\tint[][] x2 = new int[2][3];\n\t\tint[] z1 = {1, 2};\n", java);
		// Both a char array given a string and a braced char list ending in the '\0' terminator
		// become one final String; the terminator is dropped, so c2 gives "sample".
		Assert.Contains("\t\tfinal String c3 = \"sample string\";\n\t\tfinal String c4 = \"sample string\";\n\t\tfinal String c2 = \"sample\";\n", java);
		Assert.Contains("\t\tOpSample o = new OpSample();\n", java);
		Assert.Contains("\t\tArrayList<Integer> v1 = new ArrayList<Integer>(Arrays.asList(1, 2, 3));\n", java);
		Assert.Contains("\t\tHashMap<String, String> m = new HashMap<String, String>(Map.ofEntries(Map.entry(\"a\", \"b\")));\n", java);
		Assert.Contains("\t\tArrayList<Integer> v2 = new ArrayList<Integer>();\n\t\tTreeSet<Integer> s = new TreeSet<Integer>(Arrays.asList(5));\n", java);
	}

	[Fact]
	public void ArrayInstanceTakesEveryDimension()
	{
		string declarator = "x2[2][3]";
		// For "x2[2][3]" the declarator is cut back to "x2", sized keeps every dimension as
		// "[2][3]", and empty gets one "[]" per dimension.
		Function.RemoveArrayInstance(ref declarator, out string sized, out string empty);
		Assert.Equal("x2", declarator);
		Assert.Equal("[2][3]", sized);
		Assert.Equal("[][]", empty);
	}

	[Fact]
	public void ClassWithoutAccessLabelIsNotAStatementFragment()
	{
		// A class definition with no access label is not counted as a fragment, while two bare
		// statements are.
		Assert.False(DeclarationAnalysis.IsStatementFragment("class Arrays\r\n{\r\n\tint x1[2];\r\n\tvoid LocalArrays(int p1[])\r\n\t{\r\n\t}\r\n};"));
		Assert.True(DeclarationAnalysis.IsStatementFragment("int x = 1;\r\nx++;"));
	}
}
