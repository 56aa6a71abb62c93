/// <summary>
/// Supplies a fixed catalogue of conversion examples, each keyed by a Sample value: a display
/// label, and a pair of strings holding C++ input and the Java text expected from converting it.
/// DisplayedName and GetSourceAndTarget switch over the same twelve Sample values in the same
/// order. GetSourceAndTarget passes each case to a private pair of methods that return string
/// literals. Nothing is cached or shared between calls, so callers may call these methods in any
/// order. Values outside the twelve cases yield empty strings rather than an exception.
/// </summary>
public static class Samples
{
	/// <summary>
	/// Maps a Sample value to its label with one switch case per sample. The labels are not derived
	/// from the enum member names: DefinesSample gives "Defines" and TypeDefSamples gives
	/// "TypeDef".
	/// </summary>
	public static string DisplayedName(Sample sample)
	{
		switch (sample)
		{
			case Sample.Arrays:
				return "Arrays";
			case Sample.Collections:
				return "Collections";
			case Sample.ConstructorsAndDestructors:
				// Unlike the other labels, this one contains a doubled ampersand, returned
				// character for character as written.
				return "Constructors && Destructors";
			case Sample.DeclspecProperties:
				return "Declspec Properties";
			case Sample.DefaultParameterValues:
				return "Default Parameter Values";
			case Sample.DefinesSample:
				return "Defines";
			case Sample.FunctionPointers:
				return "Function Pointers";
			case Sample.Indexers:
				return "Indexers";
			case Sample.Inheritance:
				return "Inheritance";
			case Sample.OperatorOverloading:
				return "Operator Overloading";
			case Sample.PureVirtualMethods:
				return "Pure Virtual Methods";
			case Sample.TypeDefSamples:
				return "TypeDef";
			// Any Sample value without a case here, including an integer cast to the enum, gets an
			// empty label rather than an exception. A new enum member must therefore be added both
			// here and in GetSourceAndTarget, or it shows blank.
			default:
				return "";
		}
	}

	/// <summary>
	/// Fills both out parameters for the chosen sample by calling its matching Source and Target
	/// methods. C# requires every path to assign both, which is why the default branch sets them
	/// too. For example, Sample.PureVirtualMethods yields a C++ class with two "= 0" methods as
	/// source and a Java interface declaring A and B as target.
	/// </summary>
	public static void GetSourceAndTarget(Sample sample, out string source, out string target)
	{
		switch (sample)
		{
			case Sample.Arrays:
				source = ArraysSource();
				target = ArraysTarget();
				break;

			case Sample.Collections:
				source = CollectionsSource();
				target = CollectionsTarget();
				break;

			case Sample.ConstructorsAndDestructors:
				source = ConstructorsAndDestructorsSource();
				target = ConstructorsAndDestructorsTarget();
				break;

			case Sample.DeclspecProperties:
				source = DeclspecPropertiesSource();
				target = DeclspecPropertiesTarget();
				break;

			case Sample.DefaultParameterValues:
				source = DefaultParameterValuesSource();
				target = DefaultParameterValuesTarget();
				break;

			case Sample.DefinesSample:
				source = DefinesSource();
				target = DefinesTarget();
				break;

			case Sample.FunctionPointers:
				source = FunctionPointersSource();
				target = FunctionPointersTarget();
				break;

			case Sample.Indexers:
				source = IndexersSource();
				target = IndexersTarget();
				break;

			case Sample.Inheritance:
				source = InheritanceSource();
				target = InheritanceTarget();
				break;

			case Sample.OperatorOverloading:
				source = OperatorOverloadingSource();
				target = OperatorOverloadingTarget();
				break;

			case Sample.PureVirtualMethods:
				source = PureVirtualMethodsSource();
				target = PureVirtualMethodsTarget();
				break;

			case Sample.TypeDefSamples:
				source = TypeDefSource();
				target = TypeDefTarget();
				break;
			// Unknown values get two empty strings instead of nulls, so callers can show or
			// compare them without null checks.
			default:
				source = "";
				target = "";
				break;
		}
	}

	/// <summary>
	/// C++ input using the __declspec(property) extension in two placements: before the accessors
	/// in class X, and after them in struct S. Like every sample string in this class, lines are
	/// separated by a lone carriage return, not CR LF.
	/// </summary>
	private static string DeclspecPropertiesSource()
	{
		return "class X\r{\rpublic:\r   int __declspec(property(get=get_Size, put=set_Size)) Size;\r\r   int get_Size()\r   {\r      return size_;\r   }\r   void set_Size(int size)\r   {\r      size_ = size;\r   }\r\rprivate:\r   int size_;\r};\r\rstruct S {\r   int i;\r   void putprop(int j) { \r      i = j;\r   }\r   int getprop() {\r      return i;\r   }\r\r   __declspec(property(get = getprop, put = putprop)) int the_prop;\r};";
	}

