using Xunit;

public class KeywordTests
{
	[Fact]
	public void JavaReservedWordsAreRenamedAndOthersKept()
	{
		Assert.True(JavaKeywords.IsReservedWord("synchronized", out string renamed));
		Assert.Equal("synchronized_Keyword", renamed);
		Assert.True(JavaKeywords.Check("package", out string renamedClass));
		Assert.Equal("package_Keyword", renamedClass);
		Assert.False(JavaKeywords.IsReservedWord("count", out string kept));
		Assert.Equal("count", kept);
	}
}
