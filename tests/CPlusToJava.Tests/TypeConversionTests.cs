/*
 * End-to-end tests of rewriting that depends on type: casts, standard containers and strings,
 * overloaded operators, pointers, pairs and brace initialisers. Each is checked as fragments of
 * the Java text from PipelineTests.ToJava. Most rewrites depend on the declared type of the
 * receiver, so each source declares its variables, parameters or fields before using them. Several
 * tests also check that a helper class such as Arrays, VectorHelper or Pair is added to the output
 * when the converted code calls it.
 */
using Xunit;

[Collection("App run state")]
public class TypeConversionTests
{
	[Fact]
	public void StaticCastAndCStyleCastBecomeJavaCasts()
	{
		string java = PipelineTests.ToJava("void F()\r{\r\tint f = static_cast<int>(g);\r\tint h = (int)k;\r}");
		// static_cast becomes a Java cast, and the C-style cast is kept as it is.
		Assert.Contains("\tint f = (int)g;\n\tint h = (int)k;\n", java);
	}

	[Fact]
	public void ContainerAndStringMembersOfParametersAndFieldsBecomeJavaCalls()
	{
		string java = PipelineTests.ToJava("#include <vector>\r#include <string>\rclass Bag\r{\r\tstd::vector<int> items;\r\tstd::string name;\r\tvoid Add(std::vector<int>& target, const std::string& label, int x)\r\t{\r\t\ttarget.push_back(x);\r\t\titems.push_back(x);\r\t\tthis->items.pop_back();\r\t\tint n = label.size();\r\t\tbool e = name.empty();\r\t}\r};");
		// The vector reference parameter is reached through argValue. push_back becomes add, and
		// pop_back becomes remove at size() - 1. size on a string becomes length, empty becomes
		// isEmpty, and bool becomes boolean.
		Assert.Contains("\t\ttarget.argValue.add(x);\n\t\titems.add(x);\n\t\tthis.items.remove(this.items.size() - 1);\n\t\tint n = label.length();\n\t\tboolean e = name.isEmpty();\n", java);
	}

	[Fact]
	public void SubstrKeepsOneEndIndexAndCharacterStringsAreReadThroughCharAt()
	{
		string java = PipelineTests.ToJava("#include <string>\rvoid F(std::string s, const char* name)\r{\r\tstd::string u = s.substr(a, b);\r\tchar arr[] = \"ghi\";\r\tchar c = arr[1];\r\tconst char* q = \"abc\";\r\tchar d = q[2] + name[0];\r}");
		// substr takes a length but substring takes an end index, so the end is a + b: with a = 2
		// and b = 3 this gives substring(2, 5).
		Assert.Contains("\tString u = s.substring(a, a + b);\n", java);
		// Both a char array and a const char* become text indexed through charAt.
		Assert.Contains("\tchar c = arr.charAt(1);\n", java);
		Assert.Contains("\tchar d = q.charAt(2) + name.charAt(0);\n", java);
	}

	[Fact]
	public void OverloadedOperatorsOnParametersAndFieldsBecomeMethodCalls()
	{
		string java = PipelineTests.ToJava("class Money\r{\rpublic:\r\tMoney operator+(const Money& other) const;\r\tbool operator!() const;\r\tMoney& operator+=(const Money& other);\r};\r\rMoney Money::operator+(const Money& other) const\r{\r\treturn other;\r}\r\rbool Money::operator!() const\r{\r\treturn false;\r}\r\rMoney& Money::operator+=(const Money& other)\r{\r\treturn *this;\r}\r\rclass Wallet\r{\r\tMoney total;\r\tvoid Add(const Money& m)\r\t{\r\t\ttotal += m;\r\t\tMoney s = m + total;\r\t\tif (!m)\r\t\t{\r\t\t}\r\t}\r};");
		// The left operand receives the method call: += becomes addAssignment, + becomes add, and
		// ! becomes not.
		Assert.Contains("\t\ttotal.addAssignment(m);\n\t\tMoney s = m.add(total);\n\t\tif (m.not())\n", java);
	}

