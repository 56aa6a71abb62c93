/*
 * Exercises the type registry and its helpers directly. Each test clears the shared
 * TypeRegistry.Instance, adds types, members, bases and enum constants through its API, then
 * checks lookups, inheritance, abstract and interface status, recorded operators and constructors,
 * and template argument parsing. The last test converts a small snippet through the whole
 * pipeline.
 */
using System.Collections.Generic;
using Xunit;

[Collection("App run state")]
public class DeclarationTests
{
	[Fact]
	public void TypeTableFindsClassesWithTheirBasesAndInheritedMembers()
	{
		TypeRegistry registry = TypeRegistry.Instance;
		// The registry is a single shared instance, so it is cleared first to remove types left by
		// earlier tests.
		registry.Clear();
		registry.AddType("Shape", "Geometry.Shape", _g583.ClassicUserDefinedType, null);
		registry.AddMember("area", false, true, "Shape", "double", false, false, false, _g583.FundamentalType, false, "", "", 0, false);
		registry.AddMember("secret", true, false, "Shape", "int", false, false, false, _g583.FundamentalType, false, "", "", 0, false);
		List<MethodMapping> bases = new List<MethodMapping> { new MethodMapping("Shape", "Geometry::Shape", "Shape", "", false) };
		registry.AddType("Circle", "Geometry::Circle", _g583.ClassicUserDefinedType, bases);
		registry.AddBaseType("Circle", "Shape");
		// Copies Shape's members into Circle under public inheritance. In the asserts, area
		// arrives flagged protected, and secret, added with the other flag set, is not inherited.
		registry.InheritMembers("Geometry::Shape", null, null, "Geometry.Circle", 0, null, "Geometry", InheritanceKind.PublicInheritance);

		TypeEntry circle = registry.FindType("Circle");
		Assert.Equal("Geometry.Circle", circle.QualifiedName);
		// Adding a type makes it the current type, so after Circle is added it is the one
		// returned.
		Assert.Same(circle, registry.CurrentType);
		Assert.Equal("Shape", circle.BaseClasses[0].Name);
		// The C++ "::" form of a name finds the same entry that Circle lists as inherited.
		Assert.Same(registry.FindExactType("Geometry::Shape"), circle.InheritedTypes[0]);
		Assert.Equal("double", circle.FindMember("area").TypeName);
		Assert.True(circle.FindMember("area").IsProtected);
		Assert.Null(circle.FindMember("secret"));
		Assert.True(registry.IsTypeName("Geometry::Circle") && registry.IsKnownType("Shape") && registry.IsMemberName("area"));
		Assert.False(registry.IsTypeName("Square"));
	}

	[Fact]
	public void TypeTableKnowsEnumsAndTheirConstants()
	{
		TypeRegistry registry = TypeRegistry.Instance;
		registry.Clear();
		registry.AddType("Color", "Paint.Color", _g583.EnumType, null);
		registry.AddEnumConstant("Red", "Color", "Paint.Color");

		Assert.True(registry.IsEnumType("Color"));
		// The category lookup accepts "Paint::Color" even though the type was stored as
		// "Paint.Color".
		Assert.Equal(_g583.EnumType, registry.GetCategory("Paint::Color"));
		Assert.True(registry.IsEnumConstant("Red") && registry.IsEnumConstant("Red", "Color"));
		// A constant counts only for the enum it was registered under, and an unregistered name is
		// never a constant.
		Assert.False(registry.IsEnumConstant("Red", "Shade") || registry.IsEnumConstant("Blue"));
	}

	[Fact]
	public void ClassWithOnlyPureVirtualMethodsIsAnInterface()
	{
		TypeRegistry registry = TypeRegistry.Instance;
		registry.Clear();
		registry.AddType("PureVirtualMethods", "PureVirtualMethods", _g583.ClassicUserDefinedType, null);
		TypeEntry pure = registry.CurrentType;
		// Adding only pure virtual methods makes the type both abstract and an interface. One
		// concrete declaration, as in Mixed, leaves it abstract but not an interface.
		pure.AddAbstractMethod("virtual void A()=0;");
		pure.AddAbstractMethod("virtual void B(int x, int y) = 0;");
		Assert.True(pure.IsAbstract && pure.IsInterface);

		registry.AddType("Mixed", "Mixed", _g583.ClassicUserDefinedType, null);
		TypeEntry mixed = registry.CurrentType;
		mixed.AddAbstractMethod("virtual void A()=0;");
		mixed.AddMethodDeclaration("B", "void B(int x);", "public");
		Assert.True(mixed.IsAbstract);
		Assert.False(mixed.IsInterface);
		Assert.True(mixed.HasMethod("B", 1) && registry.HasMethod("B", 1, "Mixed"));
	}

