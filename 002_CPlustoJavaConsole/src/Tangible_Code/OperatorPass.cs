/// <summary>
/// Rewrites C++ alternative operator words (and, or, not_eq, bitand, bitor, xor, compl) into their
/// symbol forms, replacing a word only where a space stands on each side of it.
/// </summary>
internal static class OperatorPass
{
	public static void operatorAdjustments(ref string line)
	{
		string[,] alternatives = { { "and", "&&" }, { "or", "||" }, { "not_eq", "!=" }, { "bitand", "&" }, { "bitor", "|" }, { "xor", "^" }, { "compl", "~" } };
		for (int i = 0; i < alternatives.GetLength(0); i++)
		{
			if (Tools.indexOfToken(line, alternatives[i, 0], 0, true) > -1)
			{
				line = Tools.replaceInTextNotBuiltIn(line, " " + alternatives[i, 0] + " ", " " + alternatives[i, 1] + " ", true, true);
			}
		}
	}
}
