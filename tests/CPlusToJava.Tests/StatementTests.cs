/*
 * Unit tests that call single conversion steps directly on one line or on a short list of lines,
 * without the full pipeline. Each step rewrites a string passed by ref, and the tests check the
 * result. They include cases that must be left alone: partial word matches, calls with the wrong
 * number of arguments, and text inside string literals.
 */
using System.Collections.Generic;
using Xunit;

public class StatementTests
{
	[Fact]
	public void DeclspecPropertyUsesBecomeGetAndSetCalls()
	{
		string line = "\tthis->Size = size_ + 1;";
		// The second argument is the index just past this, and from there the member named Size is
		// rewritten. An assignment becomes a setter call that takes the right-hand side, and ->
		// becomes a dot.
		_g2608._g2612(ref line, line.IndexOf("this") + "this".Length, "Size", "get", "set");
		Assert.Equal("\tthis.setSize(size_ + 1);", line);

		line = "\tint n = this.Size * 2;";
		_g2608._g2612(ref line, line.IndexOf("this") + "this".Length, "Size", "get", "set");
		Assert.Equal("\tint n = this.getSize() * 2;", line);

		line = "\tthis->the_prop += 3;";
		_g2608._g2612(ref line, line.IndexOf("this") + "this".Length, "the_prop", "get", "set");
		// The prefixes are joined to the name as given, with no capitalising, so the_prop gives
		// setthe_prop, and += expands to set(get() + 3).
		Assert.Equal("\tthis.setthe_prop(this.getthe_prop() + 3);", line);

		line = "\tif (this->Sizes == 1)";
		_g2608._g2612(ref line, line.IndexOf("this") + "this".Length, "Size", "get", "set");
		// Sizes only starts with Size, so nothing changes, not even the arrow.
		Assert.Equal("\tif (this->Sizes == 1)", line);
	}

	[Fact]
	public void MemberUsedWithoutCallBecomesAccessorCall()
	{
		string line = "x.count++;";
		// The last argument is where the member starts, 2 in x.count++. That occurrence keeps its
		// x. qualifier, and ++ becomes set(get() + 1).
		_g2608._g2615(ref line, "count", "getCount", "setCount", 2);
		Assert.Equal("x.setCount(x.getCount() + 1);", line);

		line = "if (count == 2) f(count, 1);";
		// Starting at 4 rewrites only the count in the condition; the count passed to f is left
		// alone.
		_g2608._g2615(ref line, "count", "getCount", "setCount", 4);
		Assert.Equal("if (getCount() == 2) f(count, 1);", line);
	}

	[Fact]
	public void StreamReadCallsAreRenamedOnlyWithMatchingArgumentCount()
	{
		string line = "c = cin.get(); cin.get(ch); d = std::cin.get();";
		// Only calls with exactly the given number of arguments, here 0, are renamed, so
		// cin.get(ch) stays. std::cin.get is not matched by the unqualified name and needs its own
		// call.
		_g2608._g2619(ref line, "cin.get", "System.in.read", 0);
		Assert.Equal("c = System.in.read(); cin.get(ch); d = std::cin.get();", line);

		_g2608._g2619(ref line, "std::cin.get", "System.in.read", 0);
		Assert.Equal("c = System.in.read(); cin.get(ch); d = System.in.read();", line);

		line = "s = \"cin.get()\";";
		_g2608._g2619(ref line, "cin.get", "System.in.read", 0);
		// Text inside a string literal is never rewritten.
		Assert.Equal("s = \"cin.get()\";", line);
	}