	[Fact]
	public void DeclaredDestructorsAndCopyConstructorsReachTheMainPassTypeNode()
	{
		TypeRegistry registry = TypeRegistry.Instance;
		registry.Clear();
		_g4083._g3940._g138();
		registry.AddType("Resource", "Resource", _g583.ClassicUserDefinedType, null);
		TypeEntry resource = registry.CurrentType;
		resource.AddMethodDeclaration("Resource", "Resource(const Resource &other)", "public");
		resource.SetAbstract(false);
		registry.AddType("Plain", "Plain", _g583.ClassicUserDefinedType, null);
		registry.CurrentType.AddMethodDeclaration("Plain", "Plain(int value, const Plain &other)", "public");

		// Resource declares a constructor whose only parameter is a const reference to its own
		// type. Plain's similar constructor has a second parameter, and the asserts show that its
		// node gets neither flag.
		_g3992 resourceNode = _g4083._g3940._g3035("Resource", 0);
		_g3992 plainNode = _g4083._g3940._g3035("Plain", 0);
		Assert.True(resourceNode._g2867 && resourceNode._g2869 && !resourceNode._g2872);
		Assert.False(resource.IsAbstract);
		Assert.False(plainNode._g2867 || plainNode._g2869);
	}

	[Fact]
	public void OperatorsAndConstructorsAreRecordedByName()
	{
		TypeRegistry registry = TypeRegistry.Instance;
		registry.Clear();
		registry.AddType("Handle", "Handle", _g583.ClassicUserDefinedType, null);
		TypeEntry handle = registry.CurrentType;
		// Operators are recorded under names such as "operator==", together with their parameter
		// count. Only the conversion to bool sets HasBoolConversion.
		handle.ConvertOperatorToMethod("bool operator==(const Handle& other) const", out bool equalityConverted);
		handle.ConvertOperatorToMethod("explicit operator bool() const", out bool boolConverted);
		handle.ConvertOperatorToMethod("int operator()(int a, int b)", out bool callConverted);
		Assert.True(equalityConverted && boolConverted && callConverted);
		Assert.True(handle.HasMethod("operator==", 1) && handle.HasMethod("operator()", 2));
		Assert.True(handle.HasBoolConversion);
		// Recorded operators do not count as constructors; only the declaration named after the
		// type does.
		Assert.False(handle.HasConstructors);
		handle.AddMethodDeclaration("Handle", "Handle(int value);", "public");
		Assert.True(handle.HasConstructors);
		Assert.True(registry.IsContainerType("std::vector") && !registry.IsContainerType("Handle"));
	}

	[Fact]
	public void TemplateArgumentsAreCountedAndSplitAtTheTopLevel()
	{
		// Commas inside a nested argument list do not split the list, so the outer list has two
		// arguments and index 1 is the whole vector type.
		Assert.Equal(2, TemplateArguments.Count("<std::string, std::vector<int, Alloc>>"));
		Assert.Equal(0, TemplateArguments.Count(""));
		Assert.Equal("std::vector<int, Alloc>", TemplateArguments.GetArgument("<std::string, std::vector<int, Alloc>>", 1));
		Assert.Equal("K, V", TemplateArguments.Format("<K, V>"));
		string line = "std::map<int, std::string> table;";
		TemplateArguments.Normalize(ref line);
		// Normalize removes the template argument list and keeps the bare type name.
		Assert.Equal("std::map table;", line);
		Assert.Equal(1, new MethodMapping("Base", "ns::Base", "Base", "<T>", false).TypeParameterCount);
	}

	[Fact]
	public void AStaticCharArraySetToALiteralIsStaticFinalOnce()
	{
		// A static char array set to a string literal becomes a single "static final String"
		// field.
		string java = PipelineTests.ToJava("static char name[] = \"abc\";\rint main()\r{\r\treturn 0;\r}\r");
		Assert.Contains("\tpublic static final String name = \"abc\";\n", java);
	}
}
