internal static class ParameterFormatter
{
	public static void Format(ref string parameters)
	{
		while (parameters.IndexOf("  ") > -1)
		{
			parameters = parameters.Replace("  ", " ");
		}
		parameters = parameters.Replace(" ,", ",").Replace(",", ", ").Replace(",  ", ", ").Replace(" [", "[").Replace("[ ", "[").Replace(" ]", "]").Trim();
	}
}
