/// <summary>
/// Snake-case wrappers that forward to one shared helper; replace_range calls the same-named helper
/// as StringUtil.ReplaceAt, but with a char replacement.
/// </summary>
internal static class String_Helper
{
	public static string replace_at(string text, int index, char newChar) => Copyright_LorriVik_g2916._g2919(text, index, newChar);
	public static string replace_range(string text, int start, int length, char replacement) => Copyright_LorriVik_g2916._g2918(text, start, length, replacement);
	public static bool starts_with(string text, string start) => Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(text, start);
}
