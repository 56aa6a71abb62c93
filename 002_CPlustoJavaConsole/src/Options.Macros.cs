internal static partial class Options
{
	internal static class Options_Renamed
	{
		public static bool PutDefineMacrosInFilesTheyAreUsedIn => Copyright_LorriVik_g3191._g3214("put_define_macros_in_files_they_are_used_in", false);
		public static bool ShowConversionProblemWarnings => Copyright_LorriVik_g3191._g3214("show_conversion_problem_warnings", true);
	}
}
