/// <summary>
/// Removes each "::" not preceded by an identifier character or '&gt;' and not flagged by _g2997,
/// so a = ::foo becomes a = foo.
/// </summary>
internal static class Code_Cleanup
{
	public static void Process(ref string code)
	{
		int index = -1;
		while ((index = code.IndexOf("::", index + 1)) > -1)
		{
			char previous = General_Utility_Functions.Char_At_Or_Before(code, index - 1);
			if (!char.IsLetterOrDigit(previous) && previous != '_' && previous != '>' && !_g2940._g2997(code, index))
			{
				code = code.Remove(index, 2);
			}
		}
	}
}
