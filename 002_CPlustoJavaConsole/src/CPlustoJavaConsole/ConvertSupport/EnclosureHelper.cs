/// <summary>
/// Gives descriptive names to bracket-matching helpers, forwarding each call unchanged and
/// returning their results.
/// </summary>
internal static class EnclosureHelper
{
	public static int GetEnclosedInParensEndPos(string line, int openPos) => _g222._g250(line, openPos);

	public static string GetEnclosedInParensContents(string line, int openPos) => _g222._g228(line, openPos);

	public static string GetEnclosedInParensContents(string line, int openPos, int closePos) => _g222._g228(line, openPos, closePos);

	public static int GetEnclosureStartPos(string line, int closePos) => _g222._g235(line, closePos);

	public static int GetOpenBracketStartPos(string line, int closePos) => _g222._g240(line, closePos);

	public static int GetAngleBracketEndPos(string line, int openPos) => _g222._g252(line, openPos);

	/// <summary>
	/// Returns empty when the enclosed contents are empty. Otherwise it returns what the second
	/// helper gives for the same position.
	/// </summary>
	public static string GetParameterListText(string line, int openPos) => _g222._g228(line, openPos).Length == 0 ? "" : _g222._g227(line, openPos);

	public static bool IsInsideEnclosure(string line, int position, EnclosureType kind) => _g222.Copyright_LorriVik_g241(line, position, kind);
}
