/// <summary>
/// Forwards text and startIndex unchanged to _g2253._g2262 and returns its result.
/// </summary>
internal static class WordHelper
{
	public static string WordAt(string text, int startIndex) => _g2253._g2262(text, startIndex);
}
