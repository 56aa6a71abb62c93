/*
 * Tests of macro expansion, directive handling and line-level rewriting, some through whole
 * conversions with PipelineTests.ToJava and some by calling the macro table and directive helpers
 * directly on one line. Whole-conversion inputs use \r as the line separator and are compared
 * against \n output, which relies on the line-ending normalization in ToJava. Direct cases fill a
 * Defines table and then expand a line by reference, passing a new set on each call. TypedefTests,
 * at the end, checks how typedef lines are recognized and how anonymous typedef structs are
 * rewritten.
 */
using System.Collections.Generic;
using Xunit;

public class PreprocessorTests
{
	[Fact]
	public void MacrosAreReplacedInLineAndDirectivesCommentedOutInAWholeConversion()
	{
		// A backslash before \r continues a line, both inside a macro body and inside a plain
		// statement.
		string java = PipelineTests.ToJava("#define XX YY\r#define MAX_TEST(y, z) y>z?y:z\r#define CONCAT(x,y) x##y\r#define STRINGIZE(s) #s\r#define CHARIZE(a) #@a\r#define VARIADIC(a, ...) SomeFunction(a, __VA_ARGS__)\r#define LONGSUM(a, b) \\\r\ta + b\rvoid Defines()\r{\r\tXX;\r\tint i = MAX_TEST(2, 3);\r\ty = CONCAT(A, B);\r\ty = STRINGIZE(test);\r\tx = CHARIZE(c);\r\tVARIADIC(x, y, z);\r\tint j = 1 + \\\r\t\t2;\r\tint k = LONGSUM(1, 2);\r#if XX\r\ta();\r#elif FOO\r\tb();\r#endif\r}");
		// In a whole conversion, token pasting is expected to join A and B into AB, whereas the
		// direct expansion in FunctionLikeMacrosAreReplacedInLine leaves ## in place.
		Assert.Contains("// C++ TO JAVA CONVERTER NOTE: The following #define macro was replaced in-line:\n// ORIGINAL LINE: #define CONCAT(x,y) x##y\n", java);
		Assert.Contains("\tYY;\n\tint i = 2>3?2:3;\n\ty = AB;\n\ty = \"test\";\n\tx = 'c';\n\tSomeFunction(x, y, z);\n\tint j = 1 + 2;\n\tint k = 1 + 2;\n", java);
		// Conditional directives stay in the output as comments under one note, and the code
		// between them is kept.
		Assert.Contains("// C++ TO JAVA CONVERTER TASK: There is no preprocessor in Java:\n//#if XX\n\ta();\n//#elif FOO\n\tb();\n//#endif\n", java);
	}

	[Fact]
	public void AConstantInAnExpandedMacroIsQualifiedOnce()
	{
		string java = PipelineTests.ToJava("#define MAXV 100\r#define MINV -MAXV\r#define RANGE (MAXV - MINV)\rvoid f()\r{\r\tint r = RANGE;\r\tint m = MINV + MAXV;\r}\r");
		// MINV expands to -MAXV and RANGE contains both, yet each MAXV gets the DefineConstants
		// prefix exactly once; that is where "- -DefineConstants.MAXV" comes from.
		Assert.Contains("\tint r = (DefineConstants.MAXV - -DefineConstants.MAXV);\n\tint m = -DefineConstants.MAXV + DefineConstants.MAXV;\n", java);
	}

	[Fact]
	public void AnInitializerListOverSeveralLinesIsOneStatement()
	{
		string java = PipelineTests.ToJava("void f()\r{\r\tint arr[] = {\r\t\t1, 2,\r\t\t3\r\t};\r\tstd::vector<int> v = {\r\t\t1,\r\t\t2\r\t};\r\tint z = 0;\r}\r");
		// A braced list over several lines is expected on one line, and a vector becomes an
		// ArrayList built from Arrays.asList with int boxed to Integer.
		Assert.Contains("\tint[] arr = { 1, 2, 3 };\n\tArrayList<Integer> v = new ArrayList<Integer>(Arrays.asList(1, 2));\n\tint z = 0;\n}", java);
	}

	[Fact]
	public void AQualifiedNposBecomesMinusOne()
	{
		string java = PipelineTests.ToJava("void f()\r{\r\tif (s.find(\"a\") == std::string::npos)\r\t{\r\t\treturn;\r\t}\r\tint w = std::wstring::npos;\r}\r");
		// Both the std::string and the std::wstring forms of npos are expected to become -1.
		Assert.Contains("\tif (s.find(\"a\") == -1)\n", java);
		Assert.Contains("\tint w = -1;\n", java);
	}

