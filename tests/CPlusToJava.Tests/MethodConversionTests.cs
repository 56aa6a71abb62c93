/*
 * Runs small C++ programs through the full pipeline and checks the Java text that comes out. The
 * inputs use '\r' line breaks and the expected output uses '\n'. The tests cover default
 * parameters, lambdas, main, templates, const and noexcept, function pointers, reference
 * parameters, overriding, static calls and static locals. The shared collection keeps these
 * pipeline runs from overlapping.
 */
using Xunit;

[Collection("App run state")]
public class MethodConversionTests
{
	[Fact]
	public void DefaultParameterValuesBecomeOverloadsCallingTheFullMethod()
	{
		string java = PipelineTests.ToJava("class Sample\r{\rpublic:\r\tvoid Method2(int i = 0, int j = 1)\r\t{\r\t}\r\tvoid Method3(int i, int j = 1, int k = 2)\r\t{\r\t}\r};");
		// Each overload drops one more trailing defaulted parameter and calls the full method with
		// the defaults filled in. For Method2 that gives Method2(i) calling Method2(i, 1), then
		// Method2() calling Method2(0, 1).
		Assert.Contains("\tpublic final void Method2(int i)\n\t{\n\t\tMethod2(i, 1);\n\t}\n\tpublic final void Method2()\n\t{\n\t\tMethod2(0, 1);\n\t}\n", java);
		// The full method keeps every parameter, without defaults, under a comment showing the
		// original line.
		Assert.Contains("// ORIGINAL LINE: void Method2(int i = 0, int j = 1)\n\tpublic final void Method2(int i, int j)\n", java);
		// Method3 has only two defaults, so it gets exactly two overloads. The longer one comes
		// first.
		Assert.Contains("\tpublic final void Method3(int i, int j)\n\t{\n\t\tMethod3(i, j, 2);\n\t}\n\tpublic final void Method3(int i)\n\t{\n\t\tMethod3(i, 1, 2);\n\t}\n", java);
	}

	[Fact]
	public void LambdaLosesItsCapturesAndRangeForKeepsItsForm()
	{
		string java = PipelineTests.ToJava("void F(int *values, int count)\r{\r\tint total = 0;\r\tauto add = [&total] (int a) { total += a; };\r\tfor (int v : values)\r\t{\r\t\tadd(v);\r\t}\r}");
		// The capture list is removed and the lambda gets Java arrow syntax. The range-based for
		// loop keeps its form.
		Assert.Contains(" = (int a) ->\n", java);
		Assert.Contains("\tfor (int v : values)\n", java);
		Assert.DoesNotContain("[&total]", java);
	}

	[Fact]
	public void MainWithUnusedArgcKeepsOnlyTheArgsParameter()
	{
		string java = PipelineTests.ToJava("int main(int argc, char **argv)\r{\r\treturn 0;\r}\rvoid h( char **names)\r{\r}");
		// argc and argv collapse into a single String[] args, and an int main returns void.
		Assert.Contains("\tpublic static void main(String[] args)\n", java);
		// A char** parameter outside main also becomes String[].
		Assert.Contains("void h(String[] names)\n", java);
	}

	[Fact]
	public void TemplateHeaderOnItsOwnLineMakesGenericMethodsAndClasses()
	{
		// The second template header spans two lines, and both of its parameters still reach the
		// class.
		string java = PipelineTests.ToJava("template <typename T>\rT maxOf(T a, T b)\r{\r\treturn a > b ? a : b;\r}\rtemplate <typename T,\r\ttypename U>\rclass Box\r{\rpublic:\r\tvoid set(T x)\r\t{\r\t}\r};");
		// A free function becomes a static generic method with "<T>" in front of its return type.
		Assert.Contains("\tpublic static <T> T maxOf(T a, T b)\n\t{\n\t\treturn a > b ? a : b;\n\t}\n", java);
		Assert.Contains("public class Box<T, U>\n{\n\tpublic final void set(T x)\n", java);
	}

	[Fact]
	public void ConstAndNoexceptLeaveTheMethodHeaderWithANote()
	{
		string java = PipelineTests.ToJava("class Foo\r{\rpublic:\r\tint g() const\r\t{\r\t\treturn 1;\r\t}\r\tvirtual int f() const = 0;\r\tconst char *name()\r\t{\r\t\treturn \"x\";\r\t}\r\tvoid h() noexcept\r\t{\r\t}\r};");
		// Each dropped specifier leaves a note plus the original line above the converted header.
		Assert.Contains("// C++ TO JAVA CONVERTER NOTE: 'const' methods are not available in Java:\n// ORIGINAL LINE: int g() const\n\tpublic final int g()\n", java);
		// A pure virtual const method becomes abstract.
		Assert.Contains("\tpublic abstract int f();\n", java);
		Assert.Contains("\tpublic final String name()\n", java);
		Assert.Contains("// C++ TO JAVA CONVERTER NOTE: There is no equivalent in Java to 'noexcept':\n// ORIGINAL LINE: void h() noexcept\n\tpublic final void h()\n", java);
	}