	[Fact]
	public void AnArrayOfObjectsIsFilledThroughTheArraysHelperClassWhichIsAdded()
	{
		string java = PipelineTests.ToJava("class Foo\r{\rpublic:\r\tint x;\r};\rclass Bar\r{\r\tFoo items[3];\r};");
		// An array field of a class type is filled by a helper method named after the element
		// type, and the Arrays class holding that method is added to the output.
		Assert.Contains("\tprivate Foo[] items = Arrays.initializeWithDefaultFooInstances(3);\n", java);
		Assert.Contains("public final class Arrays\n{\n\tpublic static Foo[] initializeWithDefaultFooInstances(int length)\n", java);
	}

	[Fact]
	public void AVectorBuiltWithASizeIsFilledThroughTheVectorHelper()
	{
		string java = PipelineTests.ToJava("#include <vector>\rvoid F(int n)\r{\r\tstd::vector<std::vector<int>> grid(3, std::vector<int>(4, 0));\r\tstd::vector<int> v(10);\r\tstd::vector<int> w(n, 7);\r\tstd::vector<int> c(v);\r}");
		// The inner vector's size and fill value move into nestedArrayList's arguments. v(10) gets
		// an explicit fill of 0, n copies of 7 keep their value, and copying from v becomes the
		// ArrayList copy constructor.
		Assert.Contains("\tArrayList<ArrayList<Integer>> grid = VectorHelper.nestedArrayList(3, 4, 0);\n\tArrayList<Integer> v = VectorHelper.initializedArrayList(10, 0);\n\tArrayList<Integer> w = VectorHelper.initializedArrayList(n, 7);\n\tArrayList<Integer> c = new ArrayList<Integer>(v);\n", java);
		Assert.Contains("public final class VectorHelper", java);
	}

	[Fact]
	public void SwapAndNumericLimitsAreReadAfterTheMainPassQualifiedThem()
	{
		string java = PipelineTests.ToJava("#include <vector>\rvoid F()\r{\r\tstd::vector<int> v;\r\tstd::vector<int> u;\r\tstd::swap(v, u);\r\tint big = std::numeric_limits<int>::max();\r\tdouble lo = std::numeric_limits<double>::lowest();\r}");
		// swap becomes three assignments through a temporary inside their own block. lowest() maps
		// to -Double.MAX_VALUE, since Java's Double.MIN_VALUE is the smallest positive value.
		Assert.Contains("\t{\n\t\tvar swapTemp = v;\n\t\tv = u;\n\t\tu = swapTemp;\n\t}\n", java);
		Assert.Contains("\tint big = Integer.MAX_VALUE;\n\tdouble lo = -Double.MAX_VALUE;\n", java);
	}

	[Fact]
	public void AnIncrementedElementOfAVectorOrMapIsSetToItsValuePlusOne()
	{
		string java = PipelineTests.ToJava("#include <vector>\r#include <map>\rvoid F()\r{\r\tstd::vector<int> v;\r\tstd::map<int, int> m;\r\tv[2]--;\r\tm[k]++;\r}");
		// An element cannot be incremented in place, so v[2]-- becomes set(2, get(2) - 1) and
		// m[k]++ becomes put(k, get(k) + 1).
		Assert.Contains("\tv.set(2, v.get(2) - 1);\n\tm.put(k, m.get(k) + 1);\n", java);
	}

	[Fact]
	public void AnExplicitConversionOperatorBecomesACamelCaseToMethod()
	{
		string java = PipelineTests.ToJava("class Num\r{\rpublic:\r\tint v;\r\texplicit operator bool()\r\t{\r\t\treturn v != 0;\r\t}\r\texplicit operator unsigned int()\r\t{\r\t\treturn v;\r\t}\r};");
		// The conversion target names the method in camel case: bool gives toBoolean and unsigned
		// int gives toUint.
		Assert.Contains("\tpublic boolean toBoolean()\n", java);
		Assert.Contains(" toUint()\n", java);
	}

