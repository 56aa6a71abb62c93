/// <summary>
/// Alias returning ParenthesesHelper's index of the bracket that closes the one at openIndex.
/// </summary>
internal static class ParenthesisHelper
{
	public static int GetMatchingParenthesisIndex(string text, int openIndex) => ParenthesesHelper.IndexOfMatchingCloseBracket(text, openIndex);
}