	[Fact]
	public void FunctionPointerParameterBecomesAFunctionalInterfaceNamedAfterIt()
	{
		string java = PipelineTests.ToJava("class K\r{\rpublic:\r\tvoid each(void (*visit)(int), int n)\r\t{\r\t}\r};");
		// The interface is named after the parameter plus "Delegate". Its single invoke method has
		// generated names for unnamed parameters.
		Assert.Contains("\t@FunctionalInterface\n\tinterface visitDelegate\n\t{\n\t\tvoid invoke(int unnamedParameter);\n\t}\n", java);
		Assert.Contains("\tpublic final void each(visitDelegate visit, int n)\n", java);
	}

	[Fact]
	public void FunctionPointerFieldIsDeclaredWithoutConstruction()
	{
		string java = PipelineTests.ToJava("class W\r{\r\tint (*op)(int, int);\r};");
		// A field's interface is private and its parameters are numbered: unnamedParameter, then
		// unnamedParameter2.
		Assert.Contains("\t@FunctionalInterface\n\tprivate interface opDelegate\n\t{\n\t\tint invoke(int unnamedParameter, int unnamedParameter2);\n\t}\n", java);
		// The field is only declared. No instance is constructed.
		Assert.Contains("\tprivate opDelegate op;\n", java);
	}

	[Fact]
	public void NonVirtualMethodWithAConstParameterIsStillFinal()
	{
		string java = PipelineTests.ToJava("class B\r{\rpublic:\r\tvoid g(const int &v)\r\t{\r\t}\r\tvirtual void h(const int &v)\r\t{\r\t}\r};");
		// A const reference parameter becomes a final value parameter, and the non-virtual method
		// itself stays final.
		Assert.Contains("\tpublic final void g(final int v)\n", java);
		// The virtual method loses final so that it can be overridden.
		Assert.Contains("\tpublic void h(final int v)\n", java);
	}

	[Fact]
	public void ParameterUsagesAreConvertedLikeLocals()
	{
		string java = PipelineTests.ToJava("#include <vector>\r#include <string>\rvoid f(std::vector<int> v, std::string s)\r{\r\tv.push_back(1);\r\tbool e = s.empty();\r}");
		// Parameters get the same container call rewrites as locals: push_back becomes add, and
		// empty becomes isEmpty.
		Assert.Contains("\tv.add(1);\n", java);
		Assert.Contains("\tboolean e = s.isEmpty();\n", java);
	}

	[Fact]
	public void EllipsisParameterBecomesTheLegacyParamArray()
	{
		string java = PipelineTests.ToJava("int sum(int count, ...)\r{\r\tva_list args;\r\tva_start(args, count);\r\tint first = va_arg(args, int);\r\tva_end(args);\r\treturn first;\r}");
		// The ellipsis becomes an Object varargs parameter with a fixed name.
		Assert.Contains("int sum(int count, Object... legacyParamArray)\n", java);
		Assert.Contains("\tint paramCount = -1;\n", java);
		// va_start sets paramCount to -1, and each va_arg becomes a cast read from the varargs
		// array at paramCount.
		Assert.Contains("\tint first = (int)legacyParamArray[paramCount];\n", java);
	}

	[Fact]
	public void CallsThroughFunctionPointersGoThroughInvoke()
	{
		string java = PipelineTests.ToJava("typedef int (*Fn)(int);\rint twice(int x)\r{\r\treturn x * 2;\r}\rvoid f(int a)\r{\r}\rvoid apply(void (*visit)(int))\r{\r\tvisit(1);\r}\rclass Holder\r{\rpublic:\r\tFn fn;\r\tvoid run()\r\t{\r\t\tfn(3);\r\t}\r};\rvoid test()\r{\r\tvoid (*op)(int) = f;\r\top(3);\r\tFn g = twice;\r\tg(4);\r\tFn h;\r}");
		// Calls through a function-pointer parameter, field or local all go through invoke.
		Assert.Contains("\t\tvisit.invoke(1);\n", java);
		Assert.Contains("\t\tfn.invoke(3);\n", java);
		Assert.Contains("\t\top.invoke(3);\n", java);
		Assert.Contains("\t\tg.invoke(4);\n", java);
		// A declaration with no call stays unchanged.
		Assert.Contains("\t\tFn h;\n", java);
	}

