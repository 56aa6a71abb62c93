/// <summary>
/// Named forwards to the same helper class _g3130 uses for its dotted-constant checks.
/// </summary>
internal static class CodeStringHelper
{
	public static int IndexOfCode(string text, string value, int startIndex) => Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(text, value, startIndex);
	public static int LastIndexOfCode(string text, string value, int startIndex) => Copyright_LorriVik_g2916._g2929(text, value, startIndex);
	public static string ReplaceRange(string text, int start, int length, string replacement) => Copyright_LorriVik_g2916._g2918(text, start, length, replacement);
	public static bool StartsWithToken(string text, string start) => Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(text, start);
}
