/*
 * Runs C++ text through the full conversion entry point and checks the Java it returns. ToJava is
 * also used by other test classes: it fails the test on any error message and normalizes line
 * endings to \n.
 */
using Xunit;

public class PipelineTests
{
	internal static string ToJava(string source)
	{
		// Empty input and output file names are passed, and the last out value is discarded.
		CodeConversion.ConvertCode(source, "", "", new CodeConversion.ConversionCallback(ConversionRunner.RunConversion), false, out string java, out string errorMessage, out _);
		Assert.Equal("", errorMessage);
		// Turning CR LF into \n lets assertions use a single line-ending form.
		return java.Replace("\r\n", "\n");
	}

	[Fact]
	public void ASmallClassComesOutAsJavaThroughTheWholeChain()
	{
		string source = "#define MAX 10\n\nclass Counter\n{\nprivate:\n\tint total;\npublic:\n\tCounter()\n\t{\n\t\ttotal = 0;\n\t}\n\tint sum()\n\t{\n\t\tfor (int i = 0; i < MAX; i++)\n\t\t{\n\t\t\ttotal += i;\n\t\t}\n\t\treturn total;\n\t}\n};\n";

		CodeConversion.ConvertCode(source, "", "", new CodeConversion.ConversionCallback(ConversionRunner.RunConversion), false, out string java, out string errorMessage, out bool resetPerformed);
		Assert.Equal("", errorMessage);
		Assert.False(resetPerformed);
		Assert.Contains("public class Counter", java);
		Assert.Contains("private int total;", java);
		Assert.Contains("public Counter()", java);
		Assert.Contains("total = 0;", java);
		// The macro constant is expected to be referenced through a generated DefineConstants
		// class, and no #define line may remain in the output.
		Assert.Contains("for (int i = 0; i < DefineConstants.MAX; i++)", java);
		Assert.Contains("final class DefineConstants", java);
		Assert.Contains("public static final int MAX = 10;", java);
		Assert.DoesNotContain("#define", java);
	}

	[Fact]
	public void GlobalFunctionsOfAFileGoIntoAGlobalsClass()
	{
		// With file names given, a free function is expected inside a final Globals class as a
		// public static method.
		CodeConversion.ConvertCode("int Twice(int n)\n{\n\treturn n * 2;\n}\n", "twice.cpp", "twice.java", new CodeConversion.ConversionCallback(ConversionRunner.RunConversion), false, out string java, out string errorMessage, out _);
		Assert.Equal("", errorMessage);
		Assert.Contains("public final class Globals\n{\n\tpublic static int Twice(int n)\n\t{\n\t\treturn n * 2;\n\t}\n}", java.Replace("\r\n", "\n"));
	}
}
