/// <summary>
/// Forwards bracket searches and bracketed-text extraction on a string to the matching methods of
/// _g222 and returns their results unchanged.
/// </summary>
internal static class BracketParser
{
	public static int FindClosingBracket(string text, int openIndex) => _g222._g230(text, openIndex);

	public static int FindOpeningBracket(string text, int closeIndex) => _g222._g235(text, closeIndex);

	public static int FindArrayIndexStart(string text, int closeIndex) => _g222._g240(text, closeIndex);

	public static string GetBracketedText(string text, int openIndex) => _g222._g228(text, openIndex);

	public static string GetBracketedText(string text, int openIndex, int closeIndex) => _g222._g228(text, openIndex, closeIndex);
}
