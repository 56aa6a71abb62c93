/// <summary>
/// FindClosingParenthesis and BracketMatching.IndexOfMatchingBrace both forward to _g222._g250.
/// </summary>
internal static class BracketMatcher
{
	public static int FindOpening(string text, int closeIndex) => _g222._g235(text, closeIndex);

	public static int FindClosing(string text, int openIndex) => _g222._g230(text, openIndex);

	public static int FindClosingParenthesis(string text, int openIndex) => _g222._g250(text, openIndex);
}
