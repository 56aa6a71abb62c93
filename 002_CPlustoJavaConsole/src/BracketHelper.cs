internal static class BracketHelper
{
	public static int FindMatchingBracket(string text, int index) => _g222._g230(text, index);

	public static int FindMatchingOpeningBracket(string text, int closeIndex) => _g222._g235(text, closeIndex);

	public static int FindOpeningAngleBracket(string text, int closeIndex) => _g222._g253(text, closeIndex);

	public static int FindEndOfMatchingAngleBracket(string text, int openIndex) => _g222._g252(text, openIndex);

	public static int IndexOfExpr(string text, int closeIndex) => _g222._g240(text, closeIndex);

	public static string Substring(string text, int openIndex, int closeIndex) => _g222._g228(text, openIndex, closeIndex);

	public static string GetBracketContents(string text, int openIndex, int closeIndex) => _g222._g228(text, openIndex, closeIndex);

	public static string GetParenthesesContents(string text, int openIndex, int closeIndex) => _g222._g228(text, openIndex, closeIndex);

	public static bool IsWithinBrackets(string text, int position, BracketType kind) => _g222.Copyright_LorriVik_g241(text, position, kind);
}
