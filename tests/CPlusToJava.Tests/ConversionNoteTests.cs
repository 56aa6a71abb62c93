/*
 * Checks the notes, warnings and tasks the converter writes into its output. Messages are queued
 * through several entry points and written out by _g2568, and _g168._g169 supplies the original
 * line quoted after some of them. The tests also check that the message counters grow and reset,
 * that every message kind has a text, and that converter comment lines are recognised.
 */
using System;
using System.Text;
using Xunit;
using MESSAGE = Copyright_LorriVik_g426;
using NoteReporter = JavaCPlusConsole.Messages;

public class ConversionNoteTests
{
	/// <summary>
	/// Writes out the queued messages and turns newlines into '\r' so the text can be compared with
	/// the sample targets.
	/// </summary>
	private static string Flushed()
	{
		StringBuilder output = new StringBuilder();
		NoteReporter._g2568(output);
		return output.ToString().Replace(Environment.NewLine, "\r");
	}

	[Fact]
	public void NotesAreWrittenAsTheSamplesShowThem()
	{
		Samples.GetSourceAndTarget(Sample.DefinesSample, out _, out string definesTarget);
		Samples.GetSourceAndTarget(Sample.DefaultParameterValues, out _, out string defaultsTarget);

		NoteReporter._g2567();
		// This line is what appears after "ORIGINAL LINE:" in the note written below.
		_g168._g169 = "#define XX YY";
		NoteReporter.Copyright_LorriVik_g2576(MESSAGE.MacroReplacedInLine);
		Assert.Equal("// C++ TO JAVA CONVERTER NOTE: The following #define macro was replaced in-line:\r// ORIGINAL LINE: #define XX YY", Flushed());
		Assert.Contains(Flushed(), definesTarget);

		NoteReporter._g2567();
		NoteReporter.Copyright_LorriVik_g2576(MESSAGE.NoPreprocessor);
		Assert.Contains(Flushed() + "\r//#if FOO\r", definesTarget);

		NoteReporter._g2567();
		_g168._g169 = "\tvoid Method1(int i = 0)";
		NoteReporter.Copyright_LorriVik_g2576(MESSAGE.OverloadedMethodsCreated);
		Assert.Contains(Flushed() + "\r\tpublic final void Method1(int i)", defaultsTarget);
	}

	[Fact]
	public void CountsGrowWithEveryNoteWarningAndTaskUntilReset()
	{
		ConverterSingle.Reset();
		_g168._g169 = null;
		ErrorReporting.StartConversionValidation();
		Notices.Add(MESSAGE.CopyConstructor);
		ConversionIssues.Report(MESSAGE.NoEquivalentToConstCast);
		ConversionIssues.Report(MESSAGE.NoEquivalentToConstCast);
		Warning.Warn(MESSAGE.NoConceptOfPrivateInheritance);

		ConverterSingle.GetMessageCounts(out int notes, out int warnings, out int tasks);
		// Each Report call counts as a task, so two identical reports give 2 tasks, yet the
		// flushed text has only three lines.
		Assert.Equal(new[] { 1, 1, 2 }, new[] { notes, warnings, tasks });
		Assert.Equal(3, Flushed().Split('\r').Length);

		ConverterSingle.Reset();
		ConverterSingle.GetMessageCounts(out notes, out warnings, out tasks);
		Assert.Equal(new[] { 0, 0, 0 }, new[] { notes, warnings, tasks });
	}

	[Fact]
	public void PlaceholderIsFilledOnlyWhenAParameterIsGiven()
	{
		ConverterSingle.CheckProgress();
		ConversionNotes.Add(MESSAGE.KeywordSoChangeName);
		// A message that needs a parameter writes nothing when none is given.
		Assert.Equal("", Flushed());

		ConversionNotes.Add(MESSAGE.KeywordSoChangeName, "synchronized");
		Assert.Equal("// C++ TO JAVA CONVERTER TASK: synchronized is a keyword in Java. Change the name:", Flushed());
	}

	[Fact]
	public void EveryMessageKindHasAText()
	{
		foreach (MESSAGE message in Enum.GetValues(typeof(MESSAGE)))
		{
			// The message name is passed as the failure text, so a missing entry shows which kind
			// lacks a text.
			Assert.True(NoteReporter.Message_Dictionary.ContainsKey(message), message.ToString());
		}
	}

	[Fact]
	public void ConverterNoteLinesAreRecognised()
	{
		Assert.True(UnavailabilityManager.IsUnavailabilityComment("\t// C++ TO JAVA CONVERTER WARNING: Java has no concept of 'private' inheritance:"));
		Assert.True(UnavailabilityManager.IsUnavailabilityComment("// ORIGINAL LINE: class A : private B"));
		Assert.False(UnavailabilityManager.IsUnavailabilityComment("// an ordinary comment"));
	}

	[Fact]
	public void LineThatFailsIsReportedWithTheOriginalLine()
	{
		StringBuilder output = new StringBuilder();
		_g168._g169 = "int x = ;";
		ErrorReporting.AbortConversionValidation(output);
		// A failed line is written as a task heading followed by the original line from
		// _g168._g169.
		Assert.Equal("// C++ TO JAVA CONVERTER TASK: The following line could not be converted:" + Environment.NewLine + "int x = ;", output.ToString());
	}

	[Fact]
	public void EncodedResourceTextsDecode()
	{
		Assert.Equal("Free Edition", JavaCPlusConsole.String_Decoder.decode("LBHnooHiTtaipdCEn weLeKrgFrvUk"));
		Assert.Equal("Copyright© Tangible Software Solutions, Inc.", JavaCPlusConsole.Resources._g2590());
	}
}
