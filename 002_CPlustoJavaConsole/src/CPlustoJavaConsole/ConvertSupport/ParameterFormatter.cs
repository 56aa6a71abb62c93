/// <summary>
/// Normalises parameter spacing to single spaces, one space after each comma, and none inside
/// brackets. For example, "int  a ,int b [ ]" gives "int a, int b[]".
/// </summary>
internal static class ParameterFormatter
{
	public static void Format(ref string parameters)
	{
		while (parameters.IndexOf("  ", System.StringComparison.Ordinal) > -1)
		{
			parameters = parameters.Replace("  ", " ");
		}
		parameters = parameters.Replace(" ,", ",").Replace(",", ", ").Replace(",  ", ", ").Replace(" [", "[").Replace("[ ", "[").Replace(" ]", "]").Trim();
	}
}
