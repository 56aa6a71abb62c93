internal static partial class Conversions
{
	/// <summary>
	/// Resets two shared string fields to empty and clears DebugLog.
	/// </summary>
	public static void ClearBuffer()
	{
		_g168._g169 = "";
		_g168._g170 = "";
		DebugLog.Clear();
	}

	public static void ClearDataSave()
	{
		Copyright_LorriVik_g2221._g445();
		_g1077._g1085();
	}
}
