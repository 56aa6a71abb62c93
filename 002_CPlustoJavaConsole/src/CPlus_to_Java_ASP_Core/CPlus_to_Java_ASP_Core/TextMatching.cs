/// <summary>
/// Three named forwards to one helper class, each passing its arguments and its result through
/// unchanged.
/// </summary>
internal static class TextMatching
{
	public static int IndexOfToken(string text, string value) => Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(text, value);
	public static bool IsMarkerLine(string line, string marker) => Copyright_LorriVik_g2916._g2924(line, marker);
	public static bool StartsWithText(string text, string start) => Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(text, start);
}
