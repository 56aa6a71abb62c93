/*
 * Checks single-line rewrites done during the main pass. These cover alternative operator tokens,
 * digit separators, line continuations, stream output, base-qualified calls, generic methods in
 * nested classes, keyword renaming, qualifier insertion and declaration parsing. Several helpers
 * keep static state, so the class sits in a shared xUnit collection whose tests do not run in
 * parallel with each other.
 */
using System.Collections.Generic;
using System.Text;
using Xunit;

[Collection("App run state")]
public class MainPassLineTests
{
	[Fact]
	public void AlternativeOperatorTokensBecomeSymbols()
	{
		string line = "if (a and not b or c not_eq d) x and_eq 1;";
		_g579.Copyright_LorriVik_g581(ref line);
		// Each word token becomes its symbol: "and" becomes "&&", "not" becomes "!", "or" becomes
		// "||", "not_eq" becomes "!=" and "and_eq" becomes "&=".
		Assert.Equal("if (a && ! b || c != d) x &= 1;", line);
		line = "s = \"and or\";";
		_g579.Copyright_LorriVik_g581(ref line);
		// Text inside a string literal is never rewritten.
		Assert.Equal("s = \"and or\";", line);
	}

	[Fact]
	public void DigitSeparatorsBecomeUnderscoresAndContinuationLinesJoin()
	{
		string line = "int n = 1'000'000; char c = 'a';";
		_g2537.Copyright_LorriVik_g2546(ref line);
		// Only the quotes between digits change. The char literal 'a' is left alone.
		Assert.Equal("int n = 1_000_000; char c = 'a';", line);
		List<string> lines = new List<string> { "int x = 1 + \\", "\t2;", "next" };
		string first = lines[0];
		// The continued line is joined with a single space in place of the backslash and the
		// leading tab.
		_g2537._g2547(ref first, lines, 0);
		Assert.Equal("int x = 1 + 2;", first);
		// The consumed line becomes the text "ignore" instead of being removed, so the list keeps
		// its length and later indexes stay valid.
		Assert.Equal("ignore", lines[1]);
		Assert.Equal("next", lines[2]);
	}

	[Fact]
	public void ConsoleOutputBecomesPrintCalls()
	{
		// The output converter carries manipulator state from one call to the next. It is reset
		// here and again at the end so other tests do not see a leftover precision.
		Copyright_LorriVik_g561._g573();
		List<string> lines = new List<string> { "\tstd::cout << \"Sum: \" << total << std::endl;" };
		string line = lines[0];
		Copyright_LorriVik_g561._g574(ref line, new StringBuilder(), lines, 0, false, out bool consumed);
		Assert.False(consumed);
		// Each "<<" operand is joined with "+", and a trailing endl selects println.
		Assert.Equal("\tSystem.out.println(\"Sum: \" + total);", line);

		line = "std::cerr << value;";
		lines = new List<string> { line };
		Copyright_LorriVik_g561._g574(ref line, new StringBuilder(), lines, 0, false, out consumed);
		// Without endl the call is print, and a lone non-literal operand is wrapped in
		// String.valueOf.
		Assert.Equal("System.err.print(String.valueOf(value));", line);

		line = "cout << std::fixed << std::setprecision(2);";
		lines = new List<string> { line };
		Copyright_LorriVik_g561._g574(ref line, new StringBuilder(), lines, 0, false, out consumed);
		// A line holding only fixed and setprecision produces no output, so it is reported as
		// consumed. Its precision is kept for the next line.
		Assert.True(consumed);
		line = "cout << price << endl;";
		lines = new List<string> { line };
		Copyright_LorriVik_g561._g574(ref line, new StringBuilder(), lines, 0, false, out consumed);
		// The precision of 2 from the earlier line becomes the "%.2f" format here.
		Assert.Equal("System.out.println(String.format(\"%.2f\", price));", line);
		line = "cout << endl;";
		lines = new List<string> { line };
		Copyright_LorriVik_g561._g574(ref line, new StringBuilder(), lines, 0, false, out consumed);
		Assert.Equal("System.out.println();", line);
		Copyright_LorriVik_g561._g573();
	}

	[Fact]
	public void BaseQualifiedCallsBecomeSuperCalls()
	{
		Copyright_LorriVik_g3381._g3393("Derived", "");
		// The base is registered as "Base<int>", and still matches "Base::" in the code without
		// its template arguments.
		Copyright_LorriVik_g3381._g3394(new List<string> { "Base<int>" });
		string line = "\tBase::draw(x);";
		Copyright_LorriVik_g3381._g3389(ref line, false);
		Assert.Equal("\tsuper.draw(x);", line);
		line = "void Base::draw(int x)";
		Copyright_LorriVik_g3381._g3389(ref line, false);
		// A qualified definition header is left unchanged. Only calls inside a body become super
		// calls.
		Assert.Equal("void Base::draw(int x)", line);
	}

