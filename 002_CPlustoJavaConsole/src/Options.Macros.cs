internal static partial class Options
{
	/// <summary>
	/// Two read-only settings: one mirrors _g780._g802, the other reads
	/// show_conversion_problem_warnings with true passed.
	/// </summary>
	internal static class Options_Renamed
	{
		public static bool PutDefineMacrosInFilesTheyAreUsedIn => _g780._g802;
		public static bool ShowConversionProblemWarnings => Copyright_LorriVik_g3191._g3214("show_conversion_problem_warnings", true);
	}
}
