/// <summary>
/// Gives readable names to four _g222 methods, forwarding each argument unchanged.
/// </summary>
internal static class BracketMatching
{
	public static int IndexOfMatchingAngleBracket(string text, int openIndex) => _g222._g252(text, openIndex);

	public static int IndexOfMatchingBrace(string text, int openIndex) => _g222._g250(text, openIndex);

	public static string GetEnclosedText(string text, int openIndex, int closeIndex) => _g222._g228(text, openIndex, closeIndex);

	public static int GetNestingDepth(string text, int position) => _g222._g245(text, position);
}