	/// <summary>
	/// Expected Java for the declspec sample: the property declarations disappear and the accessors
	/// become final get/set methods named after the property. Size becomes getSize and setSize;
	/// the_prop becomes getthe_prop and setthe_prop. Struct S becomes a class with public members.
	/// Bodies are indented with three spaces and then a tab, so exact comparisons depend on that
	/// mix.
	/// </summary>
	private static string DeclspecPropertiesTarget()
	{
		return "public class X\r{\r\r   public final int getSize()\r   {\r\t  return size_;\r   }\r   public final void setSize(int size)\r   {\r\t  size_ = size;\r   }\r\r   private int size_;\r}\r\rpublic class S\r{\r   public int i;\r   public final void setthe_prop(int j)\r   {\r\t  i = j;\r   }\r   public final int getthe_prop()\r   {\r\t  return i;\r   }\r\r}";
	}

	/// <summary>
	/// Smallest sample: a class whose only members are two pure virtual methods, one written "=0"
	/// and one "= 0", so both spellings are covered.
	/// </summary>
	private static string PureVirtualMethodsSource()
	{
		return "class PureVirtualMethods\r{\rpublic:\r\tvirtual void A()=0;\r\tvirtual void B() = 0;\r};";
	}

	/// <summary>
	/// A class made only of pure virtual methods is expected to become a Java interface, with
	/// virtual and "= 0" dropped and the methods left without bodies.
	/// </summary>
	private static string PureVirtualMethodsTarget()
	{
		return "public interface PureVirtualMethods\r{\r\tvoid A();\r\tvoid B();\r}";
	}

	/// <summary>
	/// Exercises the preprocessor: plain, text-replacement and constant defines, and function-like
	/// macros with token pasting (##), stringizing (#), charizing (#@) and __VA_ARGS__. It also
	/// covers #if/#elif chains with and without parentheses around defined, #ifdef, #ifndef,
	/// #undef, and comparisons against a redefined FOO. Inside this C# literal, \\n and \" are
	/// escapes, so the C++ text itself contains '\n' and a quoted "abc".
	/// </summary>
	private static string DefinesSource()
	{
		return "#define BLANK_TEXT\r#define XX YY\r#define TEST_STRING \"abc\"\r#define FOO 5\r#define PI 3.14159\r#define NEWLINE '\\n'\r#define MAX_TEST(y, z)y>z?y:z\rvoid Defines()\r{\r\tXX;\r\tx = PI * 3;\r\tx = s + NEWLINE;\r\tint i = MAX_TEST(2, 3);\r\r\t#if defined(XX)\r\t\t// ...\r\t#elif defined(FOO)\r\t\t// ...\r\t#elif defined(MAX_TEST)\r\t\t// ...\r\t#endif\r}\r\r#define CONCAT(x,y) x##y\rvoid Concat()\r{\r\ty = CONCAT(A, B);\r}\r\r#define STRINGIZE(s) #s\rvoid Stringize()\r{\r\ty = STRINGIZE(test);\r}\r\r#define CHARIZE(a) #@a\rvoid Charize()\r{\r\tx = CHARIZE(c);\r}\r\r#define VARIADIC(a, ...) SomeFunction(a, __VA_ARGS__)\rvoid Variadic()\r{\r\tVARIADIC(x, y, z);\r}\r\r#define FOO AAA\r\r#ifdef FOO\r\t// ...\r#elif defined(FOOBAR)\r\t// ...\r#elif ! defined(FOO)\r\t// ...\r#endif\r\r// don't need parentheses for the 'defined' arg:\r#if defined FOOBAR\r\t// ...\r#elif ! defined FOOBAR\r\t// ...\r#endif\r\r#undef FOO\r\r#ifndef FOO\r\t// ...\r#endif\r\r// testing specific values of the replacement-style defines:\r#if FOO == AAA\r\t// ...\r#elif FOO == BBB\r\t// ...\r#endif";
	}

