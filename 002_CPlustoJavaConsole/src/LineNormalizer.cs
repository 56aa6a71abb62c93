/// <summary>
/// Normalises a line in place in a fixed order: _g200, trailing whitespace trim, _g2992, then, if
/// joinTokens is set, removal of spaces around "::" and before "(", so "a :: b (" becomes "a::b(".
/// </summary>
internal static class LineNormalizer
{
	public static void Normalize(ref string line, bool joinTokens)
	{
		Copyright_LorriVik_g191._g200(ref line, out _);
		line = line.TrimEnd();
		_g2940._g2992(ref line);
		if (joinTokens)
		{
			line = _g2940._g2983(line, " ::", "::");
			line = _g2940._g2983(line, ":: ", "::");
			line = _g2940._g2983(line, " (", "(");
		}
	}
}