	[Fact]
	public void APointerGivenANewArrayOrIndexedBecomesAnArray()
	{
		string java = PipelineTests.ToJava("void F(int n)\r{\r\tint* p = new int[n];\r\tdouble* d = new double[10];\r\tint arr[3] = {1, 2, 3};\r\tint* q = arr;\r\tint s = q[1];\r}");
		// A pointer set from new[] or from an array becomes an array type.
		Assert.Contains("\tint[] p = new int[n];\n\tdouble[] d = new double[10];\n", java);
		Assert.Contains("\tint[] q = arr;\n", java);
	}

	[Fact]
	public void APointerToPointerIsAJavaArrayOfArraysOnlyWhereItIsUsedAsOne()
	{
		string java = PipelineTests.ToJava("void F(int* p)\r{\r\tint** pp = &p;\r\tint** grid = make();\r\tgrid[1][2] = 3;\r}");
		// pp is never indexed twice and so gets one level, with &p reduced to p. grid is indexed
		// twice and becomes an array of arrays, never the [,] form.
		Assert.Contains("\tint[] pp = p;\n", java);
		Assert.Contains("\tint[][] grid = make();\n", java);
		Assert.DoesNotContain("[,]", java);
	}

	[Fact]
	public void AStdPairTypeBecomesThePairHelperClass()
	{
		string java = PipelineTests.ToJava("#include <utility>\r#include <vector>\rvoid F()\r{\r\tstd::pair<int, int> p = std::make_pair(1, 2);\r\tstd::vector<std::pair<int, int>> v;\r}");
		// make_pair becomes new Pair<>, the pair type's arguments become boxed types, even when
		// nested in a vector, and the Pair class is added.
		Assert.Contains("\tPair<Integer, Integer> p = new Pair<>(1, 2);\n\tArrayList<Pair<Integer, Integer>> v = new ArrayList<Pair<Integer, Integer>>();\n", java);
		Assert.Contains("public final class Pair<T1, T2>", java);
	}

	[Fact]
	public void AStdPairKeepsItsFirstAndSecondFieldsAsThePairHelperClassHasThem()
	{
		string java = PipelineTests.ToJava("#include <utility>\r#include <vector>\rvoid F()\r{\r\tstd::pair<int, int> p = std::make_pair(1, 2);\r\tint a = p.first + p.second;\r\tp.first = 3;\r\tstd::vector<std::pair<int, int>> v;\r\tint b = v[0].second;\r}");
		// first and second remain field accesses, and v[0] becomes get(0).
		Assert.Contains("\tint a = p.first + p.second;\n\tp.first = 3;\n", java);
		Assert.Contains("\tint b = v.get(0).second;\n", java);
	}

	[Fact]
	public void AFieldShadowedByAParameterIsConvertedWhereThisQualifiesIt()
	{
		string java = PipelineTests.ToJava("#include <string>\rclass Person\r{\r\tstd::string name;\rpublic:\r\tvoid SetName(std::string name)\r\t{\r\t\tthis->name = name;\r\t\tint a = name.size();\r\t\tint b = this->name.size();\r\t}\r};");
		// size becomes length both for the parameter name and for the field reached through
		// this->name, which the parameter shadows.
		Assert.Contains("\t\tthis.name = name;\n\t\tint a = name.length();\n\t\tint b = this.name.length();\n", java);
	}

	[Fact]
	public void FindComparedWithEndAndCountComparedWithZeroBecomeMembershipTests()
	{
		string java = PipelineTests.ToJava("#include <map>\r#include <set>\rvoid F()\r{\r\tstd::map<int, int> m;\r\tstd::set<int> s;\r\tbool a = m.find(1) != m.end();\r\tbool b = m.find(2) == m.end();\r\tbool c = s.count(3) > 0 || s.count(4) == 0;\r}");
		// find compared with end, and count compared with zero, become containsKey or contains,
		// negated for == end and == 0.
		Assert.Contains("\tboolean a = m.containsKey(1);\n\tboolean b = !m.containsKey(2);\n\tboolean c = s.contains(3) || !s.contains(4);\n", java);
	}

