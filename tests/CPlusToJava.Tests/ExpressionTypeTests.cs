/*
 * Checks how expression types are inferred from text: literals, arithmetic promotion, comparisons,
 * known member calls, casts and new-expressions. It also checks matching a short type name against
 * a qualified or generic full name.
 */
using Xunit;

public class ExpressionTypeTests
{
	/// <summary>
	/// Joins the three out parts into one type text, such as "Foo" and "&lt;Bar&gt;", and returns
	/// null when the call reports the type cannot be found.
	/// </summary>
	private static string TypeOf(string expression)
	{
		string typeName, genericArguments, arraySuffix;
		return Copyright_LorriVik_g3406.Copyright_LorriVik_g3051(expression, out typeName, out genericArguments, out arraySuffix, false, false) ? typeName + genericArguments + arraySuffix : null;
	}

	[Fact]
	public void LiteralsHaveTheirJavaTypes()
	{
		Assert.Equal("String", TypeOf("\"abc\""));
		Assert.Equal("char", TypeOf("'a'"));
		Assert.Equal("int", TypeOf("42"));
		Assert.Equal("double", TypeOf("3.5"));
		Assert.Equal(_g270.Int, Copyright_LorriVik_g3406._g3477("(42)"));
	}

	[Fact]
	public void ArithmeticTakesTheWidestOperandAndPromotesSmallIntegers()
	{
		Assert.Equal("int", TypeOf("1 + 2"));
		Assert.Equal("double", TypeOf("1 + 2.0"));
		Assert.Equal("int", TypeOf("(1 + 2) * 3"));
		// Short operands are promoted, so the sum of two shorts is int, as in Java.
		Assert.Equal("int", TypeOf("(short)1 + (short)2"));
		Assert.Equal("int", TypeOf("x << 2"));
	}

	[Fact]
	public void ComparisonsAndLogicalOperatorsAreBoolean()
	{
		Assert.Equal("boolean", TypeOf("a == b"));
		Assert.Equal("boolean", TypeOf("!done"));
		Assert.Equal("boolean", TypeOf("flag && other"));
		Assert.Equal("boolean", TypeOf("text.equals(other)"));
	}

	[Fact]
	public void KnownMembersGiveTheirResultTypes()
	{
		Assert.Equal("int", TypeOf("s.length()"));
		Assert.Equal("int", TypeOf("items.size()"));
		Assert.Equal("String", TypeOf("name.trim()"));
		Assert.Equal("char", TypeOf("c.charAt(0)"));
	}

	[Fact]
	public void CastsAndNewExpressionsNameTheirType()
	{
		Assert.Equal("long", TypeOf("(long)x"));
		Assert.Equal("Foo<Bar>", TypeOf("new Foo<Bar>(1)"));
		Assert.Equal("int[]", TypeOf("new int[5]"));
		Assert.Null(TypeOf("unknownVariable"));
	}

	[Fact]
	public void ShortNameMatchesQualifiedOrGenericFullName()
	{
		// A short name matches only as the part after a dot or before "<". "Racer" and an
		// identical name both fail.
		Assert.True(Copyright_LorriVik_g3406._g3509("Race", "Console.Race"));
		Assert.True(Copyright_LorriVik_g3406._g3509("Func", "Func<int, string>"));
		Assert.False(Copyright_LorriVik_g3406._g3509("Race", "Console.Racer"));
		Assert.False(Copyright_LorriVik_g3406._g3509("Race", "Race"));
	}
}
