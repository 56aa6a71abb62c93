/// <summary>
/// These share helpers with StringHelper, so IndexOf, Replace and SetCharAt give the same results
/// there.
/// </summary>
internal static class TangibleStringHelper
{
	public static int IndexOf(string text, string value, int startIndex) => Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(text, value, startIndex);
	public static string Replace(string text, int start, int length, string replacement) => Copyright_LorriVik_g2916._g2918(text, start, length, replacement);
	public static string Replace(string text, int index, char newChar) => Copyright_LorriVik_g2916._g2919(text, index, newChar);
}
