/*
 * Checks the debug log, which collects entries into one text until HasEntries is cleared. It also
 * checks the timing helpers that append per-pass durations, including the slowest line, and that
 * Conversions.ClearBuffer empties both the log and _g168._g169.
 */
using System.Threading;
using Xunit;

[Collection("Conversion state")]
public class DebugLogTests
{
	[Fact]
	public void EntriesCollectUntilShownThenStartAfresh()
	{
		Conversions.ClearBuffer();
		Assert.False(DebugLog.HasEntries);

		DebugLog.Add("first");
		DebugLog.Add("second");
		Assert.True(DebugLog.HasEntries);
		// Entries are joined with CRLF in the order they were added.
		Assert.Equal("first\r\nsecond", DebugLog.Text);

		// Clearing HasEntries makes the next Add start a new text rather than append.
		DebugLog.HasEntries = false;
		DebugLog.Add("third");
		Assert.Equal("third", DebugLog.Text);

		_g168._g169 = "int x;";
		// Clearing the buffer also empties the current original line held in _g168._g169.
		Conversions.ClearBuffer();
		Assert.False(DebugLog.HasEntries);
		Assert.Equal("", DebugLog.Text);
		Assert.Equal("", _g168._g169);
	}

	[Fact]
	public void EachPassLogsItsTimeWithTheSlowestLine()
	{
		Conversions.ClearBuffer();
		Conversions.ClearDataSave();

		DebugTimings.LogLine("int a;", "PreprocessorPass", "main.cpp", false);
		Thread.Sleep(60);
		// The 60 ms sleep falls between logging "int a;" and "int b;", so that time is put on "int
		// a;", and the fragment logged with true is not reported.
		DebugTimings.LogLine("int b;", "PreprocessorPass", "main.cpp", false);
		DebugTimings.LogLine("fragment", "PreprocessorPass", "main.cpp", true);
		DebugTimings.LogElapsed("main.cpp", 75, "PP");

		string[] entry = DebugLog.Text.Split(new[] { "\r\n" }, System.StringSplitOptions.None);
		// The first entry is the pass label, file and given time; the next entry, tab-indented,
		// names the slowest line.
		Assert.Equal("PP main.cpp: 75 ms", entry[0]);
		Assert.StartsWith("\tslowest line, ", entry[1]);
		Assert.EndsWith(" ms in PreprocessorPass (main.cpp): int a;", entry[1]);

		// RecordTime appends one more entry in the same "label file: ms" form.
		Profiling.RecordTime("other.cpp", 5, "FP");
		Assert.EndsWith("\r\nFP other.cpp: 5 ms", DebugLog.Text);
		Conversions.ClearBuffer();
	}
}