	/// <summary>
	/// Expected Java: macros used as text are expanded in place and their original line is kept in
	/// a note. For example, MAX_TEST(2, 3) becomes 2 &gt; 3?2:3 and CONCAT(A, B) becomes AB. Value
	/// defines move into a final DefineConstants class with typed fields: TEST_STRING as String,
	/// FOO as int 5, PI as double and NEWLINE as char. Preprocessor conditionals survive only as
	/// commented-out lines, with defined(X) reduced to X.
	/// </summary>
	private static string DefinesTarget()
	{
		return "//#define BLANK_TEXT\r// C++ TO JAVA CONVERTER NOTE: The following #define macro was replaced in-line:\r// ORIGINAL LINE: #define XX YY\r// C++ TO JAVA CONVERTER NOTE: The following #define macro was replaced in-line:\r// ORIGINAL LINE: #define MAX_TEST(y, z)y>z?y:z\rprivate void Defines()\r{\r\tYY;\r\tx = DefineConstants.PI * 3;\r\tx = s + DefineConstants.NEWLINE;\r\tint i = 2 > 3?2:3;\r\r// C++ TO JAVA CONVERTER TASK: There is no preprocessor in Java:\r\t//#if XX\r\t\t// ...\r\t//#elif FOO\r\t\t// ...\r\t//#elif MAX_TEST\r\t\t// ...\r\t//#endif\r}\r\r// C++ TO JAVA CONVERTER NOTE: The following #define macro was replaced in-line:\r// ORIGINAL LINE: #define CONCAT(x,y) x##y\rprivate void Concat()\r{\r\ty = AB;\r}\r\r// C++ TO JAVA CONVERTER NOTE: The following #define macro was replaced in-line:\r// ORIGINAL LINE: #define STRINGIZE(s) #s\rprivate void Stringize()\r{\r\ty = \"test\";\r}\r\r// C++ TO JAVA CONVERTER NOTE: The following #define macro was replaced in-line:\r// ORIGINAL LINE: #define CHARIZE(a) #@a\rprivate void Charize()\r{\r\tx = 'c';\r}\r\r// C++ TO JAVA CONVERTER NOTE: The following #define macro was replaced in-line:\r// ORIGINAL LINE: #define VARIADIC(a, ...) SomeFunction(a, __VA_ARGS__)\rprivate void Variadic()\r{\r\tSomeFunction(x, y, z);\r}\r\r// C++ TO JAVA CONVERTER NOTE: The following #define macro was replaced in-line:\r// ORIGINAL LINE: #define FOO AAA\r\r// C++ TO JAVA CONVERTER TASK: There is no preprocessor in Java:\r//#if FOO\r\t// ...\r//#elif FOOBAR\r\t// ...\r//#elif ! FOO\r\t// ...\r//#endif\r\r// don't need parentheses for the 'defined' arg:\r// C++ TO JAVA CONVERTER TASK: There is no preprocessor in Java:\r//#if FOOBAR\r\t// ...\r//#elif ! FOOBAR\r\t// ...\r//#endif\r\r// C++ TO JAVA CONVERTER TASK: There is no preprocessor in Java:\r//#undefine FOO\r\r// C++ TO JAVA CONVERTER TASK: There is no preprocessor in Java:\r//#if ! FOO\r\t// ...\r//#endif\r\r// testing specific values of the replacement-style defines:\r// C++ TO JAVA CONVERTER TASK: There is no preprocessor in Java:\r//#if FOO == AAA\r\t// ...\r//#elif FOO == BBB\r\t// ...\r//#endif\r\rfinal class DefineConstants\r{\r\tpublic static final String TEST_STRING = \"abc\";\r\tpublic static final int FOO = 5;\r\tpublic static final double PI = 3.14159;\r\tpublic static final char NEWLINE = '\\n';\r}";
	}

	/// <summary>
	/// Covers fixed-size and unsized arrays as fields, parameters and locals. This includes char
	/// arrays filled from brace lists and from string literals, a char pointer to a literal, and
	/// two-dimensional arrays with and without initializers.
	/// </summary>
	private static string ArraysSource()
	{
		return "class Arrays\r{\r\tint x1[2];\r\tint x2[2][3];\r\r\tvoid LocalArrays(int p1[], int p2[2], int p3[][2], int p4[2][3])\r\t{\r\t\tchar c1[] = {'s', 'a', 'm', 'p', 'l', 'e', '\\0'};\r\t\tchar c2[7] = {'s', 'a', 'm', 'p', 'l', 'e', '\\0'};\r\t\tchar c3[] = \"sample string\";\r\t\tchar c4[14] = \"sample string\";\r\t\tchar *c5 = \"sample string\";\r\r\t\tint x1[3];\r\t\tint y1[3] = {1,2,3};\r\t\tint z1[] = {1,2};\r\r\t\tint w1[2][3];\r\t\tint w2[2][3] = {{1,2,3}, {4,5,6}};\r\t\tint w3[][3] = {{1,2,3}, {4,5,6}};\r\t}\r};";
	}

	/// <summary>
	/// Expected Java: sizes move from the declarator into new int[n] expressions, and parameter
	/// sizes are dropped. Null-terminated char arrays become final String values, so {'s', 'a',
	/// 'm', 'p', 'l', 'e', '\0'} turns into "sample" without the terminator. The char pointer c5
	/// becomes a non-final String.
	/// </summary>
	private static string ArraysTarget()
	{
		return "public class Arrays\r{\r\tprivate int[] x1 = new int[2];\r\tprivate int[][] x2 = new int[2][3];\r\r\tprivate void LocalArrays(int[] p1, int[] p2, int[][] p3, int[][] p4)\r\t{\r\t\tfinal String c1 = \"sample\";\r\t\tfinal String c2 = \"sample\";\r\t\tfinal String c3 = \"sample string\";\r\t\tfinal String c4 = \"sample string\";\r\t\tString c5 = \"sample string\";\r\r\t\tint[] x1 = new int[3];\r\t\tint[] y1 = {1, 2, 3};\r\t\tint[] z1 = {1, 2};\r\r\t\tint[][] w1 = new int[2][3];\r\t\tint[][] w2 =\r\t\t{\r\t\t\t{1, 2, 3},\r\t\t\t{4, 5, 6}\r\t\t};\r\t\tint[][] w3 =\r\t\t{\r\t\t\t{1, 2, 3},\r\t\t\t{4, 5, 6}\r\t\t};\r\t}\r}";
	}

