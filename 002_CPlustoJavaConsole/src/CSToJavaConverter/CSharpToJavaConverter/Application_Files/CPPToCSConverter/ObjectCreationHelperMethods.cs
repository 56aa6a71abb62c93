/*
 * Forwards three lookups on a line, each starting from an opening index, to _g222 methods with
 * their arguments unchanged.
 */
namespace CPlusToJavaConsole
{
	internal static class ObjectCreationHelperMethods
	{
		public static int GetClosingParenthesisOrBracketOrBrace(string line, int openIndex) => _g222._g250(line, openIndex);

		public static int GetClosingAngleBracket(string line, int openIndex) => _g222._g252(line, openIndex);

		public static string GetArgumentListText(string line, int openIndex, int closeIndex) => _g222._g228(line, openIndex, closeIndex);
	}
}
