/*
 * Calls helpers for signatures, declarations, arrays, code search, default values and the type
 * registry one at a time on small inputs. Most of them rewrite a string passed by reference and
 * report further facts through out values. The registry test uses the shared TypeRegistry.Instance
 * and clears it at the start and at the end.
 */
using System.Collections.Generic;
using Copyright_LorriVik.Converters.CSClasses.Shared;
using Copyright_LorriVik.Converters.JavaClasses.Shared;
using Copyright_LorriVik.CSClasses.General;
using Xunit;

public class SignatureHelperTests
{
	[Fact]
	public void QualifiedMethodNameLosesItsClassAndReportsConstructors()
	{
		string line = "Foo::Foo(int x)";
		// Foo::Foo is expected to shrink to Foo and be reported as a constructor, while a method
		// with a return type keeps that type and is not reported as one.
		MethodConversion.AdjustMethodName(ref line, "Foo", false, false, out bool isConstructor);
		Assert.Equal("Foo(int x)", line);
		Assert.True(isConstructor);

		line = "int Foo::size()";
		MethodConversion.AdjustMethodName(ref line, "size", false, false, out isConstructor);
		Assert.Equal("int size()", line);
		Assert.False(isConstructor);
	}

	[Fact]
	public void TemplateSpecializationIsRemovedFromMethodHeader()
	{
		string line = "void Foo<int>(int x)";
		// The <int> specialization is removed and true is returned; an operator header is left as
		// it is and false is returned.
		Assert.True(MethodConversion.OperatorOverloadMethodMatches(ref line, line.IndexOf('(')));
		Assert.Equal("void Foo(int x)", line);

		line = "bool operator ==(OpSample other)";
		Assert.False(MethodConversion.OperatorOverloadMethodMatches(ref line, line.IndexOf('(')));
		Assert.Equal("bool operator ==(OpSample other)", line);
	}

	[Fact]
	public void FunctionPointerParameterBecomesMethodDeclaration()
	{
		string definition = "int (*compare)(int a, int b)";
		int lineIndex = 0;
		MethodConversion.ConvertFunctionDefinition(ref definition, new List<string>(), ref lineIndex, false, true, false, "public");
		// A pointer-to-function declaration is expected to become an ordinary method header named
		// after the pointer.
		Assert.Equal("int compare(int a, int b)", definition);
	}

	[Fact]
	public void ParameterDeclarationsAreCleanedOfConstAndPointers()
	{
		string declaration = "const char * const name";
		DeclarationCleanup.RemoveUnneededPtrKeywords(ref declaration);
		// Together the two calls remove both const words, report const as a modifier and keep the
		// char * pointer.
		ConstHelper.RemoveConstModifiers(ref declaration, out string modifiers);
		Assert.Equal("char * name", declaration);
		Assert.Equal("const", modifiers);

		declaration = "struct Point p";
		// The struct keyword is dropped from the parameter type.
		NameCleanup.CleanUpParameterDeclaration(ref declaration, true, true);
		Assert.Equal("Point p", declaration);

		declaration = "int *values";
		// The asterisk's index is passed in, and the asterisk is expected to disappear with a
		// single space left between type and name.
		MethodConversion.RemovePtrFromTypePtrString(ref declaration, declaration.IndexOf('*'));
		Assert.Equal("int values", declaration);
	}

	[Fact]
	public void ArrayParametersAndUsagesAreRecognised()
	{
		string declaration = "int grid[3][4]";
		// The sizes are stripped: the declaration keeps the name, the name is also returned alone,
		// and the bracket text has one empty pair per dimension.
		ArrayAnalysis.DecomposePotentialArrayVariableName(ref declaration, out string name, out string brackets);
		Assert.Equal("int grid", declaration);
		Assert.Equal("grid", name);
		Assert.Equal("[][]", brackets);
		// One [] is built per rank, so 3 gives [][][].
		Assert.Equal("[][][]", ArrayAnalysis.GetArrayBrackets(3));

		List<string> lines = new List<string> { "int* make(int n)", "{", "\tint* result = new int[n];", "\tresult[0][1] = 1;", "\treturn result;", "}" };
		Assert.True(ArrayAnalysis.MethodContainsArrayAllocation(lines, 0));
		// The expected level of 2 matches the two subscripts in result[0][1].
		Assert.True(ArrayAnalysis.IsUsedAsArray("result", lines, 0, "int", "", false, out int level));
		Assert.Equal(2, level);
	}

