/// <summary>
/// Named aliases for name-scanning helpers; ExtractName and GetLastWord call the same method with
/// identical arguments.
/// </summary>
internal static class NameHelper
{
	public static string ExtractName(string text, int endIndex) => _g2253._g2259(text, endIndex);
	public static string GetLastWord(string text, int endIndex) => _g2253._g2259(text, endIndex);
	public static string GetTypeName(string text, int startIndex) => _g2253._g2263(text, startIndex);
}
