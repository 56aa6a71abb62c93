/*
 * Times the lines a pass processes and logs each file's total time together with its slowest line.
 * Each non-fragment line opens a timer and closes the one before it, and closing keeps the longest
 * span seen so far. The report call closes the last open line, writes one debug-log entry and
 * resets all state for the next file.
 */
using System;

internal static class _g1077
{
	private static string timedLine = "";
	private static string timedLineSource = "";
	private static int timedLineStart;
	private static string slowestLine = "";
	private static int slowestLineTicks;

	public static bool _g1093 => Options.Current.DebugMode;

	public static void _g1085()
	{
		timedLine = "";
		timedLineSource = "";
		slowestLine = "";
		slowestLineTicks = 0;
	}

	public static void _g1095(string line, string passName, string fileName, bool isFragment)
	{
		// Fragments are not timed and leave the running line open.
		if (isFragment)
		{
			return;
		}
		int now = Environment.TickCount;
		CloseTimedLine(now);
		timedLine = line;
		timedLineSource = passName + " (" + fileName + ")";
		timedLineStart = now;
	}

	public static void _g1094(string fileName, int elapsedTicks, string passTag)
	{
		CloseTimedLine(Environment.TickCount);
		string entry = passTag + " " + fileName + ": " + elapsedTicks.ToString() + " ms";
		if (slowestLine.Length > 0)
		{
			entry += "\r\n\tslowest line, " + slowestLineTicks.ToString() + " ms in " + slowestLine;
		}
		DebugLog.Add(entry);
		_g1085();
	}

	private static void CloseTimedLine(int now)
	{
		// The first closed line always becomes the slowest; later lines replace it only when
		// strictly longer, so ties keep the earlier line.
		if (timedLineSource.Length > 0 && (slowestLine.Length == 0 || now - timedLineStart > slowestLineTicks))
		{
			slowestLineTicks = now - timedLineStart;
			slowestLine = timedLineSource + ": " + timedLine.Trim();
		}
		timedLineSource = "";
	}
}
