/*
 * xUnit tests of scope-operator cleanup, template-argument splitting, conditional typedef
 * detection and base-class reference records. The class joins the non-parallel "App run state"
 * collection because a test changes the shared TypeRegistry instance.
 */
using System.Collections.Generic;
using Xunit;

[Collection("App run state")]
public class AnonymousMethodsTests
{
	[Fact]
	public void KnownClassScopeOperatorsBecomePeriods()
	{
		// The registry is cleared before and after the test so that the registered Shape cannot
		// leak into other tests.
		TypeRegistry.Instance.Clear();
		TypeRegistry.Instance.AddType("Shape", "Shape", _g583.ClassType, new List<MethodMapping>());
		string code = "x = Shape::count + std::max(a, b);";
		Class_Code_Info.Instance.Finalize_Code(ref code, false);
		// Only the registered class's "::" is expected to become "."; "std::max" stays as written.
		Assert.Equal("x = Shape.count + std::max(a, b);", code);
		Assert.True(Class_Code_Info.Instance.Is_Class_Name("Shape"));
		TypeRegistry.Instance.Clear();
	}

	[Fact]
	public void GlobalScopeOperatorIsDropped()
	{
		// The "::" inside the string literal must survive; only the leading global-scope "::" is
		// dropped.
		string code = "y = ::compute(\"a::b\");";
		Code_Cleanup.Process(ref code);
		Assert.Equal("y = compute(\"a::b\");", code);
	}

	[Fact]
	public void TemplateArgumentsAndConditionalTypedefs()
	{
		Assert.Equal(new List<string> { "int", "std::string" }, Template_Utility.Split_Template_Arguments("Map<int, std::string>"));
		Assert.Empty(Template_Utility.Split_Template_Arguments("Plain"));
		Assert.True(Typedef_Utility.Is_Conditional_TypeDef("typedef std::conditional<B, int, long>::type T;"));
		Assert.False(Typedef_Utility.Is_Conditional_TypeDef("typedef int T;"));
	}

	[Fact]
	public void BaseClassRecordsGiveTheirNamespaceAndClassName()
	{
		// The first argument is expected to split at "::" into namespace and class name. A name
		// without "::" gets an empty namespace, and a null list gives null.
		List<VariableReferenceInfo> references = Class_Code_Info.Base_Class_References(new List<MethodMapping> { new MethodMapping("geo::Shape", "geo.Shape", "Shape", "", false), new MethodMapping("Base", "Base", "Base", "", false) });

		Assert.Equal("geo::Shape", references[0].Base_Name);
		Assert.Equal("Shape", references[0].ClassName);
		Assert.Equal("geo", references[0].Namespace_Name);
		Assert.Equal("", references[1].Namespace_Name);
		Assert.Null(Class_Code_Info.Base_Class_References((IReadOnlyList<MethodMapping>)null));
	}
}
