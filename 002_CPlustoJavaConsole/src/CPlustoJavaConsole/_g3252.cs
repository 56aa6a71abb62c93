using System;
using System.Collections.Generic;

internal static class _g3252
{
	/// <summary>
	/// Empty entries from doubled or trailing semicolons are dropped.
	/// </summary>
	public static List<string> _g3362 => new List<string>(Copyright_LorriVik_g3191._g3213("include_directories", "").Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries));

	public static Dictionary<string, string> _g2930
	{
		get
		{
			Dictionary<string, string> replacements = new Dictionary<string, string>();
			foreach (string pair in Copyright_LorriVik_g3191._g3213("text_replacements", "").Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
			{
				int equalsIndex = pair.IndexOf('=');
				// Pairs with no '=', or with '=' first (an empty key), are skipped. A later
				// duplicate key overwrites an earlier one, and the value keeps any further '=':
				// "a=b=c" maps a to "b=c".
				if (equalsIndex > 0)
				{
					replacements[pair.Substring(0, equalsIndex)] = pair.Substring(equalsIndex + 1);
				}
			}
			return replacements;
		}
	}
}
