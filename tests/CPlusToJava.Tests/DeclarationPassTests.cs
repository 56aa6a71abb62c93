/*
 * Checks the declaration passes, which record types, namespaces, bases, aliases, typedefs,
 * templates and enums before members are rewritten. The first test drives the passes directly on
 * the global type registry. Every other test runs whole C++ snippets through PipelineTests.ToJava
 * and asserts fragments of the Java text. The Java output always uses "\n" line breaks, whether
 * the input used "\r" or "\n".
 */
using System.Collections.Generic;
using Xunit;

/// <summary>
/// These tests read and reset process-wide conversion state, so they share a named collection and
/// xUnit runs them one after another rather than in parallel.
/// </summary>
[Collection("App run state")]
public class DeclarationPassTests
{
	[Fact]
	public void AcquisitionPassesRecordNamespacedClassesBasesAndPureVirtualInterfaces()
	{
		// Lines are separated by '\r' only, because the call below splits on that character to
		// build the line list.
		string source = "namespace Geometry\r{\r\tclass Shape\r\t{\r\tpublic:\r\t\tvirtual double area() = 0;\r\t\tvirtual void draw(int x, int y) = 0;\r\t};\r\tclass Circle : public Shape\r\t{\r\tpublic:\r\t\tdouble area()\r\t\t{\r\t\t\treturn 1;\r\t\t}\r\t};\r}\r";
		// Clears the state left by earlier conversions so that the registry lookups below see only
		// the types declared in this source.
		ConversionState.Reset();
		// Passed by reference because the first call may change it, and the passes below must
		// receive the value it was left at.
		bool convertMembers = true;
		string code = _g449._g489(new List<string>(source.Split('\r')), true, false, "", "", ref convertMembers, new CPlusTypedef(), new Defines());
		code = _g449.Copyright_LorriVik_g491(code, "");
		// Runs the passes in this order: types and static members first, then base classes, then
		// members, then inherited members. That way Circle's base can be resolved before its
		// methods and its abstractness are settled.
		foreach (_g582 pass in new[] { _g582.TypesAndStaticMembers, _g582.BaseClasses, _g582.Members, _g582.BaseClassMembers })
		{
			DeclarationAnalysis._g593(code, pass, false, convertMembers, "");
		}

		// One type is looked up by its short name and the other by its C++-qualified name, so both
		// forms must reach the same registry entries. The stored qualified names use Java's dot
		// separator.
		TypeEntry shape = TypeRegistry.Instance.FindType("Shape");
		TypeEntry circle = TypeRegistry.Instance.FindType("Geometry::Circle");
		Assert.Equal("Geometry.Shape", shape.QualifiedName);
		// Shape declares only pure virtual methods, so it is recorded as both abstract and an
		// interface. Circle overrides area(), so it is not abstract.
		Assert.True(shape.IsAbstract && shape.IsInterface);
		Assert.Equal("Geometry.Circle", circle.QualifiedName);
		Assert.Equal("Shape", circle.BaseClasses[0].Name);
		Assert.True(circle.HasMethod("area", 0));
		Assert.False(circle.IsAbstract);
	}

	[Fact]
	public void UsingAliasAndChainedTypedefAreResolvedToTheTypeTheyName()
	{
		// The alias chain is Counter, then Integer, then int. Both steps must resolve, so no alias
		// name may be left anywhere in the output.
		string java = PipelineTests.ToJava("using Integer = int;\rtypedef Integer Counter;\rclass A\r{\r\tCounter c;\r\tInteger M(Integer p)\r\t{\r\t\treturn p;\r\t}\r};");
		Assert.Contains("\tprivate int c;\n\tprivate int M(int p)\n", java);
		Assert.DoesNotContain("Integer", java);
		Assert.DoesNotContain("Counter", java);
	}

	[Fact]
	public void ClassTemplateBecomesAGenericClassWithTypeParameterFieldsAndLocalsSetToNull()
	{
		// Template parameters spread over two lines (K, V) must still be collected. Fields and
		// locals of a type-parameter type get "= null" because Java cannot construct them.
		string java = PipelineTests.ToJava("template <typename T> class Box\n{\npublic:\n\tT value;\n};\ntemplate <typename K,\n\ttypename V>\nclass Two\n{\npublic:\n\tK k;\n};\ntemplate <typename U>\nU pick(U a)\n{\n\tU r;\n\treturn r;\n}\n");
		Assert.Contains("// ORIGINAL LINE: template <typename T>\npublic class Box<T>\n{\n\tpublic T value = null;\n}\n", java);
		Assert.Contains("public class Two<K, V>\n{\n\tpublic K k = null;\n}\n", java);
		Assert.Contains("\tpublic static <U> U pick(U a)\n\t{\n\t\tU r = null;\n", java);
		Assert.DoesNotContain("variable templates", java);
	}

