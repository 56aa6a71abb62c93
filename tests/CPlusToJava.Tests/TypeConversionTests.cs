using Xunit;

[Collection("App run state")]
public class TypeConversionTests
{
	[Fact]
	public void StaticCastAndCStyleCastBecomeJavaCasts()
	{
		string java = PipelineTests.ToJava("void F()\r{\r\tint f = static_cast<int>(g);\r\tint h = (int)k;\r}");
		Assert.Contains("\tint f = (int)g;\n\tint h = (int)k;\n", java);
	}
}
