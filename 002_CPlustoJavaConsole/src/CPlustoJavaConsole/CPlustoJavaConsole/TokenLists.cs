/// <summary>
/// Returns the first comma-delimited token, or an empty string when there are none.
/// </summary>
internal static class TokenLists
{
	public static string PopFirstToken(string list)
	{
		string[] tokens = _g2940.Copyright_LorriVik_g2986(list, ',', true);
		return tokens.Length == 0 ? "" : tokens[0];
	}
}
