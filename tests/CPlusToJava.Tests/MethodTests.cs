/*
 * Exercises the lambda header conversion, functional interface generation, iterator loop analysis,
 * code-line navigation and integer literal parsing. Each test calls the converter's static methods
 * directly and compares exact output strings or indexes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Xunit;
using CPlusProgramConversionCSharp.CSharpConverter.StatementConversions;
using NoteReporter = JavaCPlusConsole.Messages;

public class MethodTests
{
	/// <summary>
	/// Copies pending notes into a string with _g2568 and then calls _g2567. The empty result
	/// expected after a second call shows that notes do not carry over.
	/// </summary>
	private static string Flushed()
	{
		StringBuilder output = new StringBuilder();
		NoteReporter._g2568(output);
		NoteReporter._g2567();
		return output.ToString();
	}

	/// <summary>
	/// Finds the lambda start and then runs the header passes in a fixed order, each working on the
	/// updated line and index. The last pass gets the index from _g222._g230 when the lambda has a
	/// parameter list, and the lambda start itself when it does not.
	/// </summary>
	private static string ConvertLambdaHeader(string line, List<string> lines)
	{
		int lambdaIndex = Copyright_LorriVik_g681._g682(line, 0, lines, 0, out bool _);
		Assert.True(lambdaIndex > -1);
		Copyright_LorriVik_g681._g688(ref line, lambdaIndex);
		Copyright_LorriVik_g681._g687(ref line, ref lambdaIndex);
		Copyright_LorriVik_g681.Copyright_LorriVik_g686(ref line, lambdaIndex);
		Copyright_LorriVik_g681._g684(line, lambdaIndex);
		Copyright_LorriVik_g681._g685(ref line, lambdaIndex);
		if (line[lambdaIndex] == '(')
		{
			Copyright_LorriVik_g681._g683(ref line, _g222._g230(line, lambdaIndex));
		}
		else
		{
			Copyright_LorriVik_g681._g683(ref line, lambdaIndex);
		}
		return line;
	}

	[Fact]
	public void LambdaCapturesAndSpecifiersAreDroppedFromTheHeader()
	{
		Assert.Equal("\tauto add = (int a) { return a * factor; };", ConvertLambdaHeader("\tauto add = [&total, factor] (int a) mutable -> int { return a * factor; };", null));
		Assert.Equal("\tauto get = (int a)", ConvertLambdaHeader("\tauto get = [=](int a) noexcept(true) -> std::vector<int>", null).TrimEnd());
		Assert.Equal("\treturn { return x; };", ConvertLambdaHeader("\treturn [x] mutable { return x; };", null));
		Assert.Equal("\tauto fp = (int a) { return a; };", ConvertLambdaHeader("\tauto fp = +[](int a) { return a; };", null));

		List<string> lines = new List<string> { "\tstd::sort(v.begin(), v.end(), [this](int a, int b)", "\t{" };
		// 31 is the index of '[' in "[this]"; bodyOnLaterLine is true because the body's brace is
		// on the next line.
		Assert.Equal(31, Copyright_LorriVik_g681._g682(lines[0], 0, lines, 0, out bool bodyOnLaterLine));
		Assert.True(bodyOnLaterLine);
	}

	[Fact]
	public void SubscriptsAttributesAndArrayDeletesAreNotLambdas()
	{
		// Array indexing, attribute brackets, "delete []" and array declarators must all return -1
		// and not a lambda start.
		Assert.Equal(-1, Copyright_LorriVik_g681._g682("\tx = values[i] + m[0][1] + f()[2];", 0, null, 0, out bool _));
		Assert.Equal(-1, Copyright_LorriVik_g681._g682("\t[[nodiscard]] int f();", 0, null, 0, out bool _));
		Assert.Equal(-1, Copyright_LorriVik_g681._g682("\tdelete [] p;", 0, null, 0, out bool _));
		Assert.Equal(-1, Copyright_LorriVik_g681._g682("\tint a[] = {1, 2};", 0, null, 0, out bool _));
	}

	[Fact]
	public void TemplatedLambdaIsReportedAndItsTemplateParametersRemoved()
	{
		// Pending notes are cleared first, so only the note from this conversion is checked.
		NoteReporter._g2567();
		Assert.Equal("\tauto g = (T a) { return a; };", ConvertLambdaHeader("\tauto g = []<typename T>(T a) { return a; };", null));
		Assert.Contains("Templated lambdas are not converted", Flushed());
		ConvertLambdaHeader("\tauto h = [&](int a) { return a; };", null);
		Assert.Equal("", Flushed());
	}

	[Fact]
	public void FunctionalInterfacesDeclareOneInvokeMethod()
	{
		// Clear at both ends keeps the static counts from leaking between tests. The second
		// FoundFuncUsage(2) is a duplicate, so three declarations result.
		FunctionalInterfaceGenerator.Clear();
		FunctionalInterfaceGenerator.FoundUsage(0);
		FunctionalInterfaceGenerator.FoundUsage(2);
		FunctionalInterfaceGenerator.FoundFuncUsage(2);
		FunctionalInterfaceGenerator.FoundFuncUsage(2);
		IReadOnlyList<string> declarations = FunctionalInterfaceGenerator.FunctionalInterfaceDeclarations;
		FunctionalInterfaceGenerator.Clear();

		Assert.Equal(3, declarations.Count);
		// The expected prefix has no package line and includes the annotation, which matches an
		// empty helper package name with the annotation option on.
		string prefix = "\r\n@FunctionalInterface\r\n";
		Assert.Equal(prefix + "public interface Action0Param\r\n{\r\n\tvoid invoke();\r\n}", declarations[0]);
		Assert.Equal(prefix + "public interface Action2Param<T1, T2>\r\n{\r\n\tvoid invoke(T1 t1, T2 t2);\r\n}", declarations[1]);
		Assert.Equal(prefix + "public interface Func1Param<T, TResult>\r\n{\r\n\tTResult invoke(T t);\r\n}", declarations[2]);
	}

	[Fact]
	public void IteratorLoopInitializerGivesNameTypeAndContainerCall()
	{
		IteratorLoops.Analyze("std::vector<int>::const_iterator it = values.begin()", true, false, out string name, out string type, out string initializer, out bool isConst, out bool isPointer);
		Assert.Equal("it", name);
		Assert.Equal("std::vector<int>::const_iterator", type);
		Assert.Equal("values.begin()", initializer);
		Assert.True(isConst);
		Assert.False(isPointer);

		IteratorLoops.Analyze("const int *p = std::begin(arr)", true, false, out name, out type, out initializer, out isConst, out isPointer);
		Assert.Equal("p int std::begin(arr)", name + " " + type + " " + initializer);
		Assert.True(isConst && isPointer);

		// A comma-separated declaration gives empty results unless the third flag is true; with
		// the second flag false, even a single declaration gives empty results.
		IteratorLoops.Analyze("auto it = v.begin(), last = v.end()", true, false, out name, out type, out initializer, out isConst, out isPointer);
		Assert.Equal("", name + type + initializer);
		IteratorLoops.Analyze("auto it = v.begin()", false, false, out name, out type, out initializer, out isConst, out isPointer);
		Assert.Equal("", name + type + initializer);
		IteratorLoops.Analyze("auto it = v.begin(), last = v.end()", true, true, out name, out type, out initializer, out isConst, out isPointer);
		Assert.Equal("it auto v.begin()", name + " " + type + " " + initializer);
	}

	[Fact]
	public void NextCodeLineSkipsBlankAndCommentLinesAndOptionallyDirectives()
	{
		List<string> lines = new List<string> { "void f(a, b)", "", "\t// old style parameters", "#if WIDE", "\tlong a;", "#endif" };
		// Index 3, "#if WIDE", is the first line from index 1 that is neither blank nor a comment.
		// Skipping directives moves the result to 4, and from index 5 no code line remains, so the
		// result is -1.
		Assert.Equal(3, LineNavigation.GetNextCodeLineIndex(lines, 1));
		Assert.Equal(4, LineNavigation.FindNextCodeLine(lines, 1, true));
		Assert.Equal(-1, LineNavigation.FindNextCodeLine(lines, 5, true));
	}

	[Fact]
	public void ArraySizeLiteralsAreReadAsCWritesThem()
	{
		Assert.True(NumberParser.IsInteger(" 10 "));
		// Literals are read as C writes them: the "u" suffix is ignored, "0x1F" is 31, and a
		// leading 0 means octal, so "010" is 8 and "09" is rejected.
		Assert.Equal(10, NumberParser.ParseInteger("10u"));
		Assert.Equal(31, NumberParser.ParseInteger("0x1F"));
		Assert.Equal(8, NumberParser.ParseInteger("010"));
		Assert.False(NumberParser.IsInteger("SIZE + 1"));
		Assert.False(NumberParser.IsInteger("-1"));
		Assert.False(NumberParser.IsInteger("09"));
	}
}
