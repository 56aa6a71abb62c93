/*
 * Checks that a converted class declaring operator < implements Comparable through a generated
 * compareTo, and that a class with only operator == does not. The class joins the "App run state"
 * collection, so xUnit does not run it in parallel with other tests in that collection.
 */
using Xunit;

[Collection("App run state")]
public class OperatorOverloadTests
{
	[Fact]
	public void ATypeWithALessThanOperatorImplementsComparableThroughIt()
	{
		string result = PipelineTests.ToJava("class P\r{\rpublic:\r\tbool operator <(P other);\r};\r\rbool P::operator <(P other)\r{\r}");
		Assert.Contains("public class P implements Comparable<P>", result);
		Assert.Contains("\tpublic int compareTo(P otherInstance)\n", result);
		Assert.Contains("else if (otherInstance.lessThan(this))", result);
		Assert.DoesNotContain("Comparable", PipelineTests.ToJava("class Q\r{\rpublic:\r\tbool operator ==(Q other);\r};\r\rbool Q::operator ==(Q other)\r{\r}"));
	}
}