	[Fact]
	public void AClassBaseIsExtendedAndAPureVirtualBaseIsImplemented()
	{
		// Base has a field as well as a pure virtual method, so it becomes an abstract class and
		// is extended. IPrint has only pure virtual methods, so it is implemented. A "virtual"
		// base specifier is dropped.
		string java = PipelineTests.ToJava("class IPrint\n{\npublic:\n\tvirtual void print() = 0;\n};\nclass Base\n{\npublic:\n\tint id;\n\tvirtual int calc() = 0;\n};\nclass Derived : public Base, public IPrint\n{\npublic:\n\tvoid print()\n\t{\n\t}\n\tint calc()\n\t{\n\t\treturn 2;\n\t}\n};\nclass V : virtual public Base\n{\n};\nclass Doc : public IPrint\n{\n};\n");
		Assert.Contains("public abstract class Base\n", java);
		Assert.Contains("public class Derived extends Base implements IPrint\n", java);
		Assert.Contains("public class V extends Base\n", java);
		Assert.Contains("public class Doc implements IPrint\n", java);
	}

	[Fact]
	public void EnumsNestedInAClassAndScopedEnumsInASwitchConvert()
	{
		// A switch over a scoped enum must use the bare constant names, because Java does not
		// accept qualified labels for enum cases.
		string java = PipelineTests.ToJava("enum class Mode\n{\n\tFast = 1,\n\tSlow = 2\n};\nclass W\n{\npublic:\n\tenum Inner\n\t{\n\t\tA,\n\t\tB\n\t};\n\tInner i;\n\tMode mode;\n\tint f()\n\t{\n\t\tswitch (mode)\n\t\t{\n\t\tcase Mode::Fast:\n\t\t\treturn 1;\n\t\tcase Mode::Slow:\n\t\t\treturn 2;\n\t\t}\n\t\treturn 0;\n\t}\n};\n");
		Assert.Contains("\tpublic enum Inner\n\t{\n\t\tA,\n\t\tB;\n", java);
		Assert.Contains("\tpublic Inner i;\n", java);
		Assert.Contains("\t\tswitch (mode)\n\t\t{\n\t\tcase Fast:\n\t\t\treturn 1;\n\t\tcase Slow:\n", java);
	}

	[Fact]
	public void ForwardDeclarationsAreCommentedOutAndANestedOneTakesItsOutOfClassDefinition()
	{
		// The nested Inner is defined outside Outer. It is expected as a static nested class
		// placed before Outer's field x, and the lone forward declaration is commented out with a
		// note.
		string java = PipelineTests.ToJava("class Fwd;\nclass Outer\n{\npublic:\n\tclass Inner;\n\tint x;\n};\nclass Outer::Inner\n{\npublic:\n\tint y;\n};\n");
		Assert.Contains("// C++ TO JAVA CONVERTER NOTE: Java does not need forward class declarations:\n// ORIGINAL LINE: class Fwd;\n//class Fwd;\n", java);
		Assert.Contains("public class Outer\n{\n\tpublic static class Inner\n\t{\n\t\tpublic int y;\n\t}\n\tpublic int x;\n}\n", java);
	}

	[Fact]
	public void ATypedefInsideAClassIsReplacedAndItsLineDropped()
	{
		// Non-virtual member functions come out as "public final". A class-local typedef
		// disappears, and every use of Count becomes int.
		string java = PipelineTests.ToJava("class H\n{\npublic:\n\ttypedef int Count;\n\tCount n;\n\tvoid f()\n\t{\n\t\tCount k = 0;\n\t}\n};\n");
		Assert.Contains("public class H\n{\n\tpublic int n;\n\tpublic final void f()\n\t{\n\t\tint k = 0;\n", java);
		Assert.DoesNotContain("typedef", java);
	}

	[Fact]
	public void ANamespaceAliasIsCommentedOutAndItsUsesNameTheNamespace()
	{
		// Both the field type and the static member access expand DI into Deep.Inner. The field
		// also gains an object initializer because its type is a class.
		string java = PipelineTests.ToJava("namespace Deep\n{\n\tnamespace Inner\n\t{\n\t\tclass T\n\t\t{\n\t\tpublic:\n\t\t\tstatic int k;\n\t\t};\n\t}\n}\nnamespace DI = Deep::Inner;\nclass A\n{\npublic:\n\tDI::T t;\n\tint f()\n\t{\n\t\treturn DI::T::k;\n\t}\n};\n");
		Assert.Contains("// C++ TO JAVA CONVERTER TASK: There is no Java equivalent to C++ namespace aliases:\n//namespace DI = Deep::Inner;\n", java);
		Assert.Contains("\tpublic Deep.Inner.T t = new Deep.Inner.T();\n", java);
		Assert.Contains("\t\treturn Deep.Inner.T.k;\n", java);
	}