	[Fact]
	public void AMacroNamingItselfIsExpandedOnce()
	{
		string java = PipelineTests.ToJava("#define SELF SELF + 1\r#define X Y\r#define Y X\rvoid f()\r{\r\tint b = SELF;\r\tint a = X;\r}\r");
		// SELF expands once to SELF + 1 and stops there; X goes to Y and back to X, so it is left
		// as written.
		Assert.Contains("\tint b = SELF + 1;\n\tint a = X;\n", java);
	}

	[Fact]
	public void AQualifiedEndlBecomesANewLine()
	{
		string java = PipelineTests.ToJava("void f()\r{\r\tstd::cout << \"x\" << std::endl;\r\ty = std::endl;\r}\r");
		// An endl that ends a cout chain is folded into println, and on its own it becomes a
		// quoted newline.
		Assert.Contains("\tSystem.out.println(\"x\");\n\ty = \"\\n\";\n", java);
	}

	[Fact]
	public void AMacroCallOverSeveralLinesIsJoinedBeforeItIsExpanded()
	{
		string java = PipelineTests.ToJava("#define MAX(a, b) ((a) > (b) ? (a) : (b))\rvoid f()\r{\r\tint x = MAX(1,\r\t\t2);\r\tint y = g(3,\r\t\t4);\r}\r");
		// A call split after a comma is joined with one space, whether it is a macro call or an
		// ordinary call.
		Assert.Contains("\tint x = ((1) > (2) ? (1) : (2));\n\tint y = g(3, 4);\n}", java);
	}

	[Fact]
	public void AnOpeningBraceOrEmptyBodyEndingAHeaderLineGoesOnLinesOfItsOwn()
	{
		string java = PipelineTests.ToJava("struct S {\r\tint i;\r\tvoid f(int j) { \r\t\ti = j;\r\t}\r\tvoid g();\r};\rvoid S::g(){}\r");
		// Struct members are expected to come out public and the methods final, and the empty {}
		// after g's definition is expected on two lines of its own.
		Assert.Contains("public class S\n{\n\tpublic int i;\n\tpublic final void f(int j)\n\t{\n\t\ti = j;\n\t}\n", java);
		Assert.Contains("\tpublic final void g()\n\t{\n\t}\n", java);
	}

	private static string ExpandMacros(Defines defines, string line)
	{
		// A new set is passed on every call, the line is expanded in place and the out value is
		// ignored.
		defines._g2830(ref line, new HashSet<string>(), out _);
		return line;
	}

	[Fact]
	public void FunctionLikeMacrosAreReplacedInLine()
	{
		Defines defines = new Defines();
		defines.AddMacro("MAX_TEST", new List<string> { "y", "z" }, "y>z?y:z", false, false, -1, false);
		defines.AddMacro("CONCAT", new List<string> { "x", "y" }, "x ## y", false, false, -1, false);
		defines.AddMacro("STRINGIZE", new List<string> { "s" }, "#s", false, false, -1, false);
		defines.AddMacro("CHARIZE", new List<string> { "a" }, "#@a", false, false, -1, false);

		Assert.Equal("int i = 2>3?2:3;", ExpandMacros(defines, "int i = MAX_TEST(2, 3);"));
		// Direct expansion keeps ## between the arguments, and the spaces that surrounded it in
		// the body are gone.
		Assert.Equal("y = A##B;", ExpandMacros(defines, "y = CONCAT(A, B);"));
		// #s wraps the argument in double quotes and #@a wraps it in single quotes.
		Assert.Equal("y = \"test\";", ExpandMacros(defines, "y = STRINGIZE(test);"));
		Assert.Equal("x = 'c';", ExpandMacros(defines, "x = CHARIZE(c);"));
	}

	[Fact]
	public void VariadicMacroTakesTheRemainingArguments()
	{
		Defines defines = new Defines();
		// The fourth argument is true here, unlike the macros above; a binds x and __VA_ARGS__ is
		// expected to take y, z.
		defines.AddMacro("VARIADIC", new List<string> { "a", "..." }, "SomeFunction(a, __VA_ARGS__)", true, false, -1, false);

		Assert.Equal("SomeFunction(x, y, z);", ExpandMacros(defines, "VARIADIC(x, y, z);"));
	}

