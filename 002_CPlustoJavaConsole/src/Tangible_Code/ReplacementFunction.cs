/// <summary>
/// Thin string helpers: each method passes its arguments unchanged to one static helper class and
/// returns that result, so callers depend only on these names.
/// </summary>
internal static class ReplacementFunction
{
	public static bool EndsWith(string text, string end) => Copyright_LorriVik_g2916._g2924(text, end);
	public static int Find(string text, string value, int startIndex) => Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(text, value, startIndex);
	public static string Replace(string text, int start, int length, string replacement) => Copyright_LorriVik_g2916._g2918(text, start, length, replacement);
}
