using Xunit;

public class TypeContextTests
{
	[Fact]
	public void TargetContextSpellsJavaTypeNames()
	{
		_g273 java = App._g159;
		Assert.Equal("Java", java.LanguageName);
		Assert.Equal("int", java.TypeName(_g270.Int));
		Assert.Equal("boolean", java.TypeName(_g270.Boolean));
		Assert.Equal("String", java.TypeName(_g270.String));
		Assert.Equal("BigDecimal", java.TypeName(_g270.Decimal));
		Assert.Equal("", java.TypeName(_g270.UserDefined));
	}

	[Fact]
	public void UnknownLanguageNamesNoType()
	{
		Assert.Equal("", _g273.ForLanguage("Kotlin").TypeName(_g270.Int));
	}
}
