/// <summary>
/// Removes every occurrence of the temporary for-clause flag prefix.
/// </summary>
internal static class ForMultiPass
{
	public static void temporaryForClauseMarkHandling(ref string line)
	{
		if (line.IndexOf("TangibleTempFlag_") > -1)
		{
			line = line.Replace("TangibleTempFlag_", "");
		}
	}
}
