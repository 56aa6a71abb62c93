/*
 * Tests the cleaning of raw source text and the text replacements and include folders read from
 * the settings.
 */
using System;
using System.IO;
using Xunit;

public class TextPreparationTests
{
	[Fact]
	public void SourceTextIsCleanedBeforeSplitting()
	{
		// The byte-order mark, form feed and vertical tab are removed, and the no-break space
		// becomes a plain space; the CR LF pair stays.
		string text = "\uFEFFint\u00A0x;\f\r\nint y;\v";
		_g2930._g2935(ref text);
		Assert.Equal("int x;\r\nint y;", text);
	}

	[Fact]
	public void ProjectReplacementsAndIncludeFoldersComeFromTheSettings()
	{
		string line = "MYAPI int f(MYAPIX a);";
		Assert.False(_g2930.Copyright_LorriVik_g2931(ref line));
		Copyright_LorriVik_g3191._g3219("text_replacements", "MYAPI=;DWORD=int");
		Copyright_LorriVik_g3191._g3219("include_directories", "/usr/include;include");
		Assert.True(_g2930.Copyright_LorriVik_g2931(ref line));
		// MYAPI is replaced by nothing, which leaves a leading space, while MYAPIX is a different
		// word and stays.
		Assert.Equal(" int f(MYAPIX a);", line);
		Assert.Equal(new[] { "/usr/include", "include" }, _g3252._g3362);
	}
}
