/*
 * Collects log entries separated by CRLF. The HasEntries flag is kept in _g168, and while it is
 * false the next Add first clears the buffer.
 */
using System.Text;

internal static class DebugLog
{
	private static readonly StringBuilder entries = new StringBuilder();

	public static bool HasEntries
	{
		get => _g168.Copyright_LorriVik_g171;
		set => _g168.Copyright_LorriVik_g171 = value;
	}

	public static string Text => entries.ToString();

	public static void Add(string entry)
	{
		// Text left over from before the flag went false is discarded here.
		if (!HasEntries)
		{
			entries.Clear();
		}
		// No separator goes before the first entry, so adding "a" and then "b" gives "a\r\nb".
		if (entries.Length > 0)
		{
			entries.Append("\r\n");
		}
		entries.Append(entry);
		HasEntries = true;
	}

	/// <summary>
	/// Resets both the text and the shared flag.
	/// </summary>
	public static void Clear()
	{
		entries.Clear();
		HasEntries = false;
	}
}
