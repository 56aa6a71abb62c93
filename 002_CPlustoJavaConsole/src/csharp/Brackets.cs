/// <summary>
/// Gives bracket-matching helpers names by purpose; most forward to one helper class, and several
/// names share a target, e.g. FindClosing and FindEndPosition, or the three-argument content
/// getters.
/// </summary>
internal static class Brackets
{
	public static int FindOpening(string text, int closeIndex) => _g222._g235(text, closeIndex);

	public static int FindClosing(string text, int openIndex) => _g222._g230(text, openIndex);

	public static int FindOpeningAngle(string text, int closeIndex) => _g222._g253(text, closeIndex);

	public static int FindClosingAngle(string text, int openIndex) => _g222._g252(text, openIndex);

	public static int FindOpeningSquare(string text, int closeIndex) => _g222._g240(text, closeIndex);

	public static int FindClosingSquare(string text, int openIndex) => _g222._g250(text, openIndex);

	public static int FindEndPosition(string text, int openIndex) => _g222._g230(text, openIndex);

	public static string GetContents(string text, int openIndex) => _g222._g228(text, openIndex);

	public static string GetContents(string text, int openIndex, int closeIndex) => _g222._g228(text, openIndex, closeIndex);

	public static string GetAngleContents(string text, int openIndex, int closeIndex) => _g222._g228(text, openIndex, closeIndex);

	public static string GetRangeValue(string text, int openIndex, int closeIndex) => _g222._g228(text, openIndex, closeIndex);

	public static bool IsInside(string text, int position, BracketType kind) => _g222.Copyright_LorriVik_g241(text, position, kind);

	public static bool IsEnclosed(string text, int position, BracketType kind) => _g222.Copyright_LorriVik_g241(text, position, kind);

	public static bool IsInsideBrackets(string text, int position, BracketType kind) => _g222.Copyright_LorriVik_g241(text, position, kind);

	/// <summary>
	/// Starting from the ']' at closeIndex, walks left over adjacent "[...]" groups, with
	/// whitespace allowed between them, and returns the first '['. For "a[1][2]" with closeIndex 6,
	/// the match is 4, the ']' at 3 leads to 1, and 'a' stops the walk, giving 1.
	/// </summary>
	public static int FindArrayBracketsStart(string text, int closeIndex)
	{
		int openIndex = _g222._g240(text, closeIndex);
		// An opening index of -1 or 0 skips the loop and is returned as it is.
		while(openIndex > 0)
		{
			int previousClose = openIndex - 1;
			while(previousClose >= 0 && char.IsWhiteSpace(text[previousClose]))
			{
				previousClose--;
			}
			if(previousClose < 0 || text[previousClose] != ']')
			{
				break;
			}
			int previousOpen = _g222._g240(text, previousClose);
			if(previousOpen == -1)
			{
				break;
			}
			openIndex = previousOpen;
		}
		return openIndex;
	}
}
