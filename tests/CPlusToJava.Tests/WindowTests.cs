/*
 * Drives the Windows Forms windows and folder conversion end to end. xUnit builds a new instance
 * for each test, so each test gets its own temporary folder, which Dispose deletes. Conversion
 * code reports through Common.MainForm, so tests assign their form before converting. Private
 * controls are read through reflection by field name with Part. Windows that would block a
 * conversion are closed from Application.Idle handlers, which are always removed in finally
 * blocks.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

public class WindowTests : IDisposable
{
	/// <summary>
	/// The "N" format gives 32 hex digits without hyphens, so each test instance's folder name is
	/// distinct.
	/// </summary>
	private readonly string folder = Path.Combine(Path.GetTempPath(), "cpp2java-window-" + Guid.NewGuid().ToString("N"));

	public WindowTests() => Directory.CreateDirectory(folder);

	public void Dispose()
	{
		// This drops the reference to the form each test set, which has already been disposed by
		// its using block.
		Common.MainForm = null;
		// The recursive delete also removes the src, out and debug subfolders the tests create.
		Directory.Delete(folder, true);
	}

	private string WriteFile(string name, string text)
	{
		string file = Path.Combine(folder, name);
		// Relative names such as "src/a.cpp" need their subfolder created before the file can be
		// written.
		Directory.CreateDirectory(Path.GetDirectoryName(file));
		File.WriteAllText(file, text);
		return file;
	}

	/// <summary>
	/// GetField returns null for a name that does not exist, so a misspelt field name fails here
	/// with a NullReferenceException rather than an assertion.
	/// </summary>
	private static T Part<T>(object form, string name) => (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

	[Fact]
	public void CodeBoxesShowHighlightedCodeAndTheWindowReportsProgress()
	{
		using (frmMain form = new frmMain())
		{
			Common.MainForm = form;
			form.Show();
			// Assigning source_code colours the box. Each colour is checked by selecting a range
			// and reading SelectionColor: the "#" at index 0, the word "int", and two characters
			// inside the trailing comment (+3 skips "// ").
			form.source_code = "#include \"a.h\"\nint main() { return 0; } // done";
			RichTextBox sourceBox = Part<RichTextBox>(form, "sourceTextbox");
			sourceBox.Select(0, 1);
			Assert.Equal(HighlightColors.GetColor(HighlightItemType.PreprocessorTermItems), sourceBox.SelectionColor);
			sourceBox.Select(form.source_code.IndexOf("int"), 3);
			Assert.Equal(HighlightColors.GetColor(HighlightItemType.KeywordItems), sourceBox.SelectionColor);
			sourceBox.Select(form.source_code.IndexOf("// done") + 3, 2);
			Assert.Equal(HighlightColors.GetColor(HighlightItemType.CommentItems), sourceBox.SelectionColor);

			// The pasted text is also expected to appear unchanged in Common._g3530._g1813.
			form.targetTextboxCopyAndPaste("public class A\n{\n}");
			Assert.Equal("public class A\n{\n}", Common._g3530._g1813);
			form.ShowWarningLabel();
			Assert.True(Part<Label>(form, "warningLabel").Visible);
			form.ClearTargetTextbox();
			Assert.Equal("", form.target_code);
			Assert.False(Part<Label>(form, "warningLabel").Visible);

			ToolStripProgressBar progressBar = Part<ToolStripProgressBar>(form, "progressBar");
			form._g1803(4);
			form._g1808(3);
			form.ReportFile("b.cpp");
			Assert.True(progressBar.Visible);
			Assert.Equal(4, progressBar.Maximum);
			Assert.Equal(3, progressBar.Value);
			// Hiding the progress bar is expected to reset the status label to "Ready".
			form.HideProgress();
			Assert.False(progressBar.Visible);
			Assert.Equal("Ready", Part<ToolStripStatusLabel>(form, "statusLabel").Text);
		}
	}

	[Fact]
	public void HighlightRangesFindKeywordsAndIncludeNames()
	{
		// The directive range covers exactly "#include" (start 0, length 8). The include-name
		// range starts at the space after the directive, so its text is " <vector>". The second
		// out list is discarded.
		CodeTokenizer.FindHighlightRanges(HighlightKeywords.CPlus, "#include <vector>", SourceType.CPlusCode, HighlightKeywords.CPlusDirectives, out List<Range> keywords, out _, out List<Range> names, out List<Range> directives);
		Assert.Equal(0, directives[0].StartIndex);
		Assert.Equal("#include".Length, directives[0].Length);
		Assert.Equal(" <vector>", "#include <vector>".Substring(names[0].StartIndex, names[0].Length));

		// "unsigned" and "int" yield separate keyword ranges, and the identifier "count" yields
		// none, for a total of 2.
		CodeTokenizer.FindHighlightRanges(HighlightKeywords.CPlus, "unsigned int count;", SourceType.CPlusCode, HighlightKeywords.CPlusDirectives, out keywords, out _, out _, out _);
		Assert.Equal(2, keywords.Count);
	}

	[Fact]
	public void TheSnippetInTheSourceBoxIsConvertedIntoTheTargetBox()
	{
		using (frmMain form = new frmMain())
		{
			Common.MainForm = form;
			form.targetTextboxCopyAndPaste("earlier");
			// Source text that is only whitespace converts to nothing, and the earlier target text
			// stays in place.
			ConversionRunner.Convert("  \n", "", "", false);
			Assert.Equal("earlier", form.target_code);

			form.source_code = "class Point\n{\npublic:\n\tint x;\n\tint getX()\n\t{\n\t\tint y = x; /* copy */\n\t\treturn y;\n\t}\n};\n";
			ConversionRunner.Convert(form.source_code, "", "", false);
			Assert.Contains("class Point", form.target_code);
			// Line endings are normalised before matching. This checks that the two-tab
			// indentation of a method body survives the conversion.
			Assert.Contains("\n\t\treturn y;", form.target_code.Replace("\r\n", "\n"));
			Assert.True(form.IsTextChangedOn);
		}
	}

	[Fact]
	public void ASampleFillsBothCodeBoxes()
	{
		using (frmMain form = new frmMain())
		{
			Common.MainForm = form;
			// The Inheritance sample fills the source box and its conversion fills the target box,
			// with no C++ "::" left in the Java.
			ConversionRunner.ConvertSample(true, Sample.Inheritance);
			Assert.Contains("class", form.source_code);
			Assert.Contains("class", form.target_code);
			Assert.DoesNotContain("::", form.target_code);
		}
	}

	[Fact]
	public void AFolderIsConvertedToAJavaFilePerSourceFileWithProgressInTheWindow()
	{
		// shape.h declares the method and shape.cpp defines it outside the class. The assertions
		// expect both to be merged into shape.java with the body "return 4;", and the header not
		// copied to the target.
		WriteFile("src/shape.h", "class Shape\n{\npublic:\n\tint sides();\n};\n");
		WriteFile("src/shape.cpp", "#include \"shape.h\"\n\nint Shape::sides()\n{\n\treturn 4;\n}\n");
		WriteFile("src/point.cpp", "class Point\n{\npublic:\n\tint x;\n};\n");
		string source = Path.Combine(folder, "src");
		string target = Path.Combine(folder, "out");
		using (frmMain form = new frmMain())
		{
			Common.MainForm = form;
			Assert.True(FolderConversion.ConvertFolder(source, target, true));
			Assert.True(form.FolderConverted);
			// Available is false once the progress bar has been removed from the status strip at
			// the end of the run.
			Assert.False(Part<ToolStripProgressBar>(form, "progressBar").Available);
			Assert.Equal("Ready", Part<ToolStripStatusLabel>(form, "statusLabel").Text);
		}
		Assert.Contains("class Shape", File.ReadAllText(Path.Combine(target, "shape.java")));
		Assert.Contains("return 4;", File.ReadAllText(Path.Combine(target, "shape.java")));
		Assert.Contains("class Point", File.ReadAllText(Path.Combine(target, "point.java")));
		Assert.False(File.Exists(Path.Combine(target, "shape.h")));
		// A successful folder conversion stores both folder paths in UserSettings.
		Assert.Equal(source, UserSettings.LastSourceFolder);
		Assert.Equal(target, UserSettings.LastTargetFolder);
	}

	[Fact]
	public void AnIncludedHeadersCodeIsReadForItsTypesButWrittenOnlyInTheHeadersOwnJava()
	{
		WriteFile("src/util.h", "#pragma once\nclass Util\n{\npublic:\n\tint twice(int n)\n\t{\n\t\treturn n * 2;\n\t}\n};\n");
		WriteFile("src/main.cpp", "#include \"util.h\"\nint calls = 0;\nclass Main\n{\npublic:\n\tint run()\n\t{\n\t\tUtil u;\n\t\treturn u.twice(2);\n\t}\n};\n");
		string target = Path.Combine(folder, "out");
		using (frmMain form = new frmMain())
		{
			Common.MainForm = form;
			Assert.True(FolderConversion.ConvertFolder(Path.Combine(folder, "src"), target, true));
		}
		string mainJava = File.ReadAllText(Path.Combine(target, "main.java"));
		Assert.DoesNotContain("class Util", mainJava);
		Assert.DoesNotContain("n * 2", mainJava);
		// A C++ local of class type ("Util u;") needs explicit construction in Java, so it becomes
		// "Util u = new Util();". The class body itself is expected only in util.java.
		Assert.Contains("Util u = new Util();", mainJava);
		Assert.Contains("public class Util", File.ReadAllText(Path.Combine(target, "util.java")));
	}

	[Fact]
	public void MiscellaneousOptionsAreKeptThroughOptions()
	{
		// The tag is set before the dialog is created, so its textbox opens showing "_Old".
		Options.Common.ConflictRenamingTag = "_Old";
		using (frmMiscOptions optionsForm = new frmMiscOptions())
		{
			TextBox tagTextbox = (TextBox)typeof(frmMiscOptions).GetField("txtConflictRenamingTag", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(optionsForm);
			Assert.Equal("_Old", tagTextbox.Text);
			tagTextbox.Text = "_New";
			// The private OK handler is invoked with a null sender. It is expected to copy the
			// textbox back into the options and set DialogResult to OK.
			typeof(frmMiscOptions).GetMethod("cmdOK_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(optionsForm, new object[] { null, EventArgs.Empty });
			Assert.Equal(DialogResult.OK, optionsForm.DialogResult);
		}
		Assert.Equal("_New", Options.Common.ConflictRenamingTag);
	}

	[Fact]
	public void ChosenFontsAreSavedAndShownInTheCodeBoxes()
	{
		using (Font font = new Font(FontFamily.GenericMonospace, 14f, FontStyle.Bold))
		using (frmMain form = new frmMain())
		{
			// Only the snippet source font is saved, so after ApplyFonts the target box keeps the
			// default code font size.
			FontSettings.SaveSnippetSourceFont(font);
			form.ApplyFonts();
			Assert.Equal(14f, Part<RichTextBox>(form, "sourceTextbox").Font.Size);
			Assert.True(Part<RichTextBox>(form, "sourceTextbox").Font.Bold);
			Assert.Equal(FontSettings.DefaultCodeFont.Size, Part<RichTextBox>(form, "targetTextbox").Font.Size);
		}
	}

	[Fact]
	public void ConversionMessagesAreListedFromTheConvertedFiles()
	{
		// The task marker sits on the file's third line. The message list's line-number column is
		// therefore expected to read "3", and its text column to start with the marker.
		string converted = WriteFile("out/A.java", "public class A\n{\n// " + Options.TASK_MARKER + "There is no preprocessor in Java:\n}\n");
		string clean = WriteFile("out/B.java", "public class B\n{\n}\n");

		bool noMessages;
		// noMessages is false when any listed file has a marker. The second window, given only the
		// clean file, reports true.
		using (ConversionMessagesForm form = new ConversionMessagesForm(new List<string> { converted, clean }, out noMessages))
		{
			Assert.False(noMessages);
			ListView messageList = Part<ListView>(form, "messageList");
			Assert.Single(messageList.Items);
			Assert.Equal("3", messageList.Items[0].SubItems[1].Text);
			Assert.StartsWith(Options.TASK_MARKER, messageList.Items[0].SubItems[2].Text);
		}
		using (ConversionMessagesForm form = new ConversionMessagesForm(new List<string> { clean }, out noMessages))
		{
			Assert.True(noMessages);
		}
	}

	[Fact]
	public void ComparisonPairsEachOriginalWithItsConvertedFile()
	{
		string original = WriteFile("src/shape.cpp", "class Shape {};");
		string missing = WriteFile("src/other.cpp", "int x;");
		string converted = WriteFile("out/Shape.java", "public class Shape {}");
		// shape.cpp pairs with Shape.java despite the different case, while other.cpp has no
		// match. The first file is shown on opening, and ShowFile(1) shows the unmatched one.
		using (FileComparisonForm form = new FileComparisonForm(new List<string> { original, missing }, new List<string> { converted }))
		{
			Assert.Equal("class Shape {};", Part<RichTextBox>(form, "originalTextbox").Text);
			Assert.Equal("public class Shape {}", Part<RichTextBox>(form, "convertedTextbox").Text);
			form.ShowFile(1);
			Assert.Contains("no converted file", Part<RichTextBox>(form, "convertedTextbox").Text);
		}
	}

	[Fact]
	public void FilesLeftOutOfAFolderConversionAreNotCompared()
	{
		string kept = WriteFile("src/a.cpp", "");
		string excluded = WriteFile("src/b.cpp", "");
		using (_g1199 dialog = new _g1199(Path.Combine(folder, "src"), new List<string> { kept, excluded }, new List<string> { excluded }))
		{
			dialog.Accept();
			Assert.True(dialog._g1205);
			Assert.Equal(new List<string> { kept }, dialog.Copyright_LorriVik_g1206);
			Copyright_LorriVik_g3191.Copyright_LorriVik_g3231(Path.Combine(folder, "src"), dialog._g1207);
		}
		// Once the exclusion for the folder has been stored, listing its source files leaves out
		// b.cpp.
		Assert.Equal(new List<string> { kept }, ProjectFiles.GetSourceFiles(Path.Combine(folder, "src")));
	}

	[Fact]
	public void InDebugModeAFolderConversionEndsWithTheDebugLogOfThePassTimings()
	{
		WriteFile("src/point.cpp", "class Point\n{\npublic:\n\tint x;\n};\n");
		List<string> shownLogs = new List<string>();
		EventHandler closeDebugLog = (sender, e) =>
		{
			// ToList copies the open forms before closing any, since closing changes
			// Application.OpenForms. Each log's text is captured before it is closed so that
			// ConvertFolder can return.
			foreach (DebugLogForm debugLogForm in Application.OpenForms.OfType<DebugLogForm>().ToList())
			{
				shownLogs.Add(Part<TextBox>(debugLogForm, "logTextbox").Text);
				debugLogForm.Close();
			}
		};
		Application.Idle += closeDebugLog;
		try
		{
			using (frmMain form = new frmMain())
			{
				Common.MainForm = form;
				Assert.True(FolderConversion.ConvertFolder(Path.Combine(folder, "src"), Path.Combine(folder, "out"), true));
				// The first run writes to "out" and shows no debug log.
				Assert.Empty(shownLogs);
				Copyright_LorriVik_g3191._g3220("debug_mode", true);
				// The second run writes to a separate "debug" folder, and it is the only run
				// expected to show a log.
				Assert.True(FolderConversion.ConvertFolder(Path.Combine(folder, "src"), Path.Combine(folder, "debug"), true));
			}
		}
		finally
		{
			// Unsubscribing in finally keeps the handler from closing forms in later tests, even
			// when an assertion fails.
			Application.Idle -= closeDebugLog;
		}
		Assert.Single(shownLogs);
		// The log must hold a line, at its start or after a newline, such as "PP point.cpp: 12
		// ms".
		Assert.Matches(@"(^|\n)PP point\.cpp: \d+ ms", shownLogs[0]);
	}

	[Fact]
	public void CancelOnTheStatusStripStopsAFolderConversionAndTheNextSnippetStillConverts()
	{
		WriteFile("src/a.cpp", "class A\n{\n};\n");
		WriteFile("src/b.cpp", "class B\n{\n};\n");
		string target = Path.Combine(folder, "out");
		using (frmMain form = new frmMain())
		{
			Common.MainForm = form;
			ToolStripItem cancelButton = Part<ToolStripItem>(form, "cancelButton");
			ToolStripItem fileLabel = Part<ToolStripItem>(form, "fileLabel");
			// The file label gets text when the first file is reported, so cancel is clicked
			// during the run and ConvertFolder returns false.
			fileLabel.TextChanged += (sender, e) =>
			{
				if (fileLabel.Text.Length > 0)
				{
					cancelButton.PerformClick();
				}
			};
			Assert.False(FolderConversion.ConvertFolder(Path.Combine(folder, "src"), target, true));
			Assert.Contains("The conversion was cancelled.", form.trayNotifyIcon.Text);
			Assert.False(cancelButton.Available);

			form.source_code = "class Point\n{\n};\n";
			// ConvertSnippet is private and takes no arguments. Its success shows the cancelled
			// state does not stop a later snippet conversion.
			typeof(frmMain).GetMethod("ConvertSnippet", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);
			Assert.Contains("class Point", form.target_code);
		}
		// The cancelled run may not even create the target folder, so a missing folder counts as
		// having no files.
		Assert.Empty(Directory.Exists(target) ? Directory.GetFiles(target, "*", SearchOption.AllDirectories) : new string[0]);
	}

	[Fact]
	public void SavedOptionsFileLoadsBackAsTheSettings()
	{
		Options.Common.ConflictRenamingTag = "_Saved";
		// The extension tag is a semicolon-separated list, which Options.Current.SourceExtensions
		// later reads as ".cpp" and ".hpp".
		Options.CppInput.FileExtensionStringTag = ".cpp;.hpp";
		string optionsFile = Path.Combine(folder, "job.opt");
		using (frmMain form = new frmMain())
		{
			form.SaveOptionsFile(optionsFile);
		}
		Options.Common.ConflictRenamingTag = "_Changed";

		// Assigning the saved file as the settings file loads it back, so "_Saved" replaces
		// "_Changed".
		Copyright_LorriVik_g3191.SettingsFile = optionsFile;
		Assert.Equal("_Saved", Options.Common.ConflictRenamingTag);
		Assert.Equal(new[] { ".cpp", ".hpp" }, Options.Current.SourceExtensions);
	}

	[Fact]
	public void WithProjectHeadersAHeaderPairedWithItsOwnSourceIsOnlyReadByOtherFiles()
	{
		// b.h is paired with b.cpp and also included by a.cpp. With project headers on, a.java
		// must use B without containing its class, which goes only into b.java.
		WriteFile("src/b.h", "class B\n{\npublic:\n\tint f();\n};\n");
		WriteFile("src/b.cpp", "#include \"b.h\"\nint B::f()\n{\n\treturn 1;\n}\n");
		WriteFile("src/a.cpp", "#include \"b.h\"\nclass M\n{\npublic:\n\tint g()\n\t{\n\t\tB b;\n\t\treturn b.f();\n\t}\n};\n");
		Copyright_LorriVik_g3191._g3220("include_project_headers", true);
		string target = Path.Combine(folder, "out");
		using (frmMain form = new frmMain())
		{
			Common.MainForm = form;
			Assert.True(FolderConversion.ConvertFolder(Path.Combine(folder, "src"), target, true));
		}
		string a = File.ReadAllText(Path.Combine(target, "a.java"));
		Assert.DoesNotContain("class B", a);
		Assert.Contains("B b = new B();", a);
		Assert.Contains("public class B", File.ReadAllText(Path.Combine(target, "b.java")));
	}

	[Fact]
	public void AFolderWithCPlusPlusCliCodeIsNotReportedAsConverted()
	{
		WriteFile("src/a.cpp", "class A\n{\n};\n");
		// "ref class" is C++/CLI syntax. A folder containing it makes ConvertFolder return false
		// and leaves FolderConverted false.
		WriteFile("src/b.cpp", "ref class B\n{\n};\n");
		EventHandler closeMessage = (sender, e) =>
		{
			// Every open form except the main window is closed, so the message shown for the
			// C++/CLI file does not block the conversion.
			foreach (Form shown in Application.OpenForms.OfType<Form>().Where(f => !(f is frmMain)).ToList())
			{
				shown.Close();
			}
		};
		Application.Idle += closeMessage;
		try
		{
			using (frmMain form = new frmMain())
			{
				Common.MainForm = form;
				Assert.False(FolderConversion.ConvertFolder(Path.Combine(folder, "src"), Path.Combine(folder, "out"), true));
				Assert.False(form.FolderConverted);
			}
		}
		finally
		{
			Application.Idle -= closeMessage;
		}
	}
}
