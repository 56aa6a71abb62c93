/*
 * Feeds small C++ programs through PipelineTests.ToJava and checks the Java text that comes back
 * for statement-level conversions: initialiser lists, destructors, property accessors, console
 * input and output, conditions, delete, copies and control flow. The C++ input separates lines
 * with '\r', while the converted Java is checked with '\n' and tab indentation. Each test asserts
 * only on substrings, so the surrounding generated code may vary without failing a test.
 */
using Xunit;

/// <summary>
/// xUnit runs the tests of one named collection one at a time, never in parallel with each other.
/// </summary>
[Collection("App run state")]
public class StatementConversionTests
{
	[Fact]
	public void InitialiserListsBecomeAssignmentsAndDestructorsBecomeClose()
	{
		string java = PipelineTests.ToJava("class ClassOne\r{\rpublic:\r\tClassOne()\r\t{\r\t}\r\tvirtual ~ClassOne()\r\t{\r\t}\r};\rclass MemberInit\r{\r\tint m_val1;\r\tint m_val2;\r\tMemberInit(int value1) : m_val1(value1), m_val2(2)\r\t{\r\t}\r};");
		Assert.Contains("\tpublic void close()\n\t{\n\t}\n", java);
		// MemberInit has no access specifier, so its constructor comes out private; both
		// initialisers turn into this-assignments in the order they were written.
		Assert.Contains("\tprivate MemberInit(int value1)\n\t{\n\t\tthis.m_val1 = value1;\n\t\tthis.m_val2 = 2;\n\t}\n", java);
		// Checks the whole output, so no destructor syntax may survive anywhere, not only in
		// ClassOne.
		Assert.DoesNotContain("~", java);
	}

	[Fact]
	public void DeclspecPropertyAccessorsBecomeGetAndSet()
	{
		string java = PipelineTests.ToJava("class X\r{\rpublic:\r\t__declspec(property(get = GetSize, put = PutSize)) int Size;\r\tint GetSize()\r\t{\r\t\treturn size_;\r\t}\r\tvoid PutSize(int size)\r\t{\r\t\tsize_ = size;\r\t}\r\tvoid Grow() // doubles the size\r\t{\r\t\tthis->Size = this->Size * 2;\r\t}\rprivate:\r\tint size_;\r};");
		// The accessors are renamed after the property Size (getSize, setSize) rather than keeping
		// GetSize and PutSize, and both become public final.
		Assert.Contains("\tpublic final int getSize()\n\t{\n\t\treturn size_;\n\t}\n\tpublic final void setSize(int size)\n\t{\n\t\tsize_ = size;\n\t}\n", java);
		// A read and a write of the property in one statement nest: the write becomes the setter
		// call and the read inside it becomes the getter call.
		Assert.Contains("\t\tthis.setSize(this.getSize() * 2);\n", java);
		Assert.DoesNotContain("__declspec", java);
	}

	[Fact]
	public void LocalObjectsConstructedWithArgumentsBecomeNewAndCinReadsConsoleInput()
	{
		string java = PipelineTests.ToJava("#include <iostream>\rclass ExternalFoo\r{\r\tclass InternalFoo\r\t{\r\tpublic:\r\t\tInternalFoo(int x)\r\t\t{\r\t\t}\r\t};\r\tvoid CallInternalFoo(std::string a, std::string b)\r\t{\r\t\tInternalFoo y(1);\r\t\tInternalFoo u(1), v, w(2);\r\t\tstd::cin >> a >> b;\r\t\tint count;\r\t\tstd::cin >> count;\r\t}\r};");
		// The list u(1), v, w(2) is split into three declarations, and v, which has no arguments,
		// still gets new InternalFoo().
		Assert.Contains("\t\tInternalFoo y = new InternalFoo(1);\n\t\tInternalFoo u = new InternalFoo(1);\n\t\tInternalFoo v = new InternalFoo();\n\t\tInternalFoo w = new InternalFoo(2);\n", java);
		Assert.Contains("\t\ta = ConsoleInput.readToWhiteSpace(true);\n\t\tb = ConsoleInput.readToWhiteSpace(true);\n", java);
		// A string target takes the read text directly, while an int target wraps it in
		// Integer.parseInt.
		Assert.Contains("\t\tcount = Integer.parseInt(ConsoleInput.readToWhiteSpace(true));\n", java);
	}

