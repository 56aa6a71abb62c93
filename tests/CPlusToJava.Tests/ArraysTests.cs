using Xunit;

public class ArraysTests
{
	private static string Convert(string line, string name, string typeName, string arrayDimensions)
	{
		int start = line.IndexOf(" " + name) + 1;
		int end = start + name.Length;
		new Declarations(typeName, "", arrayDimensions, false).ConvertUsage(ref line, ref start, ref end);
		Assert.Equal(name, line.Substring(start, end - start));
		return line;
	}

	[Fact]
	public void ArrayDeclarationsBecomeJavaArrays()
	{
		Assert.Equal("\tint[][] x2 = new int[2][3];", Convert("\tint x2[2][3];", "x2", "int", "[2][3]"));
		Assert.Equal("\tprivate int[] x1 = new int[2];", Convert("\tprivate int x1[2];", "x1", "int", "[2]"));
		Assert.Equal("\t\tint[] z1 = {1,2};", Convert("\t\tint z1[] = {1,2};", "z1", "int", "[]"));
		Assert.Equal("\t\tint[][] w3 = {{1,2,3}, {4,5,6}};", Convert("\t\tint w3[][3] = {{1,2,3}, {4,5,6}};", "w3", "int", "[][3]"));
		Assert.Equal("x = y1[0];", Convert("x = y1[0];", "y1", "int", "[3]"));
	}

	[Fact]
	public void CharArraysInitialisedFromTextBecomeStrings()
	{
		Assert.Equal("\t\tfinal String c3 = \"sample string\";", Convert("\t\tchar c3[] = \"sample string\";", "c3", "char", "[]"));
		Assert.Equal("\t\tfinal String c4 = \"sample string\";", Convert("\t\tchar c4[14] = \"sample string\";", "c4", "char", "[14]"));
		Assert.Equal("\t\tfinal String c2 = \"sample\";", Convert("\t\tchar c2[7] = {'s', 'a', 'm', 'p', 'l', 'e', '\\0'};", "c2", "char", "[7]"));
	}

	[Fact]
	public void ObjectDeclarationsAreConstructed()
	{
		Assert.Equal("\t\tOpSample o = new OpSample();", Convert("\t\tOpSample o;", "o", "OpSample", ""));
		Assert.Equal("\t\tx = o;", Convert("\t\tx = o;", "o", "OpSample", ""));
	}

	[Fact]
	public void ContainerInitialiserListsBecomeConstructions()
	{
		string line = "\t\tstd::vector<int> v1 = { 1, 2, 3 };";
		int start = line.IndexOf("v1");
		int end = start + 2;
		new Declarations("std::vector", "<int>", "", false).ConvertUsage(ref line, ref start, ref end);
		Assert.Equal("\t\tstd::vector<int> v1 = new std::vector<int>(Arrays.asList(1, 2, 3));", line);

		line = "\t\tunordered_map<string, string> m = { {\"a\", \"b\"} };";
		start = line.IndexOf(" m ") + 1;
		end = start + 1;
		new Declarations("unordered_map", "<string, string>", "", false).ConvertUsage(ref line, ref start, ref end);
		Assert.Equal("\t\tunordered_map<string, string> m = new unordered_map<string, string>(Map.ofEntries(Map.entry(\"a\", \"b\")));", line);
	}

	[Fact]
	public void ArrayInstanceTakesEveryDimension()
	{
		string declarator = "x2[2][3]";
		Function.RemoveArrayInstance(ref declarator, out string sized, out string empty);
		Assert.Equal("x2", declarator);
		Assert.Equal("[2][3]", sized);
		Assert.Equal("[][]", empty);
	}

	[Fact]
	public void ClassWithoutAccessLabelIsNotAStatementFragment()
	{
		Assert.False(DeclarationAnalysis.IsStatementFragment("class Arrays\r\n{\r\n\tint x1[2];\r\n\tvoid LocalArrays(int p1[])\r\n\t{\r\n\t}\r\n};"));
		Assert.True(DeclarationAnalysis.IsStatementFragment("int x = 1;\r\nx++;"));
	}
}
