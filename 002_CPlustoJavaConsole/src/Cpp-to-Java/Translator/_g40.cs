internal static class _g40
{
	public static bool _g42(ref string expression, bool isEmbedded) => Pass1ConvertTypes.ConvertToBooleanExpression(ref expression, isEmbedded);

	public static void _g43(ref string text, int startIndex, string typeName, string genericArguments, string arraySpecifier)
	{
		int openBrace = text.IndexOf('{', startIndex);
		if (openBrace < 0)
		{
			return;
		}
		int prefixEnd = openBrace;
		string beforeBrace = text.Substring(startIndex, openBrace - startIndex).TrimEnd();
		if (beforeBrace.EndsWith(")"))
		{
			int castOpen = _g222._g235(beforeBrace, beforeBrace.Length - 1);
			if (castOpen > -1)
			{
				prefixEnd = startIndex + castOpen;
			}
		}
		else if (_g2940.Copyright_LorriVik_g2991(beforeBrace, _g1017._g1045) > -1)
		{
			return;
		}
		string prefix = text.Substring(0, prefixEnd).TrimEnd();
		if (arraySpecifier.Length > 0)
		{
			text = prefix + " " + _g1017._g1045 + " " + typeName + genericArguments + arraySpecifier + " " + text.Substring(openBrace);
			return;
		}
		int closeBrace = _g222._g230(text, openBrace);
		if (closeBrace < 0)
		{
			return;
		}
		string arguments = _g222._g228(text, openBrace, closeBrace).Trim();
		text = prefix + " " + _g1017._g1045 + " " + typeName + genericArguments + "(" + arguments + ")" + text.Substring(closeBrace + 1);
	}
}