	/// <summary>
	/// A derived class with a public base and two overrides, one also marked final, testing how
	/// override and final specifiers carry across.
	/// </summary>
	private static string InheritanceSource()
	{
		return "class DerivedClass : public BaseClass\r{\rpublic:\r\tvirtual void MethodOverrideOne() override\r\t{\r\t}\r\tvirtual void MethodOverrideTwo() final override\r\t{\r\t}\r};";
	}

	private static string InheritanceTarget()
	{
		return "public class DerivedClass extends BaseClass\r{\r\t@Override\r\tpublic void MethodOverrideOne()\r\t{\r\t}\r\t@Override\r\tpublic final void MethodOverrideTwo()\r\t{\r\t}\r}";
	}

	/// <summary>
	/// Uses std::vector and std::unordered_map through construction, push_back, indexed reads and
	/// writes, insert with make_pair, size, empty and erase. It then covers brace-list
	/// initialization with and without std:: qualification, including empty braces.
	/// </summary>
	private static string CollectionsSource()
	{
		return "#include <string>\r#include <unordered_map>\r#include <vector>\r\rclass CollectionsDemo\r{\rprivate:\r\tvoid VectorsAndMaps()\r\t{\r\t\tstd::vector<int> myList = std::vector<int>();\r\t\tmyList.push_back(1);\r\t\tint i = 1;\r\t\tmyList[0] = i;\r\t\ti = myList[0];\r\r\t\tstd::unordered_map<std::wstring, int> myDictionary = std::unordered_map<std::wstring, int>();\r\t\tstd::wstring s = L\"test\";\r\t\tmyDictionary.insert(std::make_pair(s, 1));\r\t\tmyDictionary[s] = 2;\r\t\tint j = myDictionary[s];\r\t\tj = myDictionary.size();\r\t\tbool b = myDictionary.empty();\r\t\tmyDictionary.erase(s);\r\t}\r\r\tvoid VectorAndMapInitialization()\r\t{\r\t\tstd::vector<int> v1 = { 1, 2, 3 };\r\t\tvector<int> v2 = {}; // no elements\r\r\t\tstd::unordered_map<string, string> map1 = { {\"Key1\", \"Value1\"}, {\"Key2\", \"Value2\"} };\r\t\tunordered_map<string, string> map2 = {}; // no elements\r\t}\r};";
	}

	/// <summary>
	/// Expected Java: vector maps to ArrayList and unordered_map to HashMap with boxed type
	/// arguments, and std::wstring and string become String. Indexing splits by direction:
	/// myList[0] = i becomes set(0, i) and i = myList[0] becomes get(0). Both insert and
	/// myDictionary[s] = 2 become put. Brace lists become Arrays.asList or Map.ofEntries wrapped in
	/// a constructor call, which is why java.util.* is imported.
	/// </summary>
	private static string CollectionsTarget()
	{
		return "import java.util.*;\r\rpublic class CollectionsDemo\r{\r\tprivate void VectorsAndMaps()\r\t{\r\t\tArrayList<Integer> myList = new ArrayList<Integer>();\r\t\tmyList.add(1);\r\t\tint i = 1;\r\t\tmyList.set(0, i);\r\t\ti = myList.get(0);\r\r\t\tHashMap<String, Integer> myDictionary = new HashMap<String, Integer>();\r\t\tString s = \"test\";\r\t\tmyDictionary.put(s, 1);\r\t\tmyDictionary.put(s, 2);\r\t\tint j = myDictionary.get(s);\r\t\tj = myDictionary.size();\r\t\tboolean b = myDictionary.isEmpty();\r\t\tmyDictionary.remove(s);\r\t}\r\r\tprivate void VectorAndMapInitialization()\r\t{\r\t\tArrayList<Integer> v1 = new ArrayList<Integer>(Arrays.asList(1, 2, 3));\r\t\tArrayList<Integer> v2 = new ArrayList<Integer>(); // no elements\r\r\t\tHashMap<String, String> map1 = new HashMap<String, String>(Map.ofEntries(Map.entry(\"Key1\", \"Value1\"), Map.entry(\"Key2\", \"Value2\")));\r\t\tHashMap<String, String> map2 = new HashMap<String, String>(); // no elements\r\t}\r}";
	}

