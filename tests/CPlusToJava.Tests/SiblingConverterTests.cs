/*
 * Exercises standalone parsing helpers: method signatures, splitting type text, a method-body
 * tracker, comparing type names, and type-argument substitution in inherited functions. Only
 * SentenceTracker keeps state between calls, and each instance is given its own sequence of lines.
 */
using System.Collections.Generic;
using CPlusToJavaConsole;
using Xunit;

public class SiblingConverterTests
{
	[Fact]
	public void SignatureGivesNameAndParameterTypes()
	{
		string signature = "void Add(const std::map<int, std::string>& items, int count = 2)";
		SignatureUtilities.GetParameterTypes(signature, out List<string> parameterTypes);
		Assert.Equal("Add", SignatureUtilities.GetMethodName(signature));
		// Template arguments that contain commas stay inside one parameter type, and the default
		// value is dropped from the second parameter; a (void) list gives no types.
		Assert.Equal(new List<string> { "const std::map<int, std::string>&", "int" }, parameterTypes);
		SignatureUtilities.GetParameterTypes("void Run(void)", out List<string> none);
		Assert.Empty(none);
		// Lists that differ only in the spacing inside template arguments are expected to match.
		Assert.True(SignatureUtilities.ParameterListsMatch(new List<string> { "std::map<int,int>" }, new List<string> { "std::map<int, int>" }));
	}

	[Fact]
	public void TypeTextIsSplitIntoNameArgumentsAndArraySuffix()
	{
		TypeParser.SplitType("std::vector<int>[][]", out string typeName, out string templateArguments, out string arraySuffix);
		Assert.Equal("std::vector", typeName);
		Assert.Equal("<int>", templateArguments);
		Assert.Equal("[][]", arraySuffix);
		Assert.Equal("Outer.Inner", TypeParser.GetQualifiedTypeName("Outer.Inner.member[2]"));
		Assert.Equal("buffer", TypeParser.GetArrayVariableName("(*buffer)"));
		ExpressionParser.ParseType("Point[3] rest", out string type, out string rank, out string tail, false, false);
		// The bracketed size stays with the type as its rank, and the rest of the text keeps its
		// leading space.
		Assert.Equal(("Point", "[3]", " rest"), (type, rank, tail));
	}

	[Fact]
	public void MethodBodyEndIsTracked()
	{
		SentenceTracker tracker = new SentenceTracker();
		// Across calls, the opening brace starts a body without ending it, a statement or a line
		// with balanced braces returns false, and the matching close reports the end. A new
		// tracker also reports an end for a lone close.
		Assert.True(tracker.TrackSentences("{", out bool ended) && !ended);
		Assert.False(tracker.TrackSentences("static int count = 0;", out ended));
		Assert.False(tracker.TrackSentences("if (x) { y(); }", out ended));
		Assert.True(tracker.TrackSentences("}", out ended) && ended);
		Assert.True(new SentenceTracker().TrackSentences("}", out ended) && ended);
	}

	[Fact]
	public void TypeNamesAreCompared()
	{
		Assert.True(TypeHelperMethods.NamesMatch("outer::Inner", "Inner"));
		// Matching works in one direction only: a qualified name matches its short form, but the
		// short form does not match the qualified one.
		Assert.False(TypeHelperMethods.NamesMatch("Inner", "outer::Inner"));
		Assert.Equal(FundamentalType.Integer, TypeHelperMethods.GetFundamentalType("const unsigned int"));
		Assert.False(TypeHelperMethods.IsFundamentalType("Widget"));
		string name = "::std::vector <int>";
		TypeNameHelperMethods.NormalizeTypeName(ref name);
		// The leading :: is dropped, the remaining :: becomes a dot, and the space before < is
		// removed.
		Assert.Equal("std.vector<int>", name);
	}

	[Fact]
	public void InheritedFunctionTakesTypeArguments()
	{
		FunctionDeclarationData declaration = new FunctionDeclarationData("get", false, false, 3, 5);
		FunctionData baseFunction = new FunctionData(declaration, new List<ParameterData> { new ParameterData("value", "const T&") }, new DeclaredTypeData("T*", false), null, false, true);
		FunctionData inherited = FunctionData.CreateInherited(baseFunction, "IntBox", 10, "IntBox", "Box", false, false);
		// T is replaced by int in the return and parameter types, and the pointer and reference
		// flags follow the new text; the last assertion shows the base function still reads T*.
		inherited.SubstituteTypeArguments(new List<string> { "int" }, new List<string> { "T" });
		Assert.Equal("int*", inherited.TypeInfo.TypeText);
		Assert.True(inherited.TypeInfo.IsPointer);
		Assert.Equal("const int&", inherited.Parameters[0].TypeText);
		Assert.True(inherited.Parameters[0].IsReference);
		Assert.Equal(new List<string> { "Box" }, inherited.InheritedFrom);
		Assert.Equal("T*", baseFunction.TypeInfo.TypeText);
	}
}