	[Fact]
	public void GetlineReadsEachLineThroughTheConsoleInputHelper()
	{
		string java = PipelineTests.ToJava("#include <iostream>\r#include <string>\rvoid f()\r{\r\tstd::string a;\r\tstd::getline(std::cin, a);\r\tstd::getline(std::cin, a);\r}\r");
		Assert.Contains("\ta = ConsoleInput.readLine();\n\ta = ConsoleInput.readLine();\n", java);
		// The helper class is emitted into the same output, so getline needs no Scanner.
		Assert.Contains("public static String readLine()", java);
		Assert.DoesNotContain("Scanner", java);
	}

	[Fact]
	public void NumericConditionsBecomeComparisons()
	{
		// Covers one condition of each kind: int, double, char and bool, plus a negated int.
		string java = PipelineTests.ToJava("void f()\r{\r\tint n = 3;\r\tdouble d = 1.0;\r\tchar c = 'a';\r\tbool b = true;\r\twhile (n)\r\t\tn--;\r\tif (d && b)\r\t\tn = 0;\r\tif (c)\r\t\tn = 1;\r\tif (!n)\r\t\tn = 3;\r}");
		Assert.Contains("\twhile (n != 0)\n", java);
		Assert.Contains("\tif (d != 0 && b)\n", java);
		// The C# escape "\\0" makes the expected Java text the char literal '\0'; the bool b is
		// left as it is.
		Assert.Contains("\tif (c != '\\0')\n", java);
		Assert.Contains("\tif (n == 0)\n", java);
	}

	[Fact]
	public void ElseIfConditionsOnNumbersBecomeComparisons()
	{
		string java = PipelineTests.ToJava("void f()\r{\r\tint n = 3;\r\tif (n > 5)\r\t{\r\t\tn = 1;\r\t}\r\telse if (!n)\r\t{\r\t\tn = 2;\r\t}\r\telse if (n)\r\t{\r\t\tn = 4;\r\t}\r}");
		Assert.Contains("\telse if (n == 0)\n", java);
		Assert.Contains("\telse if (n != 0)\n", java);
	}

	[Fact]
	public void ConditionsOnObjectsAndEnumsBecomeComparisons()
	{
		string java = PipelineTests.ToJava("enum Level\r{\r\tLow,\r\tHigh\r};\rclass Foo\r{\r};\rvoid f()\r{\r\tLevel lv = High;\r\tFoo* p = new Foo();\r\tFoo* q = nullptr;\r\tif (lv)\r\t\tlv = Low;\r\twhile (p && !q)\r\t\tp = q;\r}");
		// An unscoped enum is tested through getValue() against zero; a pointer tests against
		// null, and !q becomes q == null.
		Assert.Contains("\tif (lv.getValue() != 0)\n", java);
		Assert.Contains("\twhile (p != null && q == null)\n", java);
	}

	[Fact]
	public void EndlEndsAPrintlnWithOrWithoutStd()
	{
		string java = PipelineTests.ToJava("#include <iostream>\rusing namespace std;\rvoid f(int n)\r{\r\tstd::cout << \"hello \" << n << std::endl;\r\tcout << \"x\" << endl;\r\tstd::cerr << \"err\" << std::endl;\r\tcout << endl;\r}");
		// Each endl turns print into println, cerr maps to System.err, and a bare endl gives an
		// empty println().
		Assert.Contains("\tSystem.out.println(\"hello \" + n);\n\tSystem.out.println(\"x\");\n\tSystem.err.println(\"err\");\n\tSystem.out.println();\n", java);
	}

	[Fact]
	public void NumbersWrittenSideBySideAreJoinedAsTextNotAdded()
	{
		string java = PipelineTests.ToJava("#include <iostream>\rvoid f(int a, int b)\r{\r\tstd::cout << a << b << std::endl;\r\tstd::cout << a << \" \" << b << std::endl;\r}");
		// Two ints joined by Java's + would be added, so the first is wrapped in String.valueOf;
		// once a string literal sits between them, a plain + already concatenates.
		Assert.Contains("\tSystem.out.println(String.valueOf(a) + b);\n\tSystem.out.println(a + \" \" + b);\n", java);
	}

