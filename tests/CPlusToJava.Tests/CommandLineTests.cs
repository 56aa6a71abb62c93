/*
 * Runs the console entry points end to end against real files in a temporary folder. The tests
 * check that the converter refuses to run without stored registration and that single files and
 * folders convert into the target folder. They also check that options-file settings apply, and
 * cover missing source folders, preprocessing, kept includes, paired headers and C++/CLI input.
 * Console output is captured in a StringWriter so that printed messages can be asserted.
 */
using System;
using System.IO;
using Xunit;

public class CommandLineTests : IDisposable
{
	/// <summary>
	/// xUnit builds a new instance for each test, so every test gets its own uniquely named folder.
	/// </summary>
	private readonly string folder = Path.Combine(Path.GetTempPath(), "cpp2java-cli-" + Guid.NewGuid().ToString("N"));
	private readonly TextWriter previousOut = Console.Out;
	private readonly StringWriter output = new StringWriter();

	public CommandLineTests()
	{
		Directory.CreateDirectory(folder);
		// Redirects console output into the writer, and Dispose puts the previous writer back.
		Console.SetOut(output);
	}

	public void Dispose()
	{
		Console.SetOut(previousOut);
		// Deletes the folder recursively, along with any output the test produced.
		Directory.Delete(folder, true);
	}

	private string WriteFile(string relativePath, string text)
	{
		string path = Path.Combine(folder, relativePath);
		// Creates any missing subfolder, such as "src", before the file is written.
		Directory.CreateDirectory(Path.GetDirectoryName(path));
		File.WriteAllText(path, text);
		return path;
	}

	[Fact]
	public void WithNoRegistrationStoredTheCommandLineStopsWithTheLicenceMessage()
	{
		string source = WriteFile("src/a.cpp", "class A\n{\n};\n");
		string target = Path.Combine(folder, "out");

		ConsoleCommon.InitializeConsoleApp(new[] { source, target }, out bool stop, out bool hasOptionsFile);

		// The run stops before any conversion, so the target folder is never created.
		Assert.True(stop);
		Assert.False(hasOptionsFile);
		Assert.Contains(Messages.ErrorOccurred() + " (" + JavaCPlusConsole.Resources.get_text_11() + "). " + Messages.NoLicenseInformation() + ".", output.ToString());
		Assert.False(Directory.Exists(target));
	}

	[Fact]
	public void AFileIsConvertedToAJavaFileInTheTargetFolder()
	{
		string source = WriteFile("src/PureVirtualMethods.cpp", "class PureVirtualMethods\n{\npublic:\n\tvirtual void A()=0;\n\tvirtual void B() = 0;\n};\n");
		string target = Path.Combine(folder, "out");

		PreprocessorCode.ConvertFromCommandLine(new[] { source, target }, false);

		string java = File.ReadAllText(Path.Combine(target, "PureVirtualMethods.java"));
		Assert.Contains(" PureVirtualMethods", java);
		Assert.Contains("void A();", java);
		Assert.Contains("void B();", java);
		Assert.DoesNotContain("virtual", java);
		// Exactly one Java file is written for the one source file.
		Assert.Single(Directory.GetFiles(target));
		Assert.Contains(JavaCPlusConsole.Messages.Conversion_Completed, output.ToString());
	}

	[Fact]
	public void AFolderIsConvertedFileByFileIntoTheTargetFolder()
	{
		WriteFile("src/counter.h", "class Counter\n{\npublic:\n\tint next();\nprivate:\n\tint count;\n};\n");
		WriteFile("src/counter.cpp", "#include \"counter.h\"\n\nint Counter::next()\n{\n\treturn ++count;\n}\n");
		WriteFile("src/shape.cpp", "class Shape\n{\npublic:\n\tvirtual double area() = 0;\n};\n");
		string target = Path.Combine(folder, "out");

		PreprocessorCode.ConvertFromCommandLine(new[] { Path.Combine(folder, "src"), target }, false);

		string counter = File.ReadAllText(Path.Combine(target, "counter.java"));
		Assert.Contains("public class Counter", counter);
		Assert.Contains("public final int next()", counter);
		Assert.Contains("return ++count;", counter);
		string shape = File.ReadAllText(Path.Combine(target, "shape.java"));
		Assert.Contains(" Shape", shape);
		Assert.Contains("double area();", shape);
		// Three sources give two Java files: the counter header and source end up together in
		// counter.java, with next() getting its body from the .cpp file.
		Assert.Equal(2, Directory.GetFiles(target).Length);
		Assert.Contains(JavaCPlusConsole.Messages.Conversion_Completed, output.ToString());
	}

