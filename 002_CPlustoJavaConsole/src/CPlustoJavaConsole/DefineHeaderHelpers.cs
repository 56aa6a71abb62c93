/*
 * Applies conditional defines, and macros when expandMacros is set, from a Defines object to text,
 * with the class name in the set to ignore; null defines leave the text as is.
 */
using System.Collections.Generic;

internal static class DefineHeaderHelpers
{
	public static void ReplaceDefinitions(ref string text, bool expandMacros, Defines defines, string className)
	{
		if (defines == null)
		{
			return;
		}
		HashSet<string> definesToIgnore = new HashSet<string> { className };
		defines.ReadConditionalDefines(ref text, definesToIgnore, out bool _);
		if (expandMacros)
		{
			defines.ReadMacros(ref text, definesToIgnore, out bool _);
		}
	}
}