	[Fact]
	public void FunctionTryBlockKeepsBodyAndCommentsOutHandler()
	{
		List<string> lines = new List<string> { "void f() try", "{", "\tg(\"}\");", "} catch (...) {", "\th();", "}", "int x;" };
		string header = lines[0];

		// The } inside the string literal at list index 2 is skipped, so the try block ends at
		// index 3.
		Assert.Equal(3, Function_Try_Block.Find_Block_End(lines, 0));
		// Convert drops try from the header copy only and splits the closing line so that catch
		// starts its own line, which shifts the later entries down by one.
		Function_Try_Block.Convert(ref header, lines, 0);
		Assert.Equal("void f()", header);
		Assert.Equal(new List<string> { "void f() try", "{", "\tg(\"}\");", "}", "catch (...) {", "\th();", "}", "int x;" }, lines);

		// The caller comments out the catch line itself. Comment_Out_Handler then comments out the
		// handler's body and closing brace and stops there, leaving int x; intact.
		lines[4] = COMMENTS.Comment_Out(lines[4]);
		Function_Try_Block.Comment_Out_Handler(lines, 4);
		Assert.Equal(COMMENTS.Comment_Out("\th();"), lines[5]);
		Assert.Equal(COMMENTS.Comment_Out("}"), lines[6]);
		Assert.Equal("int x;", lines[7]);
	}

	[Fact]
	public void NumericLiteralTypesAndValues()
	{
		// Suffixes decide the type: ul gives UnsignedLong, f gives Float, and an exponent with no
		// suffix gives Double.
		Assert.True(NumericLiterals.TryGetLiteralType("42", out _g270 type));
		Assert.Equal(_g270.Int, type);
		Assert.True(NumericLiterals.TryGetLiteralType("0xFFul", out type));
		Assert.Equal(_g270.UnsignedLong, type);
		Assert.True(NumericLiterals.TryGetLiteralType("1.5f", out type));
		Assert.Equal(_g270.Float, type);
		Assert.True(NumericLiterals.TryGetLiteralType("2e3", out type));
		Assert.Equal(_g270.Double, type);
		Assert.False(NumericLiterals.IsNumericLiteral("x1"));
		Assert.False(NumericLiterals.IsNumericLiteral("12abc"));
		// A 0x prefix is read as hexadecimal and a leading 0 as octal, so 010 is 8. The L suffix
		// of a negative value is dropped.
		Assert.Equal(255, NumericLiterals.ParseInteger("0xff"));
		Assert.Equal(8, NumericLiterals.ParseInteger("010"));
		Assert.Equal(-12, NumericLiterals.ParseInteger("-12L"));
		Assert.Equal(2, NumericLiterals.CountHexDigits("\\x41\"", 1));
		Assert.Equal(4, NumericLiterals.CountHexDigits("\\u00e9AB", 1));
	}

	[Fact]
	public void ParameterNameStandsBeforeItsDefaultValue()
	{
		// The name is the last word before any default value. The & is stripped, and an = inside
		// == or inside a string literal is not taken as the start of the default. Passing 8, the
		// text's length, gives the same name as -1.
		Assert.Equal("count", ParameterParser.GetName("const std::vector<int> &count", -1));
		Assert.Equal("flag", ParameterParser.GetName("bool flag = x == \"a=b\"", -1));
		Assert.Equal("size", ParameterParser.GetName("int size", 8));
	}

	[Fact]
	public void ContainerInitializerListsBecomeConstructorCalls()
	{
		string value = "{ 1, 2,3 }";
		// A brace list becomes a constructor call on the given collection and type arguments, with
		// the elements respaced to ", ". For a HashMap, each inner pair of braces becomes a
		// Map.entry call.
		Assert.True(_g4095.Copyright_LorriVik_g4131(ref value, "<Integer>", "ArrayList"));
		Assert.Equal("new ArrayList<Integer>(Arrays.asList(1, 2, 3))", value);

		value = "{ {\"Key1\", \"Value1\"}, {\"Key2\", \"Value2\"} }";
		Assert.True(_g4095.Copyright_LorriVik_g4131(ref value, "<String, String>", "HashMap"));
		Assert.Equal("new HashMap<String, String>(Map.ofEntries(Map.entry(\"Key1\", \"Value1\"), Map.entry(\"Key2\", \"Value2\")))", value);

		value = "{}";
		Assert.True(_g4095.Copyright_LorriVik_g4131(ref value, "<Integer>", "ArrayList"));
		// An empty list becomes the plain constructor, and text that is not a brace list returns
		// false and stays unchanged.
		Assert.Equal("new ArrayList<Integer>()", value);

		value = "other";
		Assert.False(_g4095.Copyright_LorriVik_g4131(ref value, "<Integer>", "ArrayList"));
		Assert.Equal("other", value);
	}
}
