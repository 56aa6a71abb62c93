using Xunit;

[Collection("App run state")]
public class OperatorOverloadTests
{
	private static string Convert(string source)
	{
		ConversionState.Reset();
		string prepared = SourcePreprocessor.Preprocess(source, "", "", out bool convertMembers);
		SourceConverter converter = new SourceConverter(prepared, true, "", "", convertMembers);
		converter.Convert();
		return converter.ConvertedCode;
	}

	[Fact]
	public void ATypeWithALessThanOperatorImplementsComparableThroughIt()
	{
		string result = Convert("class P\r{\rpublic:\r\tbool operator <(P other);\r};\r\rbool P::operator <(P other)\r{\r}");
		Assert.Contains("public class P implements Comparable<P>", result);
		Assert.Contains("\tpublic int compareTo(P otherInstance)\n", result.Replace("\r\n", "\n").Replace("\r", "\n"));
		Assert.Contains("else if (otherInstance.lessThan(this))", result);
		Assert.DoesNotContain("Comparable", Convert("class Q\r{\rpublic:\r\tbool operator ==(Q other);\r};\r\rbool Q::operator ==(Q other)\r{\r}"));
	}
}