	[Fact]
	public void ObjectLikeMacroIsReplacedAsAWholeWord()
	{
		Defines defines = new Defines();
		defines._g2827("XX", "YY", false, -1, false, false);
		string line = "XX; XXL;";

		// Only the whole word XX is replaced and XXL is left alone; the out flag reports that a
		// change was made.
		defines._g2829(ref line, new HashSet<string>(), out bool changed);

		Assert.True(changed);
		Assert.Equal("YY; XXL;", line);
	}

	[Fact]
	public void DirectivesAreNormalizedInPlace()
	{
		string line = "\t#ifdef  FOO";
		CPlustoJavaConsole.GlobalDeclarations.FixPreProcessorDirectives(ref line);
		// #ifdef is expected to become #if, with the double space collapsed.
		Assert.Equal("\t#if FOO", line);

		line = "\t#elif ! defined(MAX_TEST)";
		CPlustoJavaConsole.GlobalDeclarations.FixPreProcessorDirectives(ref line);
		// defined(...) is expected to shrink to the bare name after the !.
		Assert.Equal("\t#elif ! MAX_TEST", line);

		line = "#define TEST_STRING \"a  b\"";
		CPlustoJavaConsole.GlobalDeclarations.FixPreProcessorDirectives(ref line);
		// Spaces inside a string literal in a #define are expected to stay as written.
		Assert.Equal("#define TEST_STRING \"a  b\"", line);
	}

	[Fact]
	public void StandardTypesBecomeTheirJavaTypesOutsideStringLiterals()
	{
		string java = PipelineTests.ToJava("void f()\r{\r\tstd::exception e;\r\tstd::invalid_argument ia(\"y\");\r\tstd::out_of_range o(\"z\");\r\tstd::pair<int, int> p;\r\tprintf(\"std::exception\");\r}\r");
		// Each exception type maps to a Java exception and pair maps to Pair with boxed Integer. A
		// declaration without arguments gets a new expression, and the std::exception text inside
		// the printf string is left alone.
		Assert.Contains("\tRuntimeException e = new RuntimeException();\n\tIllegalArgumentException ia = new IllegalArgumentException(\"y\");\n\tArrayIndexOutOfBoundsException o = new ArrayIndexOutOfBoundsException(\"z\");\n\tPair<Integer, Integer> p = new Pair<Integer, Integer>();\n\tprintf(\"std::exception\");\n", java);
	}

	[Fact]
	public void JavaOnlyKeywordsAreMarkedThenAssertConvertedAndNamesRenamed()
	{
		string java = PipelineTests.ToJava("import foo;\rvoid f(int x)\r{\r\tassert(x > 0);\r\tint native = 2;\r\tbool boolean = native > 1;\r\tprintf(\"native boolean\");\r}\r");
		// assert(...) becomes a Java assert statement. Names that are Java keywords get _Keyword
		// appended in uses as well as declarations, but not inside the string, and both the import
		// line and every @ are expected to be gone.
		Assert.Contains("\t\tassert x > 0;\n\t\tint native_Keyword = 2;\n\t\tboolean boolean_Keyword = native_Keyword > 1;\n\t\tprintf(\"native boolean\");\n", java);
		Assert.DoesNotContain("import", java);
		Assert.DoesNotContain("@", java);
	}

	[Fact]
	public void NamesMarkedAsJavaKeywordsAreRenamedWhereverTheyAreDeclared()
	{
		string java = PipelineTests.ToJava("enum Kind\r{\r\tsuper,\r\tother\r};\rclass Widget\r{\rpublic:\r\tint package;\r\tvoid native(int throws)\r\t{\r\t\tint transient;\r\t\ttransient = throws;\r\t\tpackage = transient;\r\t}\r};\r");
		// An enum constant, a field, a method, a parameter and a local named with Java keywords
		// each get _Keyword appended, at the declaration and at every use.
		Assert.Contains("\tsuper_Keyword,\n\tother;\n", java);
		Assert.Contains("\tpublic final void native_Keyword(int throws_Keyword)\n\t{\n\t\tint transient_Keyword;\n\t\ttransient_Keyword = throws_Keyword;\n\t\tpackage_Keyword = transient_Keyword;\n\t}\n", java);
	}

