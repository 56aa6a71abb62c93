/*
 * These tests check the C++-to-Java text helpers one call at a time, each on a literal string with
 * a fixed expected result. Most helpers are static and rewrite a string passed by ref. The
 * exception is NameManager.Instance, a shared instance that remembers class names across calls.
 * Because of that, the unique-name check depends on both of its calls going to the same instance
 * in order.
 */
using System.Collections.Generic;
using Xunit;

public class TypeHelpersTests
{
	[Fact]
	public void ArrayHelperMethodNamesFollowTheFirstGenericArguments()
	{
		// The package qualifier "pkg." is dropped. Each generic argument list is spelled out with
		// "Of", following only the first argument at each level, so "Map<Key<Inner>, Value>" gives
		// "MapOfKeyOfInner" and Value does not appear.
		Assert.Equal("initializeWithDefaultFooInstances", Arrays.InitializeArrayWithDefaultMethodNameUsingExplicitType("pkg.Foo"));
		Assert.Equal("padMapOfKeyOfInnerArrayWithNull", Arrays.PadMethodNameUsingExplicitType("Map<Key<Inner>, Value>"));
		Assert.Equal("padWithDefaultListOfItemInstances", Arrays.PadWithDefaultMethodNameUsingExplicitType("List<Item>"));
	}

	[Fact]
	public void ImplicitEnumValuesCountOnFromThePreviousValue()
	{
		// A hex prefix, an unsigned suffix and a float suffix still count as a literal. Text
		// starting with a letter, or containing an operator and spaces, does not.
		Assert.True(NumberHelper.IsNumericLiteral("0x1F") && NumberHelper.IsNumericLiteral("12u") && NumberHelper.IsNumericLiteral("1.5f"));
		Assert.False(NumberHelper.IsNumericLiteral("x1") || NumberHelper.IsNumericLiteral("1 + 2"));
		// The next implicit enum value comes out in decimal: "4" gives 5, and hex "0x10" (16)
		// gives 17.
		Assert.Equal("5", NumberHelper.GetNumberValue("4"));
		Assert.Equal("17", NumberHelper.GetNumberValue("0x10"));
		// A non-literal value gets " + 1" appended, and an existing "+ 1" tail is increased to "+
		// 2" rather than appended again.
		Assert.Equal("RED + 1", NumberHelper.GetNumberValue("RED"));
		Assert.Equal("RED + 2", NumberHelper.GetNumberValue("RED + 1"));
	}

	[Fact]
	public void BasicTypesAreRecognisedFromCPlusAndJavaNames()
	{
		// Repeated spaces between words, a const qualifier and the std:: prefix do not stop a
		// match, while an unknown class name maps to None.
		Assert.Equal(_g270.UnsignedInt, BasicTypeHelper.GetBasicType("unsigned  int"));
		Assert.Equal(_g270.String, BasicTypeHelper.GetBasicType("const std::string"));
		Assert.Equal(_g270.None, BasicTypeHelper.GetBasicType("Widget"));
		Assert.True(BasicTypeHelper.IsIntegralType(_g270.Long));
		Assert.False(BasicTypeHelper.IsIntegralType(_g270.Double) || BasicTypeHelper.IsIntegralType(_g270.Boolean));
		// The type is inferred from the literal text alone, so a trailing f makes "1.5f" a Float
		// rather than a Double.
		Assert.Equal(_g270.Int, BasicTypeHelper.GetExpressionType("42", false));
		Assert.Equal(_g270.Float, BasicTypeHelper.GetExpressionType("1.5f", false));
	}

	[Fact]
	public void EnumDeclarationsAndValuesGetJavaNames()
	{
		Assert.Equal("Color", Conversion.GetTypeName("public enum Color {"));
		// An anonymous enum declaration has no name, so an empty string comes back.
		Assert.Equal("", Conversion.GetTypeName("enum {"));
		string part = "redColor = 3";
		// The camel-case value becomes upper snake case, and its "= 3" initializer is kept.
		NameManager.Instance.ConvertEnumValueCase(ref part, "Shade");
		Assert.Equal("RED_COLOR = 3", part);
		part = "Shade_Dark";
		// A leading enum-name prefix plus underscore ("Shade_") is stripped before the value is
		// upper-cased.
		NameManager.Instance.ConvertEnumValueCase(ref part, "Shade");
		Assert.Equal("DARK", part);
		string first = "AnonymousEnumTest";
		string second = "AnonymousEnumTest";
		// The first call registers the name with the shared instance, so the second request for
		// the same name is given the suffix 2.
		NameManager.Instance.MakeUniqueClassName(ref first);
		NameManager.Instance.MakeUniqueClassName(ref second);
		Assert.Equal("AnonymousEnumTest2", second);
	}

	[Fact]
	public void BracketedListsAreTakenOutOfTheText()
	{
		string text = "Red [[deprecated]] = 1";
		// The attribute is moved into the out list together with one of its surrounding spaces,
		// leaving "Red = 1".
		ListInitHelper.ExtractAllListInitStrings(ref text, out List<string> lists);
		Assert.Equal("Red = 1", text);
		Assert.Equal(new[] { "[[deprecated]]" }, lists);
	}

	[Fact]
	public void IndexerAccessBecomesGetAndSetCalls()
	{
		string line = "v[i] = 3;";
		// The int argument is the index of the opening bracket: 1 in "v[i] = 3;", and 5 in the
		// second line. An indexer being assigned becomes set(index, value), while an indexer being
		// read becomes get(index).
		PropertyHelper.ConvertPropertyAccess(ref line, 1, "", "get", "set");
		Assert.Equal("v.set(i, 3);", line);
		line = "y = v[i + 1] * 2;";
		PropertyHelper.ConvertPropertyAccess(ref line, 5, "", "get", "set");
		Assert.Equal("y = v.get(i + 1) * 2;", line);
	}

	[Fact]
	public void PointerAssignmentsDropTheAddressOperator()
	{
		string line = "p = &x;";
		int start = 0;
		int end = 1;
		// The result is true only when the line was rewritten. Here "&x" loses its address
		// operator, while the plain copy "a = b;" is left alone and returns false.
		Assert.True(AssignmentHelper.ConvertReferenceAssignment(ref line, "p", false, ref start, ref end));
		Assert.Equal("p = x;", line);
		line = "s = NULL;";
		// With the boolean argument true, NULL is turned into Java null.
		Assert.True(AssignmentHelper.ConvertReferenceAssignment(ref line, "s", true, ref start, ref end));
		Assert.Equal("s = null;", line);
		line = "a = b;";
		Assert.False(AssignmentHelper.ConvertReferenceAssignment(ref line, "a", false, ref start, ref end));
		line = "strcpy(name, other);";
		// Start 7 and end 11 (exclusive) mark "name" inside "strcpy(name, other);", and the whole
		// strcpy call is rewritten as an assignment.
		start = 7;
		end = 11;
		AssignmentHelper.ConvertCopyAssignment(ref line, "name", ref start, ref end);
		Assert.Equal("name = other;", line);
	}
}
