using System;
using System.Collections.Generic;

internal static class MacroTempVars
{
	private static readonly Dictionary<string, string> tempVarNames = new Dictionary<string, string>();

	public static bool TryGetValue(string macroName, bool ignoreCase, out string tempVarName)
	{
		foreach (KeyValuePair<string, string> entry in tempVarNames)
		{
			if (string.Equals(entry.Key, macroName, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal))
			{
				tempVarName = entry.Value;
				return true;
			}
		}
		tempVarName = null;
		return false;
	}
}