	[Fact]
	public void BaseClassInitialiserCallsSuperOfAnExtendedClass()
	{
		string java = PipelineTests.ToJava("class Base\r{\rpublic:\r\tBase(int x)\r\t{\r\t}\r};\rclass IShape\r{\rpublic:\r\tvirtual void Draw() = 0;\r};\rclass Derived : public Base, public IShape\r{\rpublic:\r\tDerived(int a) : Base(a)\r\t{\r\t}\r\tvoid Draw()\r\t{\r\t}\r};");
		// The base with a constructor becomes extends and the all-pure-virtual IShape becomes
		// implements; the Base(a) initialiser becomes super(a).
		Assert.Contains("public class Derived extends Base implements IShape\n{\n\tpublic Derived(int a)\n\t{\n\t\tsuper(a);\n\t}\n", java);
	}

	[Fact]
	public void DeleteOfACloseableInAGlobalFunctionClosesItInsideAnIndentedBlock()
	{
		string java = PipelineTests.ToJava("class Foo\r{\rpublic:\r\tvirtual ~Foo()\r\t{\r\t}\r};\rvoid g()\r{\r\tFoo* d = new Foo();\r\tdelete d;\r}");
		// The global g becomes a public static method, and delete of an object whose class has a
		// destructor becomes a null-checked close() inside its own braced block.
		Assert.Contains("\tpublic static void g()\n\t{\n\t\tFoo d = new Foo();\n\t\tif (d != null)\n\t\t{\n\t\t\td.close();\n\t\t}\n\t}\n", java);
	}

	[Fact]
	public void DeleteOfAnArrayOfCloseablesOrOfThisCloses()
	{
		string java = PipelineTests.ToJava("class Res\r{\rpublic:\r\t~Res()\r\t{\r\t}\r\tvoid kill()\r\t{\r\t\tRes* many = new Res[3];\r\t\tdelete[] many;\r\t\tdelete this;\r\t}\r};");
		// delete[] goes through the Arrays.deleteArray helper, and delete this calls close() on
		// itself.
		Assert.Contains("\t\tArrays.deleteArray(many);\n\t\tthis.close();\n", java);
	}

	[Fact]
	public void PointerMembersOfAKnownClassAreInitialisedByAssignment()
	{
		string java = PipelineTests.ToJava("class Foo\r{\rpublic:\r\tFoo(int x)\r\t{\r\t}\r};\rclass M\r{\r\tFoo f;\r\tFoo* a;\r\tFoo *b;\r\tM() : f(3), a(nullptr), b(NULL)\r\t{\r\t}\r};");
		// A value member of a known class is built with new from its initialiser argument, while
		// nullptr and NULL both become null.
		Assert.Contains("\t\tthis.f = new Foo(3);\n\t\tthis.a = null;\n\t\tthis.b = null;\n", java);
	}

	[Fact]
	public void CasesOfASwitchOnAnEnumDropTheEnumQualifier()
	{
		string java = PipelineTests.ToJava("enum class Mode\r{\r\tFast,\r\tSlow\r};\rint pick()\r{\r\tMode m = Mode::Fast;\r\tswitch (m)\r\t{\r\tcase Mode::Fast:\r\t\treturn 1;\r\tcase Mode::Slow:\r\t\tbreak;\r\t}\r\treturn 0;\r}");
		// Java case labels on an enum switch take the bare constant, so Mode:: is dropped; the
		// double tab shows pick is placed inside a generated class.
		Assert.Contains("\t\tswitch (m)\n\t\t{\n\t\tcase Fast:\n\t\t\treturn 1;\n\t\tcase Slow:\n\t\t\tbreak;\n\t\t}\n", java);
	}

