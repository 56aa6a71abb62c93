/*
 * Covers three steps used when rewriting variable uses: splitting type text, resolving a template
 * parameter through the registered templates, and turning a C++ scope qualifier into a Java one.
 */
using System.Collections.Generic;
using Xunit;

[Collection("App run state")]
public class VariableUsageTests
{
	[Fact]
	public void TypeTextSplitsIntoQualifiersNameAndDeclarators()
	{
		// Qualifiers go to the prefix with their trailing space, and the declarator characters are
		// joined without the space, so "* &" becomes "*&".
		TypeSplitter.Split("const Foo<int> * &", out string typeName, out string prefix, out string suffix);
		Assert.Equal("Foo<int>", typeName);
		Assert.Equal("const ", prefix);
		Assert.Equal("*&", suffix);
	}

	[Fact]
	public void TemplateParameterResolvesThroughTheQualifiersArguments()
	{
		// TypeRegistry.Instance is shared, so it is cleared before the test and again after it so
		// that Box does not affect other tests.
		TypeRegistry.Instance.Clear();
		TypeRegistry.Instance.AddType("Box", "Box", new List<string> { "T" }, _g583.ClassType, new List<MethodMapping>());
		string typeName = "T", prefix = "", suffix = "";
		// T is Box's only template parameter, so the qualifier "Box<Item*>" resolves it to Item
		// and moves the "*" into the suffix. "Plain" has no template arguments, so resolution
		// fails.
		Assert.True(TemplateResolver.TryResolveType("", "T", "Box<Item*>", ref typeName, ref prefix, ref suffix, false));
		Assert.Equal("Item", typeName);
		Assert.Equal("*", suffix);
		Assert.False(TemplateResolver.TryResolveType("", "T", "Plain", ref typeName, ref prefix, ref suffix, false));
		TypeRegistry.Instance.Clear();
	}

	[Fact]
	public void ScopeQualifierOfAClassMemberBecomesAJavaQualifier()
	{
		string line = "x = ns::Shape::count;";
		string qualifier = "ns::Shape::";
		int pos = line.IndexOf("count");
		int end = pos + "count".Length;
		// The namespace "ns::" is dropped and "::" becomes ".". The ref positions are moved so
		// that pos and end still bracket "count" in the shortened line.
		ClassMemberQualifier.Apply(ref line, ref qualifier, "count", "ns", ref end, ref pos);
		Assert.Equal("x = Shape.count;", line);
		Assert.Equal("count", line.Substring(pos, end - pos));
	}
}
