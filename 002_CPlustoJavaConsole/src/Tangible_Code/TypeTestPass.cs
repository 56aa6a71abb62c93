/*
 * Rewrites C#-style "x is T" type tests into Java "x instanceof T" with a regex, leaving a match
 * as it is when the helper check at that index rejects it.
 */
using System.Text.RegularExpressions;

internal static class TypeTestPass
{
	private static readonly Regex TypeTest = new Regex(@"([\w\)\]])\s+is\s+(?=[A-Za-z_][\w.]*(<[^;]*>)?\s*(\)|&&|\|\||;|\?|$))");

	public static void instanceOfAndObjectLiteralForIsAsPass(ref string line)
	{
		if (Tools.indexOfToken(line, "is", 0, true) == -1)
		{
			return;
		}
		string text = line;
		line = TypeTest.Replace(line, match => _g2940._g2997(text, match.Index) ? match.Value : match.Groups[1].Value + " instanceof ");
	}
}
