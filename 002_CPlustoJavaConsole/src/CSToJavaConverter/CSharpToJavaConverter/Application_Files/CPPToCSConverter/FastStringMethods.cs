/// <summary>
/// Forwards EndsWith, LastIndexOf and StartsWith to another helper class with the same arguments
/// and returns its results unchanged.
/// </summary>
internal static class FastStringMethods
{
	public static bool EndsWith(string text, char c) => Copyright_LorriVik_g2916._g2923(text, c);
	public static int LastIndexOf(string text, string value, int startIndex) => Copyright_LorriVik_g2916._g2929(text, value, startIndex);
	public static bool StartsWith(string text, string start) => Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(text, start);
}