	[Fact]
	public void AnAttributeIsNotedAndTheStatementKeepsItsIndexAndIndentation()
	{
		string java = PipelineTests.ToJava("void g(int a[])\r{\r\t[[maybe_unused]] int x = a[2];\r}\r");
		// The attribute is dropped from the statement, which comes after the note lines and keeps
		// its tab indent and its a[2] index.
		Assert.Contains("// C++ TO JAVA CONVERTER NOTE: C++ attributes are not converted to Java:\n// ORIGINAL LINE: [[maybe_unused]] int x = a[2];\n\tint x = a[2];\n", java);
	}

	[Fact]
	public void AnExplicitConstructorKeepsItsAccessAndNamesStartingWithExplicitStay()
	{
		string java = PipelineTests.ToJava("class Foo\r{\rpublic:\r\texplicit Foo(int x)\r\t{\r\t\tint explicitCount = x;\r\t}\rprivate:\r\texplicit Foo(double d)\r\t{\r\t}\r};\r");
		// explicit is dropped while each constructor keeps the access of its section, and a local
		// whose name begins with "explicit" is not touched.
		Assert.Contains("\tpublic Foo(int x)\n\t{\n\t\tint explicitCount = x;\n\t}\n\tprivate Foo(double d)\n", java);
	}

	[Fact]
	public void ADefinitionWrittenOnOneLineIsSplitIntoBraceLines()
	{
		// One-line method bodies, structs, classes, enums and constructors with initializer lists
		// are expected to be split into brace lines. Initializer lists become this. assignments,
		// and operator[] yields a get method and a set method.
		string java = PipelineTests.ToJava("class Point\n{\npublic:\n\tint v;\n\tint get() { return v; }\n\tint sum(int n) { for (int i = 0; i < n; i++) { if (i > v) { v++; } } return v; }\n};\nstruct P { int x; int y; };\nclass A { int x; };\nstruct Empty {};\nenum C { Red, Green };\nenum class E { X, Y };\nclass B { public: int v; private: int w; };\nstruct Pt { int x; Pt() : x(0) {} Pt(int a) : x(a) {} };\nclass Arr\n{\npublic:\n\tint d[4];\n\tint& operator[](int i) { return d[i]; }\n};\n");
		Assert.Contains("\tpublic final int get()\n\t{\n\t\treturn v;\n\t}\n", java);
		Assert.Contains("\t\tfor (int i = 0; i < n; i++)\n\t\t{\n\t\t\tif (i > v)\n\t\t\t{\n\t\t\t\tv++;\n\t\t\t}\n\t\t}\n\t\treturn v;\n\t}\n}\n", java);
		Assert.Contains("public class P\n{\n\tpublic int x;\n\tpublic int y;\n}\n", java);
		Assert.Contains("public class A\n{\n\tprivate int x;\n}\n", java);
		Assert.Contains("public class Empty\n{\n}\n", java);
		Assert.Contains("public enum C\n{\n\tRed,\n\tGreen;\n", java);
		Assert.Contains("public enum E\n{\n\tX,\n\tY;\n", java);
		Assert.Contains("public class B\n{\n\tpublic int v;\n\tprivate int w;\n}\n", java);
		Assert.Contains("public class Pt\n{\n\tpublic int x;\n\tpublic Pt()\n\t{\n\t\tthis.x = 0;\n\t}\n\tpublic Pt(int a)\n\t{\n\t\tthis.x = a;\n\t}\n}\n", java);
		Assert.Contains("\tpublic final int get(int i)\n\t{\n\t\treturn d[i];\n\t}\n\tpublic final void set(int i, int value)\n\t{\n\t\td[i] = value;\n\t}\n", java);
		Assert.DoesNotContain("forward class declarations", java);
	}

