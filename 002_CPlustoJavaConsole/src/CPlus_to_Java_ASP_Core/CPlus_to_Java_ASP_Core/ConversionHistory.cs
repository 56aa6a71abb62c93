internal static class ConversionHistory
{
	internal static string GetValue(string key, string defaultValue) => Copyright_LorriVik_g3191._g3213(key, defaultValue);
	internal static void SetValue(string key, string value) => Copyright_LorriVik_g3191._g3219(key, value);
	/// <summary>
	/// Records the folders and the three message counts of one finished conversion.
	/// </summary>
	internal static void RecordConversion(string sourceFolder, string targetFolder, int noteCount, int warningCount, int taskCount) => Copyright_LorriVik_g3191._g3238(sourceFolder, targetFolder, noteCount, warningCount, taskCount);
}
