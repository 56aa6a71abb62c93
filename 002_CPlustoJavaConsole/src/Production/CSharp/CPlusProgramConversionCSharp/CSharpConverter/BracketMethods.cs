/*
 * Bracket lookups that forward to _g222. The closing-offset pair shares _g250, and both content
 * overloads plus GetInnerText share _g228.
 */
namespace CPlusProgramConversionCSharp.CSharpConverter
{
	internal static class BracketMethods
	{
		/// <summary>
		/// Identical call to GetClosingBracketOffset: neither passes a bracket kind, so both return
		/// the same value for the same arguments.
		/// </summary>
		public static int GetClosingParenthesisOffset(string code, int openOffset) => _g222._g250(code, openOffset);

		public static int GetClosingBracketOffset(string code, int openOffset) => _g222._g250(code, openOffset);

		public static int GetMatchingOpenOffset(string code, int closeOffset) => _g222._g235(code, closeOffset);

		public static string GetBracketContents(string code, int openOffset) => _g222._g228(code, openOffset);

		/// <summary>
		/// Same target and arguments as GetInnerText; the single-offset overload leaves the end to
		/// _g228.
		/// </summary>
		public static string GetBracketContents(string code, int openOffset, int closeOffset) => _g222._g228(code, openOffset, closeOffset);

		public static string GetInnerText(string code, int openOffset, int closeOffset) => _g222._g228(code, openOffset, closeOffset);

		public static bool IsInsideBrackets(string code, int offset, BracketType kind) => _g222.Copyright_LorriVik_g241(code, offset, kind);
	}
}