	/// <summary>
	/// Declares the same pointer-to-member-function type twice, once with typedef and once with a
	/// using alias. It then takes the address of a member and calls it through this-&gt;*.
	/// </summary>
	private static string FunctionPointersSource()
	{
		return "class FunctionPointers\r{\r\ttypedef void(FunctionPointers::*Foo1)();\r\tusing Foo2 = void(FunctionPointers::*)();\r\r\tvoid method()\r\t{\r\t\tFoo1 Ptr1 = &FunctionPointers::matchedMethod;\r\t\t(this->*Ptr1)();\r\r\t\tFoo2 Ptr2 = &FunctionPointers::matchedMethod;\r\t\t(this->*Ptr2)();\r\t}\r\r\tvoid matchedMethod()\r\t{\r\t}\r};";
	}

	private static string FunctionPointersTarget()
	{
		return "public class FunctionPointers\r{\r\t@FunctionalInterface\r\tprivate interface Foo1\r\t{\r\t\tvoid invoke();\r\t}\r\r\t@FunctionalInterface\r\tprivate interface Foo2\r\t{\r\t\tvoid invoke();\r\t}\r\r\r\tprivate void method()\r\t{\r\t\tFoo1 Ptr1 = this::matchedMethod;\r\t\tPtr1.invoke();\r\r\t\tFoo2 Ptr2 = this::matchedMethod;\r\t\tPtr2.invoke();\r\t}\r\r\tprivate void matchedMethod()\r\t{\r\t}\r}";
	}

	/// <summary>
	/// A constructor and three methods with default arguments, ranging from a single defaulted
	/// parameter to one required parameter followed by two defaulted ones.
	/// </summary>
	private static string DefaultParameterValuesSource()
	{
		return "class Sample\r{\rpublic:\r\r\tSample(int i = 0)\r\t{\r\t}\r\r\tvoid Method1(int i = 0)\r\t{\r\t}\r\r\tvoid Method2(int i = 0, int j = 1)\r\t{\r\t}\r\r\tvoid Method3(int i, int j = 1, int k = 2)\r\t{\r\t}\r};";
	}

	/// <summary>
	/// Expected Java: each defaulted trailing parameter adds an overload that forwards to the full
	/// signature with the default filled in, listed from the longest shortened form down. For
	/// Method3(int i, int j = 1, int k = 2), Method3(i, j) calls Method3(i, j, 2) and Method3(i)
	/// calls Method3(i, 1, 2). The constructor forwards with this(0).
	/// </summary>
	private static string DefaultParameterValuesTarget()
	{
		return "public class Sample\r{\r\r\tpublic Sample()\r\t{\r\t\tthis(0);\r\t}\r// C++ TO JAVA CONVERTER NOTE: Java does not allow default values for parameters. Overloaded methods are inserted above:\r// ORIGINAL LINE: Sample(int i = 0)\r\tpublic Sample(int i)\r\t{\r\t}\r\r\tpublic final void Method1()\r\t{\r\t\tMethod1(0);\r\t}\r// C++ TO JAVA CONVERTER NOTE: Java does not allow default values for parameters. Overloaded methods are inserted above:\r// ORIGINAL LINE: void Method1(int i = 0)\r\tpublic final void Method1(int i)\r\t{\r\t}\r\r\tpublic final void Method2(int i)\r\t{\r\t\tMethod2(i, 1);\r\t}\r\tpublic final void Method2()\r\t{\r\t\tMethod2(0, 1);\r\t}\r// C++ TO JAVA CONVERTER NOTE: Java does not allow default values for parameters. Overloaded methods are inserted above:\r// ORIGINAL LINE: void Method2(int i = 0, int j = 1)\r\tpublic final void Method2(int i, int j)\r\t{\r\t}\r\r\tpublic final void Method3(int i, int j)\r\t{\r\t\tMethod3(i, j, 2);\r\t}\r\tpublic final void Method3(int i)\r\t{\r\t\tMethod3(i, 1, 2);\r\t}\r// C++ TO JAVA CONVERTER NOTE: Java does not allow default values for parameters. Overloaded methods are inserted above:\r// ORIGINAL LINE: void Method3(int i, int j = 1, int k = 2)\r\tpublic final void Method3(int i, int j, int k)\r\t{\r\t}\r}";
	}