	[Fact]
	public void AnAbstractClassOrInterfaceInsideANamespaceKeepsItsKind()
	{
		// A pure-interface class inside a namespace still becomes an interface. A class nested in
		// another class that mixes pure virtual and concrete methods becomes "abstract static".
		string java = PipelineTests.ToJava("namespace G\n{\n\tclass IShape\n\t{\n\tpublic:\n\t\tvirtual double area() = 0;\n\t};\n\tclass Outer\n\t{\n\tpublic:\n\t\tclass Base\n\t\t{\n\t\tpublic:\n\t\t\tvirtual void f() = 0;\n\t\t\tvoid g()\n\t\t\t{\n\t\t\t}\n\t\t};\n\t};\n}\n");
		Assert.Contains("public interface IShape\n{\n\tdouble area();\n}\n", java);
		Assert.Contains("\tpublic abstract static class Base\n\t{\n\t\tpublic abstract void f();\n", java);
	}

	[Fact]
	public void ATypedefNamingAStructOrEnumDefinitionIsReplacedByTheTag()
	{
		// The typedef names POINT and Color are replaced by the tags tagPoint and Col. Class-typed
		// variables get "new tagPoint()", while the enum-typed field gets no initializer.
		string java = PipelineTests.ToJava("typedef struct tagPoint\n{\n\tint x;\n} POINT, *PPOINT;\ntypedef enum Col\n{\n\tR,\n\tG\n} Color;\nclass H\n{\npublic:\n\tPOINT p;\n\tColor c;\n\tvoid f()\n\t{\n\t\tPOINT q;\n\t}\n};\n");
		Assert.Contains("public class tagPoint\n{\n\tpublic int x;\n}\npublic enum Col\n{\n\tR,\n\tG;\n", java);
		Assert.Contains("public class H\n{\n\tpublic tagPoint p = new tagPoint();\n\tpublic Col c;\n\tpublic final void f()\n\t{\n\t\ttagPoint q = new tagPoint();\n", java);
		Assert.DoesNotContain("POINT", java);
		Assert.DoesNotContain("Color", java);
	}

	[Fact]
	public void FundamentalCppTypesBecomeJavaPrimitivesWithoutAnObjectInitializer()
	{
		// Fields listed before "public:" are private because class members default to private.
		// Unsigned types map to the signed Java type of the same width, and a right shift of an
		// unsigned value becomes ">>>".
		string java = PipelineTests.ToJava("class A\n{\n\tbool flag;\n\tunsigned int m;\n\tunsigned char uc;\n\tunsigned long long ull;\n\twchar_t wc;\n\tuint8_t u8;\n\tint k;\npublic:\n\tint f(unsigned short s)\n\t{\n\t\tbool b;\n\t\tunsigned u;\n\t\tint z = u >> 2;\n\t\treturn z;\n\t}\n\tunsigned int g()\n\t{\n\t\tunsigned int w = 1;\n\t\treturn w;\n\t}\n};\n");
		Assert.Contains("\tprivate boolean flag;\n\tprivate int m;\n\tprivate byte uc;\n\tprivate long ull;\n\tprivate char wc;\n\tprivate byte u8;\n\tprivate int k;\n", java);
		Assert.Contains("\tpublic final int f(short s)\n\t{\n\t\tboolean b;\n\t\tint u;\n", java);
		Assert.Contains("\t\tint z = u >>> 2;\n", java);
		Assert.Contains("\tpublic final int g()\n\t{\n\t\tint w = 1;\n\t\treturn w;\n", java);
		Assert.DoesNotContain("int_Keyword", java);
	}

	[Fact]
	public void AnUnscopedEnumConstantUsedWithoutQualificationIsQualifiedByItsEnum()
	{
		// Green and Red get the "Color." prefix except in the case label and in g, whose parameter
		// named Green shadows the constant.
		string java = PipelineTests.ToJava("enum Color\n{\n\tRed,\n\tGreen\n};\nclass A\n{\n\tColor fav = Green;\npublic:\n\tColor f(Color c)\n\t{\n\t\tif (c == Green)\n\t\t\tc = Red;\n\t\tswitch (c)\n\t\t{\n\t\tcase Red:\n\t\t\tbreak;\n\t\t}\n\t\treturn Red;\n\t}\n\tint g(int Green)\n\t{\n\t\treturn Green;\n\t}\n};\n");
		Assert.Contains("\tprivate Color fav = Color.Green;\n", java);
		Assert.Contains("\t\tif (c == Color.Green)\n\t\t{\n\t\t\tc = Color.Red;\n\t\t}\n", java);
		Assert.Contains("\t\tcase Red:\n", java);
		Assert.Contains("\t\treturn Color.Red;\n", java);
		Assert.Contains("\t\treturn Green;\n", java);
	}

