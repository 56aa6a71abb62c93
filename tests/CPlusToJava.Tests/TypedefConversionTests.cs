/*
 * Runs a complete source text through PipelineTests.ToJava to check that a typedef alias is
 * replaced by its underlying type everywhere it is used, and that a typedef struct becomes a
 * public class.
 */
using Xunit;

/// <summary>
/// xUnit does not run classes of the same collection in parallel, so they do not share run state
/// concurrently.
/// </summary>
[Collection("App run state")]
public class TypedefConversionTests
{
	[Fact]
	public void TypedefsAreReplacedAndRedundantTypedefsDroppedInFilesOfSeveralTypes()
	{
		string result = PipelineTests.ToJava("typedef int Integer;\rclass A\r{\r\tInteger x;\r\tvoid M(Integer p)\r\t{\r\t\tfor (int i = 0; i < p; i++)\r\t\t{\r\t\t\tx = i;\r\t\t}\r\t}\r};\rtypedef struct S\r{\r\tint a;\r};");
		Assert.DoesNotContain("typedef", result);
		Assert.DoesNotContain("Integer", result);
		Assert.Contains("private int x;", result);
		Assert.Contains("private void M(int p)", result);
		Assert.Contains("public class S", result);
	}
}