	/// <summary>
	/// Covers inline and out-of-line constructors and virtual destructors, and member initializer
	/// lists including a const member and a NULL pointer. It also includes a nested class built
	/// with direct, copy and mixed multi-variable declarations.
	/// </summary>
	private static string ConstructorsAndDestructorsSource()
	{
		return "class ClassOne\r{\rpublic:\r\tClassOne()\r\t{\r\t}\r\tvirtual ~ClassOne()\r\t{\r\t}\r};\rclass ClassTwo\r{\rpublic:\r\tClassTwo();\r\tvirtual ~ClassTwo();\r};\r\rClassTwo::ClassTwo()\r{\r}\rClassTwo::~ClassTwo()\r{\r}\r\r// member initialization syntax:\rclass MemberInit\r{\r\tint m_val1;\r\tint m_val2;\r\tFoo m_obj1;\r\tFoo *m_pointer;\r\tconst int constant;\r\r\tMemberInit(int value1) : m_val1(value1), m_val2(2)\r\t{\r\t}\r\r\tMemberInit() : m_obj1(1,2), m_val1(1), m_val2(2)\r\t{\r\t}\r\r\tMemberInit() : m_pointer(NULL), constant( 1 )\r\t{\r\t}\r};\r\r// calling constructors\rclass ExternalFoo\r{\r\tclass InternalFoo\r\t{\r\t\tint m_value;\r\tpublic:\r\t\tInternalFoo(int x): m_value(x)\r\t\t{\r\t\t}\r\t};\r\tvoid CallInternalFoo()\r\t{\r\t\t// short version:\r\t\tInternalFoo y(1);\r\t\t// long version:\r\t\tInternalFoo z = InternalFoo(1);\r\r\t\t// multiple variables declared, some using constructor, some not:\r\t\tInternalFoo u(1), v, w(2), x = f(g);\r\t}\r};";
	}

	/// <summary>
	/// Expected Java: a class with a destructor implements Closeable, and the destructor becomes
	/// close(). Initializer lists become this.field assignments in the constructor body, a by-value
	/// Foo field gets a default new Foo(), and the const member becomes private final. The nested
	/// class becomes private static, and "InternalFoo u(1), v, w(2), x = f(g)" splits into separate
	/// statements, with new calls for u, v and w.
	/// </summary>
	private static string ConstructorsAndDestructorsTarget()
	{
		return "import java.io.*;\r\rpublic class ClassOne implements Closeable\r{\r\tpublic ClassOne()\r\t{\r\t}\r\tpublic void close()\r\t{\r\t}\r}\rpublic class ClassTwo implements Closeable\r{\r\tpublic ClassTwo()\r\t{\r\t}\r\r\tpublic void close()\r\t{\r\t}\r}\r\r// member initialization syntax:\rpublic class MemberInit\r{\r\tprivate int m_val1;\r\tprivate int m_val2;\r\tprivate Foo m_obj1 = new Foo();\r\tprivate Foo m_pointer;\r\tprivate final int constant;\r\r\tprivate MemberInit(int value1)\r\t{\r\t\tthis.m_val1 = value1;\r\t\tthis.m_val2 = 2;\r\t}\r\r\tprivate MemberInit()\r\t{\r\t\tthis.m_obj1 = new Foo(1,2);\r\t\tthis.m_val1 = 1;\r\t\tthis.m_val2 = 2;\r\t}\r\r\tprivate MemberInit()\r\t{\r\t\tthis.m_pointer = null;\r\t\tthis.constant = 1;\r\t}\r}\r\r// calling constructors\rpublic class ExternalFoo\r{\r\tprivate static class InternalFoo\r\t{\r\t\tprivate int m_value;\r\t\tpublic InternalFoo(int x)\r\t\t{\r\t\t\tthis.m_value = x;\r\t\t}\r\t}\r\tprivate void CallInternalFoo()\r\t{\r\t\t// short version:\r\t\tInternalFoo y = new InternalFoo(1);\r\t\t// long version:\r\t\tInternalFoo z = new InternalFoo(1);\r\r\t\t// multiple variables declared, some using constructor, some not:\r\t\tInternalFoo u = new InternalFoo(1);\r\t\tInternalFoo v = new InternalFoo();\r\t\tInternalFoo w = new InternalFoo(2);\r\t\tInternalFoo x = f(g);\r\t}\r}";
	}

	/// <summary>
	/// A typedef for signed long int used as a field, parameter and local type, plus a typedef'd
	/// struct and an enum with an int underlying type whose typedef adds no new name.
	/// </summary>
	private static string TypeDefSource()
	{
		return "typedef signed long int LONG;\rclass TypeDef\r{\r\tLONG thisfield;\r\tvoid Method(LONG thisparam)\r\t{\r\t\tLONG thislocal;\r\t}\r};\r\r// typedef used in a redundant manner:\rtypedef struct SomeStruct\r{\r\tint a;\r\tint b;\r};\rtypedef enum SomeEnum:int\r{\r\ta, b, c\r};";
	}

