/// <summary>
/// Aliases over _g2940: FindReservedWord and IndexOfWord call the same method and are
/// interchangeable, and StartSearch matches StringUtility.StartsWithWord.
/// </summary>
internal static class ReservedWordSearcher
{
	public static bool StartSearch(string text, int position, string find, bool skipWhitespace, bool caseSensitive) => _g2940._g2968(text, position, find, skipWhitespace, caseSensitive);
	public static int FindReservedWord(string text, string word, int start, bool caseSensitive) => _g2940.Copyright_LorriVik_g2991(text, word, start, caseSensitive);
	public static int IndexOfWord(string text, string word, int start, bool caseSensitive) => _g2940.Copyright_LorriVik_g2991(text, word, start, caseSensitive);
}