	[Fact]
	public void VectorInsertAndEraseAtBeginPlusAnOffsetUseTheIndex()
	{
		string java = PipelineTests.ToJava("#include <vector>\rvoid F(int i)\r{\r\tstd::vector<int> v;\r\tv.insert(v.begin(), 5);\r\tv.insert(v.begin() + i, 6);\r\tv.erase(v.begin() + i + 1);\r}");
		// An iterator of begin() plus an offset becomes that offset as an index, and begin() alone
		// becomes 0.
		Assert.Contains("\tv.add(0, 5);\n\tv.add(i, 6);\n\tv.remove(i + 1);\n", java);
	}

	[Fact]
	public void ARangeForOverAContainerDeclaresItsElementWithTheJavaType()
	{
		string java = PipelineTests.ToJava("#include <string>\r#include <vector>\rvoid F()\r{\r\tstd::vector<std::string> names;\r\tfor (const std::string& n : names)\r\t\tg(n);\r\tstd::vector<std::vector<int>> grid;\r\tfor (std::vector<int> row : grid)\r\t\tg(row);\r}");
		// The range-for element takes the Java type, with const and & dropped.
		Assert.Contains("\tfor (String n : names)\n", java);
		Assert.Contains("\tfor (ArrayList<Integer> row : grid)\n", java);
	}

	[Fact]
	public void AnAutoElementOfAVectorTakesTheElementTypeSoItsMembersAreConverted()
	{
		string java = PipelineTests.ToJava("#include <string>\r#include <vector>\rvoid F()\r{\r\tstd::vector<std::string> names;\r\tint total = 0;\r\tfor (const auto& n : names)\r\t\ttotal += n.size();\r\tstd::vector<std::vector<int>> grid;\r\tfor (auto& row : grid)\r\t\trow.push_back(1);\r\tauto first = names[0];\r\tbool e = first.empty();\r}");
		// auto becomes var, yet the element type is still known, so n.size() becomes n.length()
		// and row.push_back becomes row.add; a single-statement body also gains braces.
		Assert.Contains("\tfor (var n : names)\n\t{\n\t\ttotal += n.length();\n", java);
		Assert.Contains("\tfor (var row : grid)\n\t{\n\t\trow.add(1);\n", java);
		Assert.Contains("\tvar first = names.get(0);\n\tboolean e = first.isEmpty();\n", java);
	}

	[Fact]
	public void ACountUsedAsANumberIsOneOrZeroAndACountUsedAsATruthValueStaysAMembershipTest()
	{
		string java = PipelineTests.ToJava("#include <map>\r#include <set>\rvoid F(int k)\r{\r\tstd::map<int, int> m;\r\tstd::set<int> s;\r\tint c = m.count(k);\r\tc += s.count(k) + 1;\r\tbool b = !s.count(k);\r\tif (m.count(k))\r\t\tc++;\r}");
		// Where a number is expected, count becomes a ternary yielding 1 or 0. In a condition, or
		// after !, it stays a plain membership test.
		Assert.Contains("\tint c = (m.containsKey(k) ? 1 : 0);\n\tc += (s.contains(k) ? 1 : 0) + 1;\n\tboolean b = !s.contains(k);\n\tif (m.containsKey(k))\n", java);
	}

	[Fact]
	public void AppendAndPushBackOnAStringBecomeAnAddingAssignment()
	{
		string java = PipelineTests.ToJava("#include <string>\r#include <vector>\rclass Log\r{\r\tstd::string text;\r\tvoid Add(const std::string& word, char c)\r\t{\r\t\tstd::string s;\r\t\ts.append(word);\r\t\ts.push_back(c);\r\t\tthis->text.append(\"!\");\r\t\tstd::vector<std::string> lines;\r\t\tlines[0].append(word);\r\t}\r};");
		// append and push_back on a string become +=, but not on lines[0], because lines.get(0)
		// cannot be assigned to in Java.
		Assert.Contains("\t\ts += word;\n\t\ts += c;\n\t\tthis.text += \"!\";\n", java);
		Assert.DoesNotContain("lines.get(0) +=", java);
	}

