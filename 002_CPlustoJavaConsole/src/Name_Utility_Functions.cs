internal static class Name_Utility_Functions
{
	public static bool Ends_With(string text, string end) => Copyright_LorriVik_g2916._g2924(text, end);
	public static bool Ends_With(string text, char c) => Copyright_LorriVik_g2916._g2923(text, c);
	public static int FindWholename(string text, string name) => Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(text, name);
	public static int FindWholename(string text, string name, int startIndex) => Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(text, name, startIndex);
	public static int IndexOf(string text, string value, int startIndex) => Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(text, value, startIndex);
	public static string Replace(string text, int start, int length, string replacement) => Copyright_LorriVik_g2916._g2918(text, start, length, replacement);
	public static bool Starts_With(string text, string start) => Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(text, start);
	public static bool Starts_With(string text, char c) => Copyright_LorriVik_g2916._g2920(text, c);
}
