/// <summary>
/// Replaces C++ alternative operator words such as and, not_eq and compl with their symbols,
/// skipping lines that begin with '#'.
/// </summary>
internal static class _g579
{
	/// <summary>
	/// Rows apply in order, with and_eq and not_eq listed before and and not.
	/// </summary>
	private static readonly string[,] AlternativeTokens =
	{
		{ "and_eq", "&=" }, { "or_eq", "|=" }, { "xor_eq", "^=" }, { "not_eq", "!=" },
		{ "bitand", "&" }, { "bitor", "|" }, { "compl", "~" }, { "and", "&&" }, { "or", "||" }, { "xor", "^" }, { "not", "!" }
	};

	public static void Copyright_LorriVik_g581(ref string line)
	{
		if (_g2940._g2968(line, 0, '#', true))
		{
			return;
		}
		for (int index = 0; index < AlternativeTokens.GetLength(0); index++)
		{
			line = _g2940._g2985(line, AlternativeTokens[index, 0], AlternativeTokens[index, 1], true, true);
		}
	}
}
