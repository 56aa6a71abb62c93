/*
 * Exposes a flag read from _g449 and runs two _g449 passes over the same line list, in a fixed
 * order.
 */
using System.Collections.Generic;

internal static partial class SourcePreprocessor
{
	public static bool HasUsingNamespaceStd => _g449.Copyright_LorriVik_g456;

	public static void Prepare(List<string> lines)
	{
		_g449._g515(lines);
		_g449._g504(lines);
	}
}
