internal static class StringHandling
{
	public static int IndexOfWordInsideCode(string text, string word) => Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(text, word);
	public static string ReplaceSubstring(string text, int start, int length, string replacement) => Copyright_LorriVik_g2916._g2918(text, start, length, replacement);
}
