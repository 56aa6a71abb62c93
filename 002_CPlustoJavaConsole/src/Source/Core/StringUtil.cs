/// <summary>
/// Static shortcuts for string tests and edits: Contains calls IndexOf directly, and the other
/// members forward their arguments unchanged to one shared helper.
/// </summary>
internal static class StringUtil
{
	public static bool Contains(string text, char c) => text.IndexOf(c) > -1;
	public static int IndexOf(string text, string value) => Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(text, value);
	public static string ReplaceAt(string text, int start, int length, string replacement) => Copyright_LorriVik_g2916._g2918(text, start, length, replacement);
	public static bool StartsWith(string text, string start) => Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(text, start);
}