	[Fact]
	public void TypeBeforePositionAndLinesInRangeAreFound()
	{
		string line = "std::vector<int> values(";
		// The type is read backwards from the space before values and includes its template
		// arguments.
		Assert.Equal("std::vector<int>", CodeSearch.GetTypeBeforePosition(line, line.IndexOf(" values"), _g3103.None));
		List<string> lines = new List<string> { "#if A", "int x;", "#endif", "{" };
		// Searching from 1 to 3 finds #endif at index 2, while the search from 0 to 2 is expected
		// to fail even though index 2 holds #endif.
		Assert.True(CodeSearch.FindLineInRange(lines, "#endif", 1, 3, true, false, out int found));
		Assert.Equal(2, found);
		Assert.False(CodeSearch.FindLineInRange(lines, "#endif", 0, 2, true, false, out found));
	}

	[Fact]
	public void DefaultValuesAreConvertedForTheirType()
	{
		string value = "NULL";
		ValueConversion.ConvertDefaultValue(ref value, false);
		Assert.Equal("null", value);

		value = "1";
		// For bool, 1 becomes true; for float, an f suffix is added; for a type with the last
		// constructor argument true, 0 becomes null.
		new DefaultValueConverter("bool", "", "", false).Convert(ref value, false);
		Assert.Equal("true", value);
		value = "2.5";
		new DefaultValueConverter("float", "", "", false).Convert(ref value, false);
		Assert.Equal("2.5f", value);
		value = "0";
		new DefaultValueConverter("Node", "", "", true).Convert(ref value, false);
		Assert.Equal("null", value);

		Assert.Equal("Integer", TypeMapper.MapType("int"));
		// An unknown class maps to an empty string rather than to its own name.
		Assert.Equal("", TypeMapper.MapType("Widget"));
		string parameters = "int  a ,double b";
		ParameterFormatter.Format(ref parameters);
		// Repeated spaces collapse to one, and each comma gets a single space after it and none
		// before.
		Assert.Equal("int a, double b", parameters);
	}

	[Fact]
	public void RegistryAnswersFunctionPointerPrimitiveAndStaticQueries()
	{
		TypeRegistry registry = TypeRegistry.Instance;
		// The registry is a shared instance, so it is cleared before entries are added and cleared
		// again at the end.
		registry.Clear();
		registry.AddNamespace("app.model.items");
		registry.AddType("Callback", "Callback", CodeElementType.FunctionPointerType, (List<MethodMapping>)null);
		registry.AddType("Shape", "Shape", _g583.ClassType, null);
		registry.AddMember("count", false, false, "Shape", "int", true, false, false, _g583.FundamentalType, false, "", "", 0, false);
		registry.AddMember("cells", false, false, "Shape", "int", false, false, false, _g583.FundamentalType, true, "", "", 5, false);
		Assert.Equal(CodeElementType.FunctionPointerType, registry.GetPrimativeType("Callback"));
		// Shape is registered as a class but its element type is expected to be None, while the
		// primitive-type query gives Callback its function-pointer kind.
		Assert.Equal(CodeElementType.None, registry.GetElementType("Shape"));
		Assert.True(registry.IsKnownClass("Shape"));
		// count was added as an int member, so this.count is expected to count as a
		// primitive-typed instance.
		Assert.True(registry.IsPrimativeTypedInstance("this.count"));
		Assert.True(registry.IsStaticMemberOf("count", "Shape"));
		Assert.True(registry.IsStaticMemberName("count"));
		// cells is expected not to be a static member name, while count is.
		Assert.False(registry.IsStaticMemberName("cells"));
		registry.ParseBracedInitializerList("cells", out string typeName, out string extraBrackets, out string count);
		// The 5 passed when adding cells comes back as the element count, with int as the type and
		// no extra brackets.
		Assert.Equal(("int", "", "5"), (typeName, extraBrackets, count));
		// After app.model.items is added, app.model is expected to list items as its nested name.
		Assert.Equal(new[] { "items" }, Packages.GetNestedNames("app.model"));
		// A parameter named final, a Java keyword, gets _Keyword appended in its Java name.
		Assert.Equal("final_Keyword", registry.AddParameter("final", "int", 0, false, false, CodeElementType.None, false, "", "", false).JavaName);
		Assert.True(StlAnalysis.IsStlContainerType("std::vector<int>"));
		registry.Clear();
	}

	[Fact]
	public void CSharpMemberNamesMapToJava()
	{
		Assert.True(NameMapper.TryGetJavaName("string", out string javaName));
		Assert.Equal("String", javaName);
		Assert.False(NameMapper.TryGetJavaName("Widget", out javaName));
		// A C# style method name starting with an upper-case letter is expected to start lower
		// case in Java.
		Assert.Equal("getValue", MethodNaming.AdjustMethodName("GetValue", "Widget"));
		Assert.True(TypeAnalyzer.IsStringExpression("\"text\""));
		Assert.True(CharHelper.IsIdentifierLetter('_'));
		Assert.False(CharHelper.IsIdentifierLetter('+'));
	}
}
