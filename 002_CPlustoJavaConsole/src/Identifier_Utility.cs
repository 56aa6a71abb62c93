internal static class Identifier_Utility
{
	public static string Identifier_At(string text, int startIndex) => _g2253._g2262(text, startIndex);
	public static string Type_Name_Before(string text, int endIndex) => _g2253._g2260(text, endIndex);
	public static bool Is_Identifier(string text) => _g2253._g2258(text);
	public static bool Is_Letter(char c) => _g2253.Copyright_LorriVik_g2256(c);
	public static bool Is_Letter_Or_Digit(char c) => char.IsLetterOrDigit(c);
}
