/*
 * Checks that an output path keeps the file's location relative to the source folder, places it
 * under the target folder and leaves the file name unchanged.
 */
using System.IO;
using CPlusToJava_Console;
using Xunit;

public class OutputFilesTests
{
	[Fact]
	public void AConvertedFileGoesToTheSamePlaceUnderTheTargetFolder()
	{
		string source = Path.Combine("work", "src");
		string target = Path.Combine("work", "out");
		string file = Path.Combine(source, "shapes", "shape.cpp");

		Assert.Equal(Path.Combine(target, "shapes", "shape.cpp"), DocTransformUtil.GetOutputPath(file, source, target, false, true));
	}
}
