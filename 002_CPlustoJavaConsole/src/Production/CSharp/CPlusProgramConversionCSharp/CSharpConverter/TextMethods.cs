/// <summary>
/// Thin forwards to one helper class. The two IndexOf overloads share a target with and without a
/// start index, and EndsWith has string and char overloads with separate targets.
/// </summary>
internal static class TextMethods
{
	public static bool EndsWith(string text, string end) => Copyright_LorriVik_g2916._g2924(text, end);
	public static bool EndsWith(string text, char c) => Copyright_LorriVik_g2916._g2923(text, c);
	public static int IndexOf(string text, string value) => Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(text, value);
	public static int IndexOf(string text, string value, int startIndex) => Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(text, value, startIndex);
	/// <summary>
	/// Unlike IndexOf, LastIndexOf has no overload without a startIndex.
	/// </summary>
	public static int LastIndexOf(string text, string value, int startIndex) => Copyright_LorriVik_g2916._g2929(text, value, startIndex);
	public static string RemoveWhitespace(string text) => Copyright_LorriVik_g2916._g2917(text);
	/// <summary>
	/// Passes start, length and replacement unchanged, so range checks are left to the target.
	/// </summary>
	public static string ReplaceRange(string text, int start, int length, string replacement) => Copyright_LorriVik_g2916._g2918(text, start, length, replacement);
	public static bool StartsWith(string text, string start) => Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(text, start);
}
