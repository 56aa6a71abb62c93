/// <summary>
/// Gives identifier helpers names by purpose; most forward to one helper class, with several names
/// sharing a target, e.g. GetIdentifierBefore, GetIdentifierEndingAt and GetLastIdentifier. IsQuote
/// and IsValidName are computed here.
/// </summary>
internal static class Identifiers
{
	public static string GetIdentifierAt(string text, int startIndex) => _g2253._g2262(text, startIndex);
	public static string GetIdentifierBefore(string text, int endIndex) => _g2253._g2259(text, endIndex);
	public static string GetIdentifierEndingAt(string text, int endIndex) => _g2253._g2259(text, endIndex);
	public static string GetIdentifierStartingAt(string text, int startIndex) => _g2253._g2262(text, startIndex);
	public static string GetLastIdentifier(string text, int endIndex) => _g2253._g2259(text, endIndex);
	public static string GetQualifiedNameEndingAt(string text, int endIndex) => _g2253._g2260(text, endIndex);
	public static string GetQualifiedNameStartingAt(string text, int startIndex) => _g2253._g2263(text, startIndex);
	public static string ReadIdentifier(string text, int startIndex) => _g2253._g2262(text, startIndex);
	public static bool IsIdentifier(string text) => _g2253._g2258(text);
	public static bool IsIdentifierChar(char c) => _g2253._g2255(c);
	public static bool IsIdentifierCharacter(char c) => _g2253._g2255(c);
	public static bool IsLetter(char c) => _g2253.Copyright_LorriVik_g2256(c);
	public static bool IsQuote(char c) => c == '"' || c == '\'';

	/// <summary>
	/// Splits on '.' and requires every part to pass the identifier test, so "a.b" is checked as
	/// "a" and "b"; empty parts from "a..b" or a trailing dot go through the same test.
	/// </summary>
	public static bool IsValidName(string name)
	{
		foreach (string part in name.Split('.'))
		{
			if (!_g2253._g2258(part))
			{
				return false;
			}
		}
		return true;
	}
}
