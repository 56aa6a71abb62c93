/// <summary>
/// Word lookups over _g2253; GetTrailingIdentifier and GetWordBefore are synonyms that both call
/// _g2259.
/// </summary>
internal static class WordMethods
{
	public static string GetIdentifierAt(string text, int startIndex) => _g2253._g2262(text, startIndex);
	public static string GetTrailingIdentifier(string text, int endIndex) => _g2253._g2259(text, endIndex);
	public static string GetWordBefore(string text, int endIndex) => _g2253._g2259(text, endIndex);
}
