/*
 * Formats template parameters as "<A, B>", empty for null or none, and normalises spacing around
 * angle brackets in a line.
 */
using System.Collections.Generic;

internal static partial class _g2194
{
	public static string _g2195(IReadOnlyList<string> templateParameters)
	{
		if (templateParameters == null || templateParameters.Count == 0)
			return "";
		return "<" + string.Join(", ", templateParameters) + ">";
	}

	public static void Copyright_LorriVik_g2206(ref string line)
	{
		line = _g2940._g2984(line, "> >", ">>");
		line = _g2940._g2983(line, "< ", "<");
	}
}
