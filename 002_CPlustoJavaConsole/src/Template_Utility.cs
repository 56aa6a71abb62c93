using System.Collections.Generic;

internal static class Template_Utility
{
	/// <summary>
	/// Uses the first '&lt;' and the last '&gt;' as bounds; a missing or misordered pair gives an
	/// empty list.
	/// </summary>
	public static List<string> Split_Template_Arguments(string text)
	{
		List<string> arguments = new List<string>();
		int open = text.IndexOf('<');
		int close = text.LastIndexOf('>');
		if (open == -1 || close < open)
		{
			return arguments;
		}
		foreach (string argument in General_Utility_Functions.Split(text.Substring(open + 1, close - open - 1), ',', true))
		{
			if (argument.Length > 0)
			{
				arguments.Add(argument);
			}
		}
		return arguments;
	}
}