	[Fact]
	public void TheOptionsFileIsAppliedButCannotCarryRegistrationSettings()
	{
		// Besides two ordinary settings, the file carries two registration keys whose names come
		// from resources, and those keys must have no effect.
		string optionsFile = WriteFile("CPlusToJava.opt", "include_project_headers=True\ncpp_file_extensions=.cpp;.h\n" + JavaCPlusConsole.Resources.get_text_04() + "=123456789012345\n" + JavaCPlusConsole.Resources.get_text_06() + "=1\n");
		// This is the precondition: the option starts off, so the true value below comes from the
		// file.
		Assert.False(Options.Conversion.IncludeProjectHeaders);

		Options.LoadFile(optionsFile);

		Assert.True(Options.Conversion.IncludeProjectHeaders);
		Assert.Equal(new[] { ".cpp", ".h" }, Options.Conversion.SourceExtensions);
		Assert.False(App.HasRegistrationCode);
		Assert.True(License.IsTrialNotActivated);
	}

	[Fact]
	public void AMissingSourceFolderConvertsNothing()
	{
		string missing = Path.Combine(folder, "missing");
		string target = Path.Combine(folder, "out");

		PreprocessorCode.ConvertFromCommandLine(new[] { missing, target }, false);
		// The folder-level call also returns false for a missing folder, and across both calls the
		// captured output is exactly one line.
		Assert.False(PreprocessorCode.ConvertFolder(missing, target, true));

		Assert.Equal("The C++ source folder specified could not be found." + Environment.NewLine, output.ToString());
		Assert.False(Directory.Exists(target));
	}

	[Fact]
	public void ASingleFileIsPreprocessedBeforeItIsConverted()
	{
		string source = WriteFile("src/main.cpp", "#if 0\nint dead;\n#endif\nclass Main\n{\npublic:\n\tint x;\n};\n");
		string target = Path.Combine(folder, "out");

		PreprocessorCode.ConvertFromCommandLine(new[] { source, target }, false);

		string java = File.ReadAllText(Path.Combine(target, "main.java")).Replace("\r\n", "\n");
		// The dead "#if 0" block is kept as commented-out lines, and its directive is written as
		// "#if false".
		Assert.Contains("//#if false\n//int dead;\n//#endif\npublic class Main", java);
		Assert.DoesNotContain("static int dead", java);
	}

	[Fact]
	public void AnUnfoundIncludeKeptByTheOptionIsNotReportedAsUnconverted()
	{
		// Turns on the keep_unfound_includes option by name for this run.
		Copyright_LorriVik_g3191._g3220("keep_unfound_includes", true);
		WriteFile("src/main.cpp", "#include \"missing.h\"\nclass Main\n{\npublic:\n\tint x;\n};\n");
		string target = Path.Combine(folder, "out");

		PreprocessorCode.ConvertFromCommandLine(new[] { Path.Combine(folder, "src"), target }, false);

		string java = File.ReadAllText(Path.Combine(target, "main.java"));
		Assert.DoesNotContain("could not be converted", java);
		Assert.Contains("public class Main", java);
	}

	[Fact]
	public void WithProjectHeadersAHeaderPairedWithItsOwnSourceIsOnlyReadByOtherFiles()
	{
		WriteFile("src/b.h", "class B\n{\npublic:\n\tint f();\n};\n");
		WriteFile("src/b.cpp", "#include \"b.h\"\nint B::f()\n{\n\treturn 1;\n}\n");
		WriteFile("src/a.cpp", "#include \"b.h\"\nclass M\n{\npublic:\n\tint g()\n\t{\n\t\tB b;\n\t\treturn b.f();\n\t}\n};\n");
		Copyright_LorriVik_g3191._g3220("include_project_headers", true);
		string target = Path.Combine(folder, "out");

		PreprocessorCode.ConvertFromCommandLine(new[] { Path.Combine(folder, "src"), target }, false);

		string a = File.ReadAllText(Path.Combine(target, "a.java"));
		// b.h is paired with b.cpp, so a.java only uses B and does not repeat its class.
		Assert.DoesNotContain("class B", a);
		Assert.Contains("B b = new B();", a);
	}

	[Fact]
	public void AFolderWithCPlusPlusCliCodeIsNotReportedAsCompleted()
	{
		WriteFile("src/a.cpp", "class A\n{\n};\n");
		WriteFile("src/b.cpp", "ref class B\n{\n};\n");

		// One file with "ref class" is enough to make the folder conversion return false.
		Assert.False(PreprocessorCode.ConvertFolder(Path.Combine(folder, "src"), Path.Combine(folder, "out"), true));

		Assert.Contains("C++/CLI code is not handled by this converter.", output.ToString());
		Assert.DoesNotContain(JavaCPlusConsole.Messages.Conversion_Completed, output.ToString());
	}
}
