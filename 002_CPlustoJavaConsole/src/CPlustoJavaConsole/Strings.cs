/// <summary>
/// Aliases over _g2940; five of the six call the same method as a StringUtility member, for
/// instance CountLeadingChars and CountCharFrom both call _g3004.
/// </summary>
internal static class Strings
{
	internal static int CountCharOccurrences(string text, char find) => _g2940._g3003(text, find);
	internal static int CountLeadingChars(string text, char find, int start) => _g2940._g3004(text, find, start);
	internal static int CountStringOccurrences(string text, string find) => _g2940._g3002(text, find);
	internal static void RemoveConsecutiveSpacesFromFront(ref string text) => _g2940._g2992(ref text);
	internal static string Repeat(int count, string text) => _g2940.Copyright_LorriVik_g3011(count, text);
	internal static string[] SplitTopLevel(string text, char separator, bool trimParts) => _g2940.Copyright_LorriVik_g2986(text, separator, trimParts);
}