	/// <summary>
	/// Expected Java: the LONG alias is replaced by int everywhere, and the struct becomes a class
	/// with public fields. The enum gains SIZE, a getValue returning ordinal(), and a forValue that
	/// indexes values(), so forValue(1) yields b.
	/// </summary>
	private static string TypeDefTarget()
	{
		return "public class TypeDef\r{\r\tprivate int thisfield;\r\tprivate void Method(int thisparam)\r\t{\r\t\tint thislocal;\r\t}\r}\r\r// typedef used in a redundant manner:\rpublic class SomeStruct\r{\r\tpublic int a;\r\tpublic int b;\r}\rpublic enum SomeEnum\r{\r\ta,\r\tb,\r\tc;\r\r\tpublic static final int SIZE = java.lang.Integer.SIZE;\r\r\tpublic int getValue()\r\t{\r\t\treturn this.ordinal();\r\t}\r\r\tpublic static SomeEnum forValue(int value)\r\t{\r\t\treturn values()[value];\r\t}\r}";
	}

	/// <summary>
	/// Declares and defines overloads of arithmetic, bitwise, logical, relational and unary
	/// operators on OpSample, then uses them from another class. This includes prefix and postfix
	/// ++ and --, and %, &lt;&lt; and &gt;&gt; with an int right operand.
	/// </summary>
	private static string OperatorOverloadingSource()
	{
		return "class OpSample\r{\rpublic:\r\tOpSample operator+(OpSample other_instance);\r\tOpSample operator-(OpSample other_instance);\r\tOpSample operator*(OpSample other_instance);\r\tOpSample operator/(OpSample other_instance);\r\tbool operator ==(OpSample other_instance);\r\tbool operator !=(OpSample other_instance);\r\tOpSample operator ++();\r\tOpSample operator --();\r\tOpSample operator %(OpSample other_instance);\r\tOpSample operator ^(OpSample other_instance);\r\tbool operator &(OpSample other_instance);\r\tbool operator |(OpSample other_instance);\r\tOpSample operator <<(OpSample other_instance);\r\tOpSample operator >>(OpSample other_instance);\r\tbool operator >(OpSample other_instance);\r\tbool operator <(OpSample other_instance);\r\tbool operator >=(OpSample other_instance);\r\tbool operator <=(OpSample other_instance);\r\tOpSample operator ~();\r\tbool operator !();\r\tbool operator &&(OpSample other_instance);\r\tbool operator ||(OpSample other_instance);\r};\r\rOpSample OpSample::operator+(OpSample other){}\rOpSample OpSample::operator-(OpSample other){}\rOpSample OpSample::operator*(OpSample other){}\rOpSample OpSample::operator/(OpSample other){}\rbool OpSample::operator ==(OpSample other){}\rbool OpSample::operator !=(OpSample other){}\rOpSample OpSample::operator ++(){}\rOpSample OpSample::operator --(){}\rOpSample OpSample::operator %(OpSample other){}\rOpSample OpSample::operator ^(OpSample other){}\rbool OpSample::operator &(OpSample other){}\rbool OpSample::operator |(OpSample other){}\rOpSample OpSample::operator <<(OpSample other){}\rOpSample OpSample::operator >>(OpSample other){}\rbool OpSample::operator >(OpSample other){}\rbool OpSample::operator <(OpSample other){}\rbool OpSample::operator >=(OpSample other){}\rbool OpSample::operator <=(OpSample other){}\rOpSample OpSample::operator ~(){}\rbool OpSample::operator !(){}\rbool OpSample::operator &&(OpSample other){}\rbool OpSample::operator ||(OpSample other){}\r\rclass OperatorCalls\r{\r\tvoid Method()\r\t{\r\t\tOpSample o;\r\r\t\t// binary operators:\r\t\tx = o + o;\r\t\tx = o - o;\r\t\tx = o * o;\r\t\tx = o / o;\r\t\tx = o % 2;\r\t\tx = o & o;\r\t\tx = o | o;\r\t\tx = o << 2;\r\t\tx = o >> 2;\r\t\tx = o ^ o;\r\r\t\t// unary operators:\r\t\tx = !o;\r\t\tx = ~o;\r\t\tx = ++o;\r\t\tx = o++;\r\t\tx = --o;\r\t\tx = o--;\r\r\t\t// relational operators:\r\t\tOpSample u;\r\t\tx = o == u;\r\t\tx = o != u;\r\t\tx = o < u;\r\t\tx = o <= u;\r\t\tx = o > u;\r\t\tx = o >= u;\r\t}\r};";
	}