	[Fact]
	public void VariablesDeclaredAfterAStructBodyBecomeFieldsOfThatStruct()
	{
		// The unnamed struct is given the name AnonymousClass. Each variable declared after a
		// struct's closing brace becomes its own field with a new instance, so "a, b" yields two
		// fields.
		string java = PipelineTests.ToJava("class Sprite\n{\npublic:\n\tstruct\n\t{\n\t\tint x;\n\t} pos;\n\tstruct Point\n\t{\n\t\tint y;\n\t} a, b;\n\tint id;\n};\n");
		Assert.Contains("\tpublic static class AnonymousClass\n\t{\n\t\tpublic int x;\n\t}\n\tpublic AnonymousClass pos = new AnonymousClass();\n", java);
		Assert.Contains("\t}\n\tpublic Point a = new Point();\n\tpublic Point b = new Point();\n\tpublic int id;\n}", java);
		Assert.DoesNotContain("} pos", java);
	}

	[Fact]
	public void AnAssignedValueIsConvertedToTheDeclaredTypeOfTheVariable()
	{
		// Assigning double to int gets an explicit cast. Float literals gain an F suffix, and a 0
		// assigned to a pointer becomes null.
		string java = PipelineTests.ToJava("class Foo\r{\rpublic:\r\tint v;\r};\rvoid f()\r{\r\tdouble d = 2.5;\r\tint n = d;\r\tn = d;\r\tfloat g = 1.5;\r\tg = 2.5;\r\tFoo* p = nullptr;\r\tp = 0;\r}");
		Assert.Contains("\t\tint n = (int)d;\n\t\tn = (int)d;\n\t\tfloat g = 1.5F;\n\t\tg = 2.5F;\n", java);
		Assert.Contains("\t\tp = null;\n", java);
	}

	[Fact]
	public void ABoolAssignedToAnIntAndAnIntAssignedToABoolAreConverted()
	{
		// Converting bool to int yields "? 1 : 0". An int variable used as a bool yields "!= 0",
		// while the literals 1 and 0 become true and false. In the ternary only the int branch
		// changes, and its literal 0 becomes false.
		string java = PipelineTests.ToJava("class Foo\r{\r};\rvoid f()\r{\r\tbool t = true;\r\tint q = t;\r\tq = t;\r\tbool b = 1;\r\tb = 0;\r\tbool flag = q;\r\tbool c = t ? q : 0;\r}");
		Assert.Contains("\t\tint q = t ? 1 : 0;\n\t\tq = t ? 1 : 0;\n\t\tboolean b = true;\n\t\tb = false;\n\t\tboolean flag = q != 0;\n\t\tboolean c = t ? q != 0 : false;\n", java);
	}

	[Fact]
	public void AnEnumConstantOrVariableUsedAsAnIntTakesGetValue()
	{
		// Using an enum as an int calls getValue(). A bare constant is first qualified and
		// parenthesised, giving "(Color.Green).getValue()".
		string java = PipelineTests.ToJava("enum Color { Red, Green };\rvoid f()\r{\r\tint i = Green;\r\tColor c = Red;\r\tint j = c;\r\tj = c;\r}");
		Assert.Contains("\t\tint i = (Color.Green).getValue();\n\t\tColor c = Color.Red;\n\t\tint j = c.getValue();\n\t\tj = c.getValue();\n", java);
	}

	[Fact]
	public void ATypeOfANestedNamespaceIsQualifiedOnceInItsParent()
	{
		// The conversion runs on a worker task so that a hang shows up as a failed assertion after
		// 30 seconds instead of blocking the test run.
		System.Threading.Tasks.Task<string> conversion = System.Threading.Tasks.Task.Run(() => PipelineTests.ToJava("namespace outer\r{\r\tnamespace inner\r\t{\r\t\tclass Foo\r\t\t{\r\t\tpublic:\r\t\t\tint x;\r\t\t};\r\t}\r\tclass Bar\r\t{\r\tpublic:\r\t\tvoid f()\r\t\t{\r\t\t\tinner::Foo *p = new inner::Foo();\r\t\t}\r\t};\r}\r"));
		bool finished = conversion.Wait(30000);
		// Sets the cancel flag only when the wait timed out; on success it is set back to false,
		// so later tests in the collection do not inherit a cancelled run.
		App.CancelRequested = !finished;
		Assert.True(finished, "conversion hangs");
		Assert.Contains("\t\touter.inner.Foo p = new outer.inner.Foo();\n", conversion.Result);
	}
}
