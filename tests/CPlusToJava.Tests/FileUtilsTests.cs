/*
 * Tests file system helpers against a fresh temporary folder per test: collecting files without
 * duplicates, preparing and validating an output folder, mirroring a folder tree and removing the
 * folders it created, and reading and writing files while keeping their encoding.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Xunit;

public class FileUtilsTests : IDisposable
{
	/// <summary>
	/// xUnit builds a new instance for every test, so each test gets its own uniquely named folder.
	/// </summary>
	private readonly string root = Path.Combine(Path.GetTempPath(), "FileUtilsTests_" + Guid.NewGuid().ToString("N"));

	public FileUtilsTests()
	{
		Directory.CreateDirectory(root);
	}

	public void Dispose()
	{
		// Recursive delete, so everything a test created is removed even if an assert failed.
		Directory.Delete(root, true);
	}

	private string MakeFile(string relativePath, string text = "x")
	{
		string path = Path.Combine(root, relativePath);
		Directory.CreateDirectory(Path.GetDirectoryName(path));
		File.WriteAllText(path, text);
		return path;
	}

	[Fact]
	public void CollectFilesSearchesSubfoldersAndAddsEachFileOnce()
	{
		string main = MakeFile(Path.Combine("src", "main.cpp"));
		string nested = MakeFile(Path.Combine("src", "lib", "util.cpp"));
		string header = MakeFile(Path.Combine("src", "lib", "util.h"));
		MakeFile(Path.Combine("src", "notes.txt"));
		List<string> files = new List<string>();

		// The later GetFiles calls over the same folder must not add main.cpp or util.cpp again.
		// The expected order lists the nested file first, then main, then the header from the last
		// call.
		FileUtilities.CollectFiles(Path.Combine(root, "src"), "*.cpp", files);
		FileUtils.GetFiles(Path.Combine(root, "src"), "*.cpp", files);
		FileUtils.GetFiles(Path.Combine(root, "src"), "*.h", files);

		Assert.Equal(new[] { nested, main, header }, files);
		// Path lookup ignores case, so an upper-cased path still matches.
		Assert.True(FileUtils.ContainsPath(files, main.ToUpperInvariant()));
		Assert.False(FileUtils.ContainsPath(files, Path.Combine(root, "src", "notes.txt")));
	}

	[Fact]
	public void PrepareDestinationFolderCreatesTheTargetAndRefusesAnEmptyOrNestedOne()
	{
		string source = Path.Combine(root, "src");
		Directory.CreateDirectory(source);
		string target = Path.Combine(root, "out", "java");

		Assert.True(FileUtils.PrepareDestinationFolder(target, source, out string message));
		Assert.Equal("", message);
		Assert.True(Directory.Exists(target));

		Assert.False(FileUtils.PrepareDestinationFolder("  ", source, out message));
		Assert.Contains("Select a folder", message);
		// A target inside the source folder is refused, and the refusal happens before the folder
		// would be created.
		Assert.False(FileUtils.PrepareDestinationFolder(Path.Combine(source, "java"), source, out message));
		Assert.Contains("inside the C++ source folder", message);
		Assert.False(Directory.Exists(Path.Combine(source, "java")));
	}

	[Fact]
	public void CopyFolderStructureCreatesMissingFoldersAndCleanUpRemovesThoseLeftEmpty()
	{
		string source = Path.Combine(root, "src");
		MakeFile(Path.Combine("src", "a", "one.cpp"));
		MakeFile(Path.Combine("src", "a", "deep", "two.cpp"));
		MakeFile(Path.Combine("src", "b", "three.cpp"));
		string target = Path.Combine(root, "out");
		// The folder b already exists, so it must not appear in the created list.
		Directory.CreateDirectory(Path.Combine(target, "b"));
		List<string> created = new List<string>();

		FileUtils.CopyFolderStructure(source, target, source, target, created);

		created.Sort(StringComparer.Ordinal);
		Assert.Equal(new[] { Path.Combine(target, "a"), Path.Combine(target, "a", "deep") }, created);
		Assert.True(Directory.Exists(Path.Combine(target, "a", "deep")));

		File.WriteAllText(Path.Combine(target, "a", "one.java"), "class One {}");
		// Only recorded folders that are empty are removed: deep goes, a stays because it now
		// holds one.java, and the existing b is never touched.
		FileUtils.CleanUpCreatedFiles(target, created);

		Assert.True(Directory.Exists(Path.Combine(target, "a")));
		Assert.False(Directory.Exists(Path.Combine(target, "a", "deep")));
		Assert.True(Directory.Exists(Path.Combine(target, "b")));
		Assert.True(Directory.Exists(target));
	}

	[Fact]
	public void ReadFileDetectsTheEncodingAndDropsTheByteOrderMark()
	{
		string withBom = Path.Combine(root, "bom.cpp");
		File.WriteAllText(withBom, "int ä;", new UTF8Encoding(true));
		string utf16 = Path.Combine(root, "wide.cpp");
		File.WriteAllText(utf16, "int ö;", Encoding.Unicode);
		string plain = Path.Combine(root, "plain.cpp");
		File.WriteAllText(plain, "int ü;", new UTF8Encoding(false));

		// A UTF-8 file with a byte order mark reports the 3-byte UTF-8 preamble, and the mark is
		// not part of the text.
		FileUtils.ReadFile(withBom, out string text, out Encoding encoding);
		Assert.Equal("int ä;", text);
		Assert.Equal(3, encoding.GetPreamble().Length);

		FileUtils.ReadFile(utf16, out text, out encoding);
		Assert.Equal("int ö;", text);
		Assert.Equal(Encoding.Unicode.GetPreamble(), encoding.GetPreamble());

		// Without a mark the file is read as UTF-8, code page 65001, with an empty preamble.
		FileUtils.ReadFile(plain, out text, out encoding);
		Assert.Equal("int ü;", text);
		Assert.Equal(65001, encoding.CodePage);
		Assert.Empty(encoding.GetPreamble());
	}

	[Fact]
	public void WrittenFilesKeepTheEncodingAndAppendedTextFollows()
	{
		string path = Path.Combine(root, "Out.java");

		// Writing, appending and copying must all keep UTF-16, which is checked by reading the
		// copy and comparing preambles.
		_g1097.Copyright_LorriVik_g1111(path, "class A {}", Encoding.Unicode);
		_g1097._g1112(path, "\r\n// tail\r\n", Encoding.Unicode);
		FileUtils.CopyFile(path, Path.Combine(root, "Copy.java"));

		FileUtils.ReadFile(Path.Combine(root, "Copy.java"), out string text, out Encoding encoding);
		Assert.Equal("class A {}\r\n// tail\r\n", text);
		Assert.Equal(Encoding.Unicode.GetPreamble(), encoding.GetPreamble());
	}
}