	/// <summary>
	/// Expected Java: each operator becomes a named method, such as operator+ to add and
	/// operator&lt; to lessThan, and the class implements Comparable with compareTo built from
	/// lessThan in both directions. Prefix ++o becomes x = o.increment(), while postfix o++ expands
	/// to "x = o;" followed by "o.increment();". Declared locals such as o and u gain new
	/// OpSample().
	/// </summary>
	private static string OperatorOverloadingTarget()
	{
		return "public class OpSample implements Comparable<OpSample>\r{\r\tpublic int compareTo(OpSample otherInstance)\r\t{\r\t\tif (lessThan(otherInstance))\r\t\t{\r\t\t\treturn -1;\r\t\t}\r\t\telse if (otherInstance.lessThan(this))\r\t\t{\r\t\t\treturn 1;\r\t\t}\r\r\t\treturn 0;\r\t}\r\r\tpublic OpSample add(OpSample other)\r\t{\r\t}\r\r\tpublic OpSample subtract(OpSample other)\r\t{\r\t}\r\r\tpublic OpSample multiply(OpSample other)\r\t{\r\t}\r\r\tpublic OpSample divide(OpSample other)\r\t{\r\t}\r\r\tpublic boolean equalsTo(OpSample other)\r\t{\r\t}\r\r\tpublic boolean notEqualsTo(OpSample other)\r\t{\r\t}\r\r\tpublic OpSample increment()\r\t{\r\t}\r\r\tpublic OpSample decrement()\r\t{\r\t}\r\r\tpublic OpSample modulus(OpSample other)\r\t{\r\t}\r\r\tpublic OpSample exclusiveOr(OpSample other)\r\t{\r\t}\r\r\tpublic boolean bitwiseAnd(OpSample other)\r\t{\r\t}\r\r\tpublic boolean bitwiseOr(OpSample other)\r\t{\r\t}\r\r\tpublic OpSample leftShift(OpSample other)\r\t{\r\t}\r\r\tpublic OpSample rightShift(OpSample other)\r\t{\r\t}\r\r\tpublic boolean greaterThan(OpSample other)\r\t{\r\t}\r\r\tpublic boolean lessThan(OpSample other)\r\t{\r\t}\r\r\tpublic boolean greaterThanOrEqualTo(OpSample other)\r\t{\r\t}\r\r\tpublic boolean lessThanOrEqualTo(OpSample other)\r\t{\r\t}\r\r\tpublic OpSample onesComplement()\r\t{\r\t}\r\r\tpublic boolean not()\r\t{\r\t}\r\r\tpublic boolean logicalAnd(OpSample other)\r\t{\r\t}\r\r\tpublic boolean logicalOr(OpSample other)\r\t{\r\t}\r}\r\rpublic class OperatorCalls\r{\r\tprivate void Method()\r\t{\r\t\tOpSample o = new OpSample();\r\r\t\t// binary operators:\r\t\tx = o.add(o);\r\t\tx = o.subtract(o);\r\t\tx = o.multiply(o);\r\t\tx = o.divide(o);\r\t\tx = o.modulus(2);\r\t\tx = o.bitwiseAnd(o);\r\t\tx = o.bitwiseOr(o);\r\t\tx = o.leftShift(2);\r\t\tx = o.rightShift(2);\r\t\tx = o.exclusiveOr(o);\r\r\t\t// unary operators:\r\t\tx = o.not();\r\t\tx = o.onesComplement();\r\t\tx = o.increment();\r\t\tx = o;\r\t\to.increment();\r\t\tx = o.decrement();\r\t\tx = o;\r\t\to.decrement();\r\r\t\t// relational operators:\r\t\tOpSample u = new OpSample();\r\t\tx = o.equalsTo(u);\r\t\tx = o.notEqualsTo(u);\r\t\tx = o.lessThan(u);\r\t\tx = o.lessThanOrEqualTo(u);\r\t\tx = o.greaterThan(u);\r\t\tx = o.greaterThanOrEqualTo(u);\r\t}\r}";
	}

	/// <summary>
	/// Three forms of operator[] over an int array: one returning by value, one returning by
	/// reference for writing, and one declared in the class but defined outside it.
	/// </summary>
	private static string IndexersSource()
	{
		return "class indexers\r{\rpublic:\r\t// default indexer via operator overload:\r\tint z[10];\r\tint operator[](int i)\r\t{\r\t\treturn z[i];\r\t}\r\r\t// writable indexer:\r\tint &operator[](int i)\r\t{\r\t\treturn z[i];\r\t}\r\r\t// default indexer via operator overload with separate declaration and implementation:\r\tint operator[](int i);\r};\r\rint indexers::operator[](int i)\r{\r\treturn z[i];\r}";
	}

	/// <summary>
	/// Expected Java: operator[] becomes a get(int) method, and the reference-returning form also
	/// gets a set(int i, int value) that stores into z[i]. The array field gets new int[10].
	/// </summary>
	private static string IndexersTarget()
	{
		return "public class indexers\r{\r\t// default indexer via operator overload:\r\tpublic int[] z = new int[10];\r\tpublic final int get(int i)\r\t{\r\t\treturn z[i];\r\t}\r\r\t// writable indexer:\r\tpublic final int get(int i)\r\t{\r\t\treturn z[i];\r\t}\r\tpublic final void set(int i, int value)\r\t{\r\t\tz[i] = value;\r\t}\r\r\t// default indexer via operator overload with separate declaration and implementation:\r\tpublic final int get(int i)\r\t{\r\t\treturn z[i];\r\t}\r}";
	}
}