	[Fact]
	public void ArgumentsForReferenceParametersPassThroughARefObjectAndAreWrittenBack()
	{
		string java = PipelineTests.ToJava("class Counter\r{\rpublic:\r\tvoid inc(int &n)\r\t{\r\t\tn = n + 1;\r\t}\r\tvoid run()\r\t{\r\t\tint x = 1;\r\t\tinc(x);\r\t\tif (x > 0)\r\t\t\tinc(x);\r\t}\r\tint get(int &n)\r\t{\r\t\tn = 0;\r\t\treturn n;\r\t}\r\tint last()\r\t{\r\t\tint y = 1;\r\t\treturn get(y);\r\t}\r};");
		// The argument for an int& parameter is boxed in a RefObject<Integer>, passed, and then
		// copied back into the variable.
		Assert.Contains("\t\tint x = 1;\n\t\tRefObject<Integer> tempRef_x = new RefObject<Integer>(x);\n\t\tinc(tempRef_x);\n\t\tx = tempRef_x.argValue;\n", java);
		// Under a braceless if, the three lines get braces. The second temporary for x is numbered
		// tempRef_x2.
		Assert.Contains("\t\tif (x > 0)\n\t\t{\n\t\t\tRefObject<Integer> tempRef_x2 = new RefObject<Integer>(x);\n\t\t\tinc(tempRef_x2);\n\t\t\tx = tempRef_x2.argValue;\n\t\t}\n", java);
		// When the call's result is returned, it is first stored in tempVar. This lets the
		// write-back to y happen before the return.
		Assert.Contains("\t\tRefObject<Integer> tempRef_y = new RefObject<Integer>(y);\n\t\tvar tempVar = get(tempRef_y);\n\t\ty = tempRef_y.argValue;\n\t\treturn tempVar;\n", java);
	}

	[Fact]
	public void MethodOverridingAPlainVirtualBaseMethodGetsOverride()
	{
		string java = PipelineTests.ToJava("class Base\r{\rpublic:\r\tvirtual void draw()\r\t{\r\t}\r};\rclass Derived : public Base\r{\rpublic:\r\tvoid draw()\r\t{\r\t}\r};");
		// Overriding a plain virtual method adds @Override. The overriding method itself is still
		// final.
		Assert.Contains("public class Derived extends Base\n{\n\t@Override\n\tpublic final void draw()\n", java);
	}

	[Fact]
	public void MainWithoutArgvHasNoPointerWarning()
	{
		string java = PipelineTests.ToJava("int main()\r{\r\treturn 0;\r}\rvoid h(int **p)\r{\r}");
		Assert.Contains("\tpublic static void main(String[] args)\n", java);
		// main without argv gets no pointer warning, while the int** parameter of h does.
		Assert.DoesNotContain("WARNING: Java has no equivalent to pointers to value types:\n// ORIGINAL LINE: int main()", java);
		Assert.Contains("WARNING: Java has no equivalent to pointers to value types:\n// ORIGINAL LINE: void h(int **p)", java);
	}

	[Fact]
	public void StaticMethodQualifiedByItsOwnClassIsNotCalledThroughThis()
	{
		string java = PipelineTests.ToJava("class Util\r{\rpublic:\r\tstatic int twice(int x)\r\t{\r\t\treturn x * 2;\r\t}\r\tint half(int x)\r\t{\r\t\treturn x / 2;\r\t}\r\tint six()\r\t{\r\t\treturn Util::twice(3) + Util::half(4);\r\t}\r};");
		// A static member reached through its own class keeps the class prefix, while an instance
		// member becomes this.half.
		Assert.Contains("\t\treturn Util.twice(3) + this.half(4);\n", java);
	}

	[Fact]
	public void OutOfClassTemplateMemberDefinitionsMoveIntoTheirClass()
	{
		string java = PipelineTests.ToJava("template <typename T>\rclass Stack\r{\rpublic:\r\tvoid push(T x);\r\tint size();\r};\rtemplate <typename T>\rvoid Stack<T>::push(T x)\r{\r\tint a = 1;\r}\rtemplate <typename T>\rint Stack<T>::size()\r{\r\treturn 0;\r}");
		// Both definitions move into the class body in the order they were given, separated by a
		// blank line.
		Assert.Contains("public class Stack<T>\n{\n\tpublic final void push(T x)\n\t{\n\t\tint a = 1;\n\t}\n\n\tpublic final int size()\n\t{\n\t\treturn 0;\n\t}\n}\n", java);
	}

	[Fact]
	public void AVoidMainKeepsTheIntTypeOfItsArgumentCount()
	{
		string java = PipelineTests.ToJava("void main(int argc, char *argv[])\r{\r\tprintf(\"%d\", argc);\r}\r");
		// Because argc is used, void main keeps int argc ahead of args.
		Assert.Contains("static void main(int argc, String[] args)\n", java);
	}

	[Fact]
	public void EachStaticLocalPointerOfAListKeepsTheBaseType()
	{
		string java = PipelineTests.ToJava("class A\r{\rpublic:\r\tvoid f()\r\t{\r\t\tstatic int *p, *q;\r\t\tp = q;\r\t}\r};");
		// Each name in the list keeps the base type int, not only the first one. The static local
		// becomes a private field named with the method name, then '_', then the variable.
		Assert.Contains("\tprivate int f_q;\n", java);
	}
}
