using System;
using System.IO;
using Xunit;

public class TextPreparationTests : IDisposable
{
	private readonly string folder = Path.Combine(Path.GetTempPath(), "cpp2java-prep-" + Guid.NewGuid().ToString("N"));
	private readonly string previousFile = Copyright_LorriVik_g3191.SettingsFile;

	public TextPreparationTests()
	{
		Copyright_LorriVik_g3191.SettingsFile = Path.Combine(folder, "settings.txt");
	}

	public void Dispose()
	{
		Copyright_LorriVik_g3191.SettingsFile = previousFile;
		if (Directory.Exists(folder))
		{
			Directory.Delete(folder, true);
		}
	}

	[Fact]
	public void SourceTextIsCleanedBeforeSplitting()
	{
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
		Assert.Equal(" int f(MYAPIX a);", line);
		Assert.Equal(new[] { "/usr/include", "include" }, _g3252._g3362);
	}
}
