/*
 * Checks the validity rules for renaming tags, then checks that profile paths, typed settings,
 * option values, excluded file lists and conversion history written through static setters read
 * back the same after a reload. Reload assigns the settings file path its own value, and these
 * tests rely on that assignment to reload the stored values before they are read back. All the
 * tests work on the same static store, so an expectation of an empty or default value at the start
 * of a test assumes that nothing wrote that key before it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

public class OptionsTests
{
	[Fact]
	public void ConflictRenamingTagMustBeANonEmptyIdentifierPart()
	{
		Assert.True(Options.Common.IsValidRenamingTag("_Renamed"));
		Assert.True(Options.Common.IsValidRenamingTag("x1"));
		Assert.False(Options.Common.IsValidRenamingTag(""));
		Assert.False(Options.Common.IsValidRenamingTag("a b"));
		// A hyphen is not an identifier character, so "tag-1" fails just as the empty and the
		// spaced tags do.
		Assert.False(Options.Common.IsValidRenamingTag("tag-1"));
	}

	[Fact]
	public void KeywordRenamingTagMustBeValidAndDifferFromTheConflictTag()
	{
		bool isMatchingTag;
		Assert.True(Options.KeywordRenaming.IsValidRenamingTag("_Keyword", "_Renamed", out isMatchingTag));
		Assert.False(isMatchingTag);

		// When the keyword tag equals the conflict tag the check fails and the out flag is set.
		// The empty tag also fails but leaves the flag false, which lets a caller tell the two
		// failures apart.
		Assert.False(Options.KeywordRenaming.IsValidRenamingTag("_Renamed", "_Renamed", out isMatchingTag));
		Assert.True(isMatchingTag);

		Assert.False(Options.KeywordRenaming.IsValidRenamingTag("", "_Renamed", out isMatchingTag));
		Assert.False(isMatchingTag);
	}
}

public class SettingsStoreTests
{
	private static void Reload()
	{
		Copyright_LorriVik_g3191.SettingsFile = Copyright_LorriVik_g3191.SettingsFile;
	}

	[Fact]
	public void ProfileValuesSurviveAReloadFromDisk()
	{
		Assert.Equal("", UserProfileManager.LastCppFileDir);

		// The value holds an equals sign, a CR LF pair and a trailing backslash, and each must
		// survive the reload unchanged.
		UserProfileManager.LastCppFileDir = @"C:\src\a=b" + "\r\nnext\\";
		UserProfileManager.LastHeaderFileDir = "/usr/include";
		Reload();

		Assert.Equal(@"C:\src\a=b" + "\r\nnext\\", UserProfileManager.LastCppFileDir);
		// The header folder is written through one accessor and read through another, so both are
		// expected to reach the same stored value.
		Assert.Equal("/usr/include", RecentFolders.prevHeaderDir);
		Assert.Equal("", UserProfileManager.LastConversionFolder);
	}

	[Fact]
	public void TypedValuesRoundTripAndFallBackToTheirDefaults()
	{
		UserSettings.PreferredHistorySortColumn = 3;
		UserSettings.PreferHistorySortDescending = true;
		UserSettings.SetFloat("font_size", 10.2f);
		UserSettings.SetEnum("font_style", System.Drawing.FontStyle.Italic);
		UserSettings.SetString("broken_number", "x");
		Reload();

		Assert.Equal(3, UserSettings.PreferredHistorySortColumn);
		Assert.True(UserSettings.PreferHistorySortDescending);
		Assert.Equal(10.2f, UserSettings.GetFloat("font_size", 1f));
		Assert.Equal(System.Drawing.FontStyle.Italic, UserSettings.GetEnum("font_style", System.Drawing.FontStyle.Regular));
		// "x" cannot be read as a float, so the supplied default of 2.5 is expected instead of an
		// error.
		Assert.Equal(2.5f, UserSettings.GetFloat("broken_number", 2.5f));
	}

	[Fact]
	public void OptionValuesLastAcrossSessions()
	{
		Assert.Equal("_Renamed", Options.Common.ConflictRenamingTag);
		Assert.Equal(new[] { ".cpp", ".cc", ".cxx", ".c", ".h", ".hpp", ".hh", ".hxx" }, Options.Conversion.SourceExtensions);

		Options.Common.ConflictRenamingTag = "_Conflict";
		Options.Common.UseSuffixForConflictRenaming = false;
		Options.CppInput.FileExtensionStringTag = ".cpp; .h;";
		Options.JavaOutput.GenericTypeInference = true;
		Reload();

		Assert.Equal("_Conflict", Options.Common.ConflictRenamingTag);
		// With suffix mode turned off above, the first call is expected to put the tag before the
		// name, giving "_Conflictcount"; the second call supplies "total" and expects it back
		// unchanged.
		Assert.Equal("_Conflictcount", Options._g295.Copyright_LorriVik_g331("count", "", true));
		Assert.Equal("total", Options._g295.Copyright_LorriVik_g331("count", "total", false));
		// ".cpp; .h;" is expected to split on semicolons, with spaces trimmed and the empty last
		// entry dropped.
		Assert.Equal(new[] { ".cpp", ".h" }, Options.Current.SourceExtensions);
		Assert.True(Options.Current.UseDiamondOperator);
	}

	[Fact]
	public void ExcludedFilesAreKeptPerSourceFolder()
	{
		string sourceFolder = Path.Combine(Path.GetTempPath(), "src");
		Copyright_LorriVik_g3191.Copyright_LorriVik_g3231(sourceFolder, new List<string> { Path.Combine(sourceFolder, "a.cpp"), Path.Combine(sourceFolder, "b.h") });
		Reload();

		// The lookup gets the folder with a trailing separator and still finds the list stored
		// without one; an unknown folder gives an empty list.
		Assert.Equal(new[] { Path.Combine(sourceFolder, "a.cpp"), Path.Combine(sourceFolder, "b.h") }, Copyright_LorriVik_g3191._g3230(sourceFolder + Path.DirectorySeparatorChar));
		Assert.Empty(Copyright_LorriVik_g3191._g3230(Path.Combine(Path.GetTempPath(), "other")));
	}

	[Fact]
	public void ConversionHistoryKeepsTheLatestConversionFirst()
	{
		ConversionHistory.RecordConversion("/in/one", "/out/one", 1, 2, 3);
		ConversionHistory.RecordConversion("/in/two", "/out/two", 0, 0, 4);
		Reload();

		// Entries are separated by newlines, and each ends with the tab-separated input folder,
		// output folder and three counts. The latest recorded entry comes first, and exactly two
		// entries assume the history started empty.
		string[] entries = ConversionHistory.GetValue("conversion_history", "").Split('\n');
		Assert.Equal(2, entries.Length);
		Assert.EndsWith("\t/in/two\t/out/two\t0\t0\t4", entries[0]);
		Assert.EndsWith("\t/in/one\t/out/one\t1\t2\t3", entries[1]);
	}
}
