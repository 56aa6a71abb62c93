/*
 * Unit tests for how numeric literal text is classified, given a type, measured within a line and
 * rewritten. Each fact calls static helpers directly on short strings and compares the results,
 * and no state is shared between facts.
 */
using Xunit;

public class NumericLiteralTests
{
	[Fact]
	public void LiteralFormsAreToldApart()
	{
		Assert.True(_g2629._g2632("42"));
		Assert.True(_g2629._g2632("-1.5e10f"));
		Assert.True(_g2629._g2632(".5"));
		Assert.False(_g2629._g2632("x1"));
		// A lone dot is expected to be rejected, while ".5" above is accepted, so a decimal point
		// needs at least one digit.
		Assert.False(_g2629._g2632("."));
		Assert.True(_g2629._g2669("0x1Fu"));
		// A hex prefix with no digits after it is expected to fail.
		Assert.False(_g2629._g2669("0x"));
		Assert.True(_g2629._g2670("017"));
		// 9 is not an octal digit, so "019" is expected to fail while "017" passes.
		Assert.False(_g2629._g2670("019"));
		Assert.True(_g2629.Copyright_LorriVik_g2671("0b1010"));
		Assert.False(_g2629.Copyright_LorriVik_g2671("0b12"));
	}

	[Fact]
	public void LiteralTypeComesFromSuffixAndForm()
	{
		// The out flag is expected to be false for a numeric literal and true only for the "true"
		// case further down.
		Assert.Equal(_g270.Int, _g2629._g2690("10", out bool isBool));
		Assert.False(isBool);
		Assert.Equal(_g270.Long, _g2629._g2690("10L", out _));
		Assert.Equal(_g270.UnsignedLong, _g2629._g2690("0xFFul", out _));
		Assert.Equal(_g270.UnsignedInt, _g2629._g2690("10u", out _));
		Assert.Equal(_g270.Float, _g2629._g2690("1.5f", out _));
		Assert.Equal(_g270.Double, _g2629._g2690("1e3", out _));
		Assert.Equal(_g270.Boolean, _g2629._g2690("true", out isBool));
		Assert.True(isBool);
		// A plain name is expected to return false and to leave the out type at None.
		Assert.False(_g2629._g2634("size", out _g270 none));
		Assert.Equal(_g270.None, none);
		// Only an unsuffixed value with a decimal point is expected to pass; an f suffix or a
		// missing point each makes it fail.
		Assert.True(_g2629.Copyright_LorriVik_g2631("2.5"));
		Assert.False(_g2629.Copyright_LorriVik_g2631("2.5f"));
		Assert.False(_g2629.Copyright_LorriVik_g2631("2"));
	}

	[Fact]
	public void LiteralExtentIsFoundFromEitherEnd()
	{
		Assert.Equal("1.5e-3f", _g2629._g2698("1.5e-3f + x"));
		Assert.Equal("-2", _g2629._g2698("-2)"));
		// With no literal at the start the extent is empty. A lone minus sign still comes back as
		// text, yet the next assertion shows that it is not a number by itself.
		Assert.Equal("", _g2629._g2698("x"));
		Assert.Equal("-", _g2629._g2698("-x"));
		Assert.False(_g2629._g2632("-"));
		Assert.Equal("2.5e+3", _g2629._g2699("x = 2.5e+3"));
		// 4 is the length of "0x1F", which stops at the closing parenthesis; "0xZ" has no hex
		// digit and gives 0.
		Assert.Equal(4, _g2629.Copyright_LorriVik_g2691("0x1F)"));
		Assert.Equal(0, _g2629.Copyright_LorriVik_g2691("0xZ"));
		// "&HFF" is four characters long, so 4 is expected; "&B2" gives 0 because 2 is not a
		// binary digit.
		Assert.Equal(4, _g2629._g2692("&HFF + 1"));
		Assert.Equal(0, _g2629._g2694("&B2"));
	}

	[Fact]
	public void IntegerTextIsReadAsZeroWhenItIsNoInteger()
	{
		Assert.Equal(7, _g2629.Copyright_LorriVik_g2656("7"));
		Assert.Equal(12, _g2629.Copyright_LorriVik_g2656(" 12 "));
		// Text that is not an integer is expected to give 0 rather than throw, and the case above
		// shows that surrounding spaces are accepted.
		Assert.Equal(0, _g2629.Copyright_LorriVik_g2656("SIZE"));
	}

	[Fact]
	public void EnumValueFollowsThePreviousOne()
	{
		// -1 is followed by 0 and 4 by 5; a previous value that is not a number gives an
		// expression that adds 1 to it.
		Assert.Equal("0", _g2629._g2668("-1"));
		Assert.Equal("5", _g2629._g2668("4"));
		Assert.Equal("RED + 1", _g2629._g2668("RED"));
	}

	[Fact]
	public void ExponentLiteralsAreDoubles()
	{
		Assert.True(_g2629._g2633("1e5"));
		Assert.True(_g2629._g2633("2.5E-3"));
		Assert.False(_g2629._g2633("1e5F"));
		Assert.False(_g2629._g2633("2.5"));
		// The E in "0xE" is a hex digit and not an exponent, so the literal must not be taken for
		// a double.
		Assert.False(_g2629._g2633("0xE"));
	}

	[Fact]
	public void OctalLiteralsBecomeDecimal()
	{
		string line = "x = 0755 + 010L + 0 + 0.5 + a07 + \"017\";";
		// Octal 0755 is 7*64 + 5*8 + 5 = 493, and 010L is 8 with its L kept. The lone 0, the 0.5,
		// the identifier a07 and the quoted "017" are all expected to stay as written.
		_g2629._g2682(ref line);
		Assert.Equal("x = 493 + 8L + 0 + 0.5 + a07 + \"017\";", line);
	}
}