	[Fact]
	public void ALocalObjectInitialisedFromAnotherIsCopyConstructed()
	{
		string java = PipelineTests.ToJava("class Point\r{\rpublic:\r\tint x;\r\tPoint(int v) : x(v)\r\t{\r\t}\r\tPoint(const Point& other) : x(other.x)\r\t{\r\t}\r};\rclass Foo\r{\rpublic:\r\tint v;\r};\rvoid f()\r{\r\tPoint a(1);\r\tPoint b = a;\r\tFoo c;\r\tFoo d = c;\r}");
		// Point declares a copy constructor, so its copy has no warning.
		Assert.Contains("\t\tPoint a = new Point(1);\n\t\tPoint b = new Point(a);\n", java);
		// Foo has no copy constructor, so the same conversion is preceded by a warning line.
		Assert.Contains("// C++ TO JAVA CONVERTER WARNING: The following line was determined to be a copy constructor call - this should be verified and a copy constructor should be created:\n\t\tFoo d = new Foo(c);\n", java);
	}

	[Fact]
	public void TheCloseOfADerivedClassClosesItsBase()
	{
		string java = PipelineTests.ToJava("class Base2\r{\rpublic:\r\tvirtual ~Base2()\r\t{\r\t}\r};\rclass Derived2 : public Base2\r{\rpublic:\r\t~Derived2()\r\t{\r\t}\r};");
		// A derived class's close ends by calling super.close() so the base's cleanup still runs.
		Assert.Contains("public class Derived2 extends Base2\n{\n\tpublic final void close()\n\t{\n\t\tsuper.close();\n\t}\n}", java);
	}

	[Fact]
	public void AThrownClassExtendsRuntimeException()
	{
		string java = PipelineTests.ToJava("class MyError\r{\rpublic:\r\tMyError(int c)\r\t{\r\t}\r};\rvoid f(int n)\r{\r\tif (n == 0)\r\t\tthrow MyError(3);\r}");
		// MyError appears only in a throw, which is enough for it to extend RuntimeException.
		Assert.Contains("public class MyError extends RuntimeException\n", java);
	}

	[Fact]
	public void CinIntoAnArrayElementParsesTheElementType()
	{
		string java = PipelineTests.ToJava("#include <iostream>\rvoid f()\r{\r\tint arr[5];\r\tdouble d[3][2];\r\tstd::cin >> arr[1] >> d[1][1];\r}");
		// The parse call follows each array's element type: int gives Integer.parseInt and the
		// two-dimensional double array gives Double.parseDouble.
		Assert.Contains("\tarr[1] = Integer.parseInt(ConsoleInput.readToWhiteSpace(true));\n\td[1][1] = Double.parseDouble(ConsoleInput.readToWhiteSpace(true));\n", java);
	}

	[Fact]
	public void ACoutStatementOverSeveralLinesLeavesNoBlankLinesAndFixedFormatsOnlyFloatingPointValues()
	{
		string java = PipelineTests.ToJava("#include <iostream>\r#include <iomanip>\rvoid f()\r{\r\tdouble price = 2.5;\r\tint n = 3;\r\tstd::cout << \"Total: \"\r\t\t<< price\r\t\t<< std::endl;\r\tstd::cout << std::fixed << std::setprecision(2) << n << \" \" << price << std::endl;\r}");
		// The three-line cout is joined into one println. fixed with setprecision(2) formats only
		// the double price as "%.2f", and the int n is left plain.
		Assert.Contains("\tSystem.out.println(\"Total: \" + price);\n\tSystem.out.println(n + \" \" + String.format(\"%.2f\", price));\n", java);
	}

	[Fact]
	public void AssigningAnObjectCopiesItThroughCopyFromOrItsCopyConstructor()
	{
		string java = PipelineTests.ToJava("class Point\r{\rpublic:\r\tint x;\r\tPoint(int v) : x(v)\r\t{\r\t}\r\tPoint(const Point& o) : x(o.x)\r\t{\r\t}\r};\rclass Foo\r{\rpublic:\r\tint v;\r};\rvoid g()\r{\r\tPoint p(1);\r\tPoint q(2);\r\tq = p;\r\tFoo a;\r\tFoo b;\r\tb = a;\r}");
		// With a copy constructor, the assignment rebinds q to a new copy rather than sharing p.
		Assert.Contains("\t\tq = new Point(p);\n", java);
		// Without a copy constructor, the assignment becomes copyFrom, preceded by a warning line.
		Assert.Contains("// C++ TO JAVA CONVERTER WARNING: The following line was determined to be a copy assignment (rather than a reference assignment) - this should be verified and a 'copyFrom' method should be created:\n\t\tb.copyFrom(a);\n", java);
	}

