/// <summary>
/// Thin static facade: each member passes its arguments unchanged to the matching method of a
/// single helper class and returns its result, so callers get named ordinal, prefix, suffix and
/// whitespace operations without referring to that class directly.
/// </summary>
internal static class TextSearch
{
	public static bool EndsWithChar(string text, char c) => Copyright_LorriVik_g2916._g2923(text, c);
	public static bool EndsWithOrdinal(string text, string end) => Copyright_LorriVik_g2916._g2924(text, end);
	public static int IndexOfOrdinal(string text, string value) => Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(text, value);
	public static int LastIndexOfOrdinal(string text, string value) => Copyright_LorriVik_g2916._g2929(text, value);
	public static string RemoveWhitespace(string text) => Copyright_LorriVik_g2916._g2917(text);
	public static string ReplaceSubstring(string text, int start, int length, string replacement) => Copyright_LorriVik_g2916._g2918(text, start, length, replacement);
	public static bool StartsWithChar(string text, char c) => Copyright_LorriVik_g2916._g2920(text, c);
	public static bool StartsWithOrdinal(string text, string start) => Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(text, start);
}
