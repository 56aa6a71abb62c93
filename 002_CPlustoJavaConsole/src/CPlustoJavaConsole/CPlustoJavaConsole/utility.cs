/// <summary>
/// Exposes IndexOf and StartsWith under plain names, forwarding each call unchanged to another
/// class's helpers.
/// </summary>
internal static class utility
{
	public static int IndexOf(string text, string value) => Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(text, value);
	public static int IndexOf(string text, string value, int startIndex) => Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(text, value, startIndex);
	public static bool StartsWith(string text, string start) => Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(text, start);
}