	[Fact]
	public void AReturnedObjectIsCopiedOnlyByACopyConstructorItsClassHas()
	{
		string java = PipelineTests.ToJava("class Point\r{\rpublic:\r\tint x;\r\tPoint(int v) : x(v)\r\t{\r\t}\r\tPoint(const Point& o) : x(o.x)\r\t{\r\t}\r};\rclass Foo\r{\rpublic:\r\tint v;\r};\rPoint makePoint()\r{\r\tPoint p(1);\r\treturn p;\r}\rFoo makeFoo()\r{\r\tFoo f;\r\treturn f;\r}");
		// Point returns a fresh copy through its copy constructor.
		Assert.Contains("\t\treturn new Point(p);\n", java);
		// Foo has no copy constructor, so the local is returned as it is.
		Assert.Contains("\t\treturn f;\n", java);
	}

	[Fact]
	public void AnIfAndItsElseOnOneLineBecomeTwoBlocks()
	{
		string java = PipelineTests.ToJava("void f()\r{\r\tint n = 3;\r\tif (n > 1) n = 2; else n = 4;\r}");
		// Both branches on one line are split onto their own lines and each gets braces.
		Assert.Contains("\tif (n > 1)\n\t{\n\t\tn = 2;\n\t}\n\telse\n\t{\n\t\tn = 4;\n\t}\n", java);
	}

	[Fact]
	public void AnElseIfBodyWithoutBracesGetsThem()
	{
		string java = PipelineTests.ToJava("void f(int n)\r{\r\tif (n > 1)\r\t\tn = 2;\r\telse if (n > 2)\r\t\tn = 4;\r}");
		// The trailing "}" checks that the braced else-if body is the last thing in the function.
		Assert.Contains("\telse if (n > 2)\n\t{\n\t\tn = 4;\n\t}\n}", java);
	}

	[Fact]
	public void AnInterfaceWithADestructorExtendsCloseable()
	{
		string java = PipelineTests.ToJava("class Pure\r{\rpublic:\r\tvirtual ~Pure() = 0;\r\tvirtual void f() = 0;\r};");
		// A class with only pure virtual members, destructor included, becomes an interface that
		// extends Closeable and declares close().
		Assert.Contains("public interface Pure extends Closeable\n{\n\tpublic void close();\n", java);
	}

	[Fact]
	public void TheDeleteArrayHelperCatchesTheIOExceptionOfClose()
	{
		string java = PipelineTests.ToJava("class Res\r{\rpublic:\r\t~Res()\r\t{\r\t}\r\tvoid kill()\r\t{\r\t\tRes* many = new Res[3];\r\t\tdelete[] many;\r\t}\r};");
		// The close() call is wrapped because Closeable.close() declares IOException; it is
		// rethrown inside an unchecked RuntimeException.
		Assert.Contains("\t\t\tif (element != null)\n\t\t\t\ttry { element.close(); } catch (java.io.IOException e) { throw new RuntimeException(e); }\n", java);
	}

	[Fact]
	public void TheConsoleInputHelperStopsEachReadLoopAtTheEndOfInput()
	{
		string java = PipelineTests.ToJava("#include <iostream>\rvoid f()\r{\r\tint n;\r\tstd::cin >> n;\r}\r");
		Assert.Contains("public final class ConsoleInput", java);
		// The emitted code must have no package declaration.
		Assert.DoesNotContain("package ", java);
		// Splitting on the loop condition and subtracting one counts its occurrences, so exactly
		// two read loops must contain it.
		Assert.Equal(2, java.Split(new[] { "(nextRead = System.in.read()) != -1 && !Character.isWhitespace(nextChar = (char)nextRead))" }, System.StringSplitOptions.None).Length - 1);
		Assert.Contains("\t\tif (nextChar != '\\uffff')\r\t\t\tinput += nextChar;\r\r\t\t// accumulate characters until white space is reached:\r\t\twhile (nextChar != '\\uffff' && (nextRead", java);
	}
}
