/// <summary>
/// Thin forwards to bracket-matching helpers, plus IndexOfArrayAccessEnd, which walks consecutive
/// bracket groups from openIndex and skips whitespace between them. It stops when maximumDimensions
/// are counted, a group has no match or no '[' follows. For "a[i] [j][k]" with a maximum of 2 it
/// returns the ']' after j with dimensionsFound 2, and -1 when nothing matched.
/// </summary>
internal static class ParenthesesHelper
{
	public static int IndexOfMatchingCloseBracket(string text, int openIndex) => _g222._g230(text, openIndex);

	public static int IndexOfOpenParenMatchingClosedParen(string text, int closeIndex) => _g222._g235(text, closeIndex);

	public static string GetBracketContents(string text, int openIndex) => _g222._g228(text, openIndex);

	public static string GetTextBetween(string text, int openIndex, int closeIndex) => _g222._g228(text, openIndex, closeIndex);

	public static int IndexOfArrayAccessEnd(string text, int openIndex, int maximumDimensions, out int dimensionsFound)
	{
		dimensionsFound = 0;
		int closeIndex = -1;
		int index = openIndex;
		while(dimensionsFound < maximumDimensions && index > -1 && index < text.Length && text[index] == '[')
		{
			int nextClose = _g222._g250(text, index);
			if(nextClose == -1)
			{
				break;
			}
			closeIndex = nextClose;
			dimensionsFound++;
			index = closeIndex + 1;
			while(index < text.Length && char.IsWhiteSpace(text[index]))
			{
				index++;
			}
		}
		return closeIndex;
	}
}