	[Fact]
	public void NestedClassMethodsUsingOuterTypeParametersBecomeGeneric()
	{
		// The outer class's template text includes a default, "= int". Only the parameter names T
		// and U are carried into the nested method.
		Copyright_LorriVik_g3381._g3393("Outer", "<typename T, class U = int>");
		Copyright_LorriVik_g3381._g3393("Node", "");
		string methodName = "get";
		string line = "\tpublic final T get(U key)";
		Copyright_LorriVik_g3381.Copyright_LorriVik_g3396(ref line, ref methodName, 0);
		// The method uses both T and U, so "<T, U>" goes in after "final".
		Assert.Equal("\tpublic final <T, U> T get(U key)", line);
		methodName = "size";
		line = "\tpublic int size()";
		Copyright_LorriVik_g3381.Copyright_LorriVik_g3396(ref line, ref methodName, 0);
		// A method that uses no outer type parameter stays unchanged.
		Assert.Equal("\tpublic int size()", line);
	}

	[Fact]
	public void JavaOnlyKeywordsUsedAsNamesAreRenamed()
	{
		_g439._g445();
		string line = "int @native = @package + 1;";
		// The '@' prefix is dropped, and the renaming tag is added as a suffix or a prefix
		// depending on the option. That is why both outcomes are asserted.
		_g439._g447(ref line, false, "", "");
		string tag = Options.KeywordRenaming.KeywordRenamingTag;
		if (Options.KeywordRenaming.UseSuffixForKeywordRenaming)
		{
			Assert.Equal("int native" + tag + " = package" + tag + " + 1;", line);
		}
		else
		{
			Assert.Equal("int " + tag + "native = " + tag + "package + 1;", line);
		}
	}

	[Fact]
	public void TargetClassReplacesQualifierOrIsInserted()
	{
		_g4017 target = new _g4017("Helper", false, false, _g583.ClassicUserDefinedType, false, "util", ".");
		string code = "x = Old::compute(1);";
		int lineIndex = 0;
		int start = 4;
		// With a length of 20, end is index 18, the ')' of the call.
		int end = code.Length - 2;
		_g4017.Copyright_LorriVik_g4071(target, ref code, true, null, ref lineIndex, ref start, ref end, false);
		// The "Old::" qualifier is replaced by the package-qualified class name. The end index is
		// moved by the length change so that it still points at ')'.
		Assert.Equal("x = util.Helper.compute(1);", code);
		Assert.Equal(')', code[end]);

		code = "x = compute(1);";
		start = 4;
		end = code.Length - 2;
		// With the last argument true, the code is left unchanged.
		_g4017.Copyright_LorriVik_g4071(target, ref code, false, null, ref lineIndex, ref start, ref end, true);
		Assert.Equal("x = compute(1);", code);
		_g4017.Copyright_LorriVik_g4071(target, ref code, false, null, ref lineIndex, ref start, ref end, false);
		// With the third argument false, only "Helper." is inserted, without the package.
		Assert.Equal("x = Helper.compute(1);", code);
	}

	[Fact]
	public void DeclarationTypesAreClassified()
	{
		// Array dimensions are split off the name and returned as written, here "[3][4]".
		Assert.True(TypeName.TryParseDeclaration("int values[3][4]", out string type, out string name, out string dims, false, false));
		Assert.Equal("int", type);
		Assert.Equal("values", name);
		Assert.Equal("[3][4]", dims);
		// A pointer declaration is rejected.
		Assert.False(TypeName.TryParseDeclaration("int* p", out type, out name, out dims, false, false));
		Assert.Equal(_g270.String, TypeName.GetCSharpType("const std::string s"));
		Assert.Equal(_g270.Int, TypeName.GetCSharpType("int count"));
		Assert.Equal(_g270.UserDefined, TypeName.GetCSharpType("Widget w"));
		string javaType = "unsigned long long";
		// The Java type has no unsigned form, so "unsigned long long" maps to plain long.
		TypeConversion.ConvertIfLockFunc(ref javaType);
		Assert.Equal("long", javaType);
		Assert.True(TypeMap.ExpectingNonConvertedType("bool"));
		Assert.False(TypeMap.ExpectingNonConvertedType("Widget"));
		Assert.True(Roslyn.Utility.DisallowsArraysAsConstructorParams("std::vector<int> v"));
		Assert.True(Roslyn.Utility.IsArray("int[]"));
	}
}
