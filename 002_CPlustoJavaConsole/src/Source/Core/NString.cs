/// <summary>
/// Gives readable names to string-scanning routines held in one shared helper, and each member only
/// forwards its arguments. IndexOfIdentifier and IndexOfWholeWord call the same routine with the
/// same arguments, so they always return the same index.
/// </summary>
internal static class NString
{
	internal static bool EndsWith(string text, int endPosition, char find, bool skipWhitespace) => _g2940._g2969(text, endPosition, find, skipWhitespace);
	internal static int IndexOfIdentifier(string text, string word, int start, bool caseSensitive) => _g2940.Copyright_LorriVik_g2991(text, word, start, caseSensitive);
	internal static int IndexOfWholeWord(string text, string word, int start, bool caseSensitive) => _g2940.Copyright_LorriVik_g2991(text, word, start, caseSensitive);
	internal static bool IsAt(string text, int position, string find, bool skipWhitespace, bool caseSensitive) => _g2940._g2968(text, position, find, skipWhitespace, caseSensitive);
	internal static string[] SplitArguments(string text, char separator, bool trimParts) => _g2940.Copyright_LorriVik_g2986(text, separator, trimParts);
}
