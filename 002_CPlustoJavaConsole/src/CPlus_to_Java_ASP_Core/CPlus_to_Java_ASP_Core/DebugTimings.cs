internal static class DebugTimings
{
	public static bool Enabled => _g1077._g1093;

	public static void LogLine(string line, string passName, string fileName, bool isFragment) => _g1077._g1095(line, passName, fileName, isFragment);

	/// <summary>
	/// Elapsed time is passed as an int count of ticks.
	/// </summary>
	public static void LogElapsed(string fileName, int elapsedTicks, string passTag) => _g1077._g1094(fileName, elapsedTicks, passTag);
}