	[Fact]
	public void ACharPointerSetFromACallIsAStringAndAPointerTakesTheArrayOrTheZeroItIsSetTo()
	{
		string java = PipelineTests.ToJava("#include <string>\rchar* get();\rclass Foo {};\rvoid F(std::string s)\r{\r\tconst char* p = s.c_str();\r\tchar* a = get();\r\tint arr[5];\r\tint* q = arr;\r\tint* ip = 0;\r\tdouble* dp = nullptr;\r\tFoo* fp = 0;\r}");
		Assert.Contains("\t\tString p = s;\n\t\tString a = get();\n", java);
		// A pointer set to 0 or nullptr becomes a plain number when it points to a number, and
		// null when it points to a class type.
		Assert.Contains("\t\tint[] q = arr;\n\t\tint ip = 0;\n\t\tdouble dp = 0;\n\t\tFoo fp = null;\n", java);
	}

	[Fact]
	public void ABraceListAssignedToAnExistingVectorOrObjectIsAConstructionFromTheList()
	{
		string java = PipelineTests.ToJava("#include <vector>\rclass Point\r{\rpublic:\r\tPoint() {}\r\tPoint(int a, int b) {}\r};\rvoid F()\r{\r\tstd::vector<int> v;\r\tv = {3, 4};\r\tv = {};\r\tPoint p;\r\tp = {1, 2};\r}");
		// Assigning a brace list to an existing vector builds a new ArrayList from the list, and
		// an empty list becomes the plain constructor; for Point the list becomes constructor
		// arguments.
		Assert.Contains("\t\tv = new ArrayList<Integer>(Arrays.asList(3, 4));\n\t\tv = new ArrayList<Integer>();\n", java);
		Assert.Contains("\t\tp = new Point(1, 2);\n", java);
	}

	[Fact]
	public void ABraceInitialiserOnAFieldOrLocalOfAClassTypeIsAConstruction()
	{
		string java = PipelineTests.ToJava("struct Point\r{\r\tint x;\r\tint y;\r};\rclass Holder\r{\r\tPoint q{1, 2};\r\tPoint r = {1, 2};\r\tvoid F()\r\t{\r\t\tint n{5};\r\t\tPoint b{1, 2};\r\t\tPoint d{};\r\t\tPoint c = {3, 4};\r\t}\r};");
		// Both field forms, q{1, 2} and = {1, 2}, become new Point(1, 2). A braced int is a plain
		// assignment, and empty braces call the no-argument constructor.
		Assert.Contains("\tprivate Point q = new Point(1, 2);\n\tprivate Point r = new Point(1, 2);\n", java);
		Assert.Contains("\t\tint n = 5;\n\t\tPoint b = new Point(1, 2);\n\t\tPoint d = new Point();\n\t\tPoint c = new Point(3, 4);\n", java);
	}

	[Fact]
	public void IndexersReturningEachOthersTypeDoNotRecurseForever()
	{
		string java = PipelineTests.ToJava("class B;\rclass A\r{\rpublic:\r\tB operator [](int i)\r\t{\r\t\treturn B();\r\t}\r};\rclass B\r{\rpublic:\r\tA operator [](int i)\r\t{\r\t\treturn A();\r\t}\r};\rvoid F()\r{\r\tA a;\r\tB b = a[1];\r}");
		// A's indexer returns B and B's returns A, and the test only needs the conversion to
		// finish and produce get(1).
		Assert.Contains("B b = a.get(1);", java);
	}

	[Fact]
	public void Float64TBecomesDouble()
	{
		string java = PipelineTests.ToJava("void F()\r{\r\tstd::float64_t x = 1.5;\r}");
		Assert.Contains("double x = 1.5;", java);
	}

	[Fact]
	public void ANestedVectorOfASizeGetsInnerListsOfThatSize()
	{
		string java = PipelineTests.ToJava("#include <vector>\rvoid f()\r{\r\tstd::vector<std::vector<int>> grid(3, std::vector<int>(4));\r\tgrid[1][2] = 5;\r}\r");
		// Without a fill value the two-argument nestedArrayList is used, and its helper fills each
		// inner list with (T)null.
		Assert.Contains("VectorHelper.nestedArrayList(3, 4);", java);
		Assert.Contains("temp.add(initializedArrayList(innerSize, (T)null));", java);
	}
}
