/*
 * Tests header file handling: recognising and splitting header names, skipping precompiled and
 * system headers, per-run include records, and finding headers in search folders. The records are
 * shared static state, so every test starts and ends by clearing them.
 */
using System;
using System.IO;
using Xunit;

/// <summary>
/// Shares the "Conversion state" collection so that no other test changes the include records while
/// these run.
/// </summary>
[Collection("Conversion state")]
public class HeaderFilesTests : IDisposable
{
	private readonly string root = Path.Combine(Path.GetTempPath(), "HeaderFilesTests_" + Guid.NewGuid().ToString("N"));

	public HeaderFilesTests()
	{
		Directory.CreateDirectory(root);
		// Cleared here as well as in Dispose so that records from earlier tests cannot make
		// WasIncluded or IsProcessOnly pass by accident.
		Conversions.ClearDataSave();
	}

	public void Dispose()
	{
		Conversions.ClearDataSave();
		Directory.Delete(root, true);
	}

	[Fact]
	public void HeaderNamesAreRecognisedAndSplit()
	{
		// The extension check ignores case, so ".HPP" counts as a header.
		Assert.True(HeaderFiles.IsHeaderFile(Path.Combine("lib", "Vector.HPP")));
		Assert.True(HeaderFiles.IsHeaderFile("util.h"));
		Assert.False(HeaderFiles.IsHeaderFile("util.cpp"));

		HeaderFiles.SplitFileName("lib/util.h", out string baseName, out string extension);
		Assert.Equal("util", baseName);
		Assert.Equal(".h", extension);

		// Both '\\' and '/' separate the folder part from the name, and a bare name gives an empty
		// folder.
		Assert.Equal("util.h", HeaderFiles.GetIncludeName("lib\\sub/util.h", out string folder));
		Assert.Equal("lib\\sub", folder);
		Assert.Equal("util.h", HeaderFiles.GetIncludeName("util.h", out folder));
		Assert.Equal("", folder);
	}

	[Fact]
	public void PrecompiledAndSystemHeadersAreLeftOut()
	{
		Assert.True(HeaderFiles.IsIgnoredHeader("StdAfx"));
		Assert.True(HeaderFiles.IsIgnoredHeader("targetver"));
		Assert.False(HeaderFiles.IsIgnoredHeader("widget"));

		// Headers under the compiler and SDK install folders, or under /usr/include, count as
		// standard. A project's own include folder does not.
		Assert.True(HeaderFiles.IsStandardHeader("C:\\Program Files\\Microsoft Visual Studio\\2022\\VC\\include\\vector"));
		Assert.True(HeaderFiles.IsStandardHeader("C:\\Program Files (x86)\\Windows Kits\\10\\Include\\um\\windows.h"));
		Assert.True(HeaderFiles.IsStandardHeader("/usr/include/stdio.h"));
		Assert.False(HeaderFiles.IsStandardHeader("/home/dev/project/include/widget.h"));
	}

	[Fact]
	public void IncludeRecordsLastUntilTheyAreCleared()
	{
		string headerPath = Path.Combine(root, "Widget.h");
		// The path is recorded upper-cased and queried in its original case, so these lookups
		// ignore case.
		HeaderFiles.RecordInclude("main", headerPath.ToUpper());
		HeaderFiles.MarkIncluded("widget.h");
		Copyright_LorriVik_g2221._g2242("config.h");
		Copyright_LorriVik_g2221.Copyright_LorriVik_g2236("missing.h");

		Assert.True(HeaderFiles.IsRecursiveInclude("main", headerPath));
		Assert.False(HeaderFiles.IsRecursiveInclude("other", headerPath));
		Assert.True(HeaderFiles.WasIncluded("Widget.h"));
		Assert.True(HeaderFiles.IsProcessOnly("CONFIG.H"));
		Assert.True(HeaderFiles.IsUnsupportedHeader("missing.h"));

		// One call clears all four kinds of record checked above.
		Conversions.ClearDataSave();

		Assert.False(HeaderFiles.IsRecursiveInclude("main", headerPath));
		Assert.False(HeaderFiles.WasIncluded("widget.h"));
		Assert.False(HeaderFiles.IsProcessOnly("config.h"));
		Assert.False(HeaderFiles.IsUnsupportedHeader("missing.h"));
	}

	[Fact]
	public void HeadersAreFoundInASearchFolderOrInFoldersTheUserLocated()
	{
		string includeFolder = Path.Combine(root, "inc");
		Directory.CreateDirectory(includeFolder);
		string widget = Path.Combine(includeFolder, "widget.h");
		File.WriteAllText(widget, "class Widget {};");
		string gadget = Path.Combine(root, "gadget.hpp");
		File.WriteAllText(gadget, "class Gadget {};");

		// The folder prefix passed in lets the search in root reach inc\\widget.h. Searching root
		// for the bare name fails and sets path to an empty string.
		Assert.True(HeaderFiles.TryFindFile(root, "inc\\widget.h", true, "inc\\", "widget.h", out string path));
		Assert.Equal(widget, path);
		Assert.True(HeaderFiles.TryFindFile(includeFolder, "widget.h", false, "", "widget.h", out path));
		Assert.Equal(widget, path);
		Assert.False(HeaderFiles.TryFindFile(root, "widget.h", false, "", "widget.h", out path));
		Assert.Equal("", path);
		Assert.False(HeaderFiles.TryFindFile("", "widget.h", false, "", "widget.h", out path));

		// Nothing is found until the folders are registered. After that, "gadget.h" finds
		// gadget.hpp because that file name begins with it.
		Assert.Equal("", HeaderFiles.FindFileStartingWith("widget.h"));
		Copyright_LorriVik_g2221._g2238(includeFolder);
		Copyright_LorriVik_g2221._g2238(root);
		Assert.Equal(widget, HeaderFiles.FindFileStartingWith("widget.h"));
		Assert.Equal(gadget, HeaderFiles.FindFileStartingWith("gadget.h"));
	}
}
