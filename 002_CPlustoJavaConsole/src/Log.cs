/*
 * Writes text to Trace listeners, tagged "Information", "Console" or with no category.
 */
using System.Diagnostics;

internal static class Log
{
	public static void write(string text)
	{
		Trace.WriteLine(text);
	}

	public static void Information(string text)
	{
		Trace.WriteLine(text, "Information");
	}

	public static void Console(string text)
	{
		Trace.WriteLine(text, "Console");
	}
}