	[Fact]
	public void AControlStatementWithItsBodyOnOneLineIsSplitIntoBraceLines()
	{
		string java = PipelineTests.ToJava("void Run(int x, int n)\n{\n\tif (x) { n = 1; }\n\twhile (n) { n--; }\n\tfor (int i = 0; i < n; i++) { x += i; }\n\tif (x > 2) {\n\t\tn = 1;\n\t} else {\n\t\tn = 2;\n\t}\n\tif (x) { n = 3; } else { n = 4; }\n\tdo { n--; } while (n > 0);\n}\n");
		// A bare int condition gets an explicit != 0 because a Java condition must be boolean, and
		// an else sitting on a closing-brace line moves to a line of its own.
		Assert.Contains("\tif (x != 0)\n\t{\n\t\tn = 1;\n\t}\n\twhile (n != 0)\n\t{\n\t\tn--;\n\t}\n\tfor (int i = 0; i < n; i++)\n\t{\n\t\tx += i;\n\t}\n", java);
		Assert.Contains("\tif (x > 2)\n\t{\n\t\tn = 1;\n\t}\n\telse\n\t{\n\t\tn = 2;\n\t}\n", java);
		Assert.Contains("\tif (x != 0)\n\t{\n\t\tn = 3;\n\t}\n\telse\n\t{\n\t\tn = 4;\n\t}\n", java);
		// In do-while the closing brace keeps the while on its own line.
		Assert.Contains("\tdo\n\t{\n\t\tn--;\n\t} while (n > 0);\n", java);
	}

	[Fact]
	public void AnUpperCaseAssertMacroBecomesAJavaAssert()
	{
		string java = PipelineTests.ToJava("void f(int x)\r{\r\tASSERT(x > 0);\r}\r");
		// An upper-case ASSERT call is also expected to become a Java assert.
		Assert.Contains("\tassert x > 0;\n", java);
	}
}

/// <summary>
/// Calls the typedef helpers directly on single lines or on small lists of lines.
/// </summary>
public class TypedefTests
{
	[Fact]
	public void FunctionPointerTypedefsAndDefinedNamesAreRecognized()
	{
		// A plain function-pointer typedef and a member function-pointer typedef are expected to
		// be recognized, but a plain alias is not.
		Assert.True(Copyright_LorriVik_g3376._g3377("typedef void (*Callback)(int);"));
		Assert.True(Copyright_LorriVik_g3376._g3377("typedef int (Widget::*Getter)() const;"));
		Assert.False(Copyright_LorriVik_g3376._g3377("typedef unsigned int UINT;"));
		Assert.Equal("UINT", Copyright_LorriVik_g3376._g3378("typedef unsigned int UINT;"));
		// The defined name is expected without its array size, and it is found even when the line
		// has no semicolon.
		Assert.Equal("Buffer", Copyright_LorriVik_g3376._g3378("typedef char Buffer[256]"));
	}

	[Fact]
	public void AnonymousTypedefStructTakesTheTypedefName()
	{
		List<string> lines = new List<string> { "typedef struct {", "\tint x;", "} Point;" };
		string line = lines[0];

		// The first line is rewritten by reference, and the closing line in the list is edited
		// too, using the name found after the closing brace.
		Copyright_LorriVik_g3376._g3379(ref line, lines, 0, "struct");

		Assert.Equal("struct Point {", line);
		Assert.Equal("};", lines[2]);

		string single = "typedef struct Pair { int a; } Pair;";
		Copyright_LorriVik_g3376._g3379(ref single, new List<string> { single }, 0, "struct");
		// On a single line the typedef keyword and the trailing name are removed, which leaves a
		// plain struct declaration.
		Assert.Equal("struct Pair { int a; };", single);

		string renamed = "typedef struct tagRect {";
		List<string> rectLines = new List<string> { renamed, "} Rect;" };
		Copyright_LorriVik_g3376._g3379(ref renamed, rectLines, 0, "struct");
		// When the struct already has a tag name that tag is kept, and the name after the brace is
		// dropped.
		Assert.Equal("struct tagRect {", renamed);
		Assert.Equal("};", rectLines[1]);
	}

	[Fact]
	public void ALongLiteralConstantIsDeclaredWithTheJavaLongType()
	{
		string java = PipelineTests.ToJava("#define HEXL 0xFFL\rvoid F()\r{\r\tx = HEXL;\r}");
		// 0xFFL carries an L suffix, so the constant is expected to be declared long rather than
		// int.
		Assert.Contains("\tpublic static final long HEXL = 0xFFL;\n", java);
	}

	[Fact]
	public void TheOriginalLineCommentShowsAKeywordNameWithoutItsMark()
	{
		string java = PipelineTests.ToJava("class A\r{\rpublic:\r\tint f(int native) const\r\t{\r\t\treturn native;\r\t}\r};");
		// The note is expected to show the parameter as native, the way it reads in the C++
		// source, without the _Keyword ending.
		Assert.Contains("// ORIGINAL LINE: int f(int native) const\n", java);
	}
}
