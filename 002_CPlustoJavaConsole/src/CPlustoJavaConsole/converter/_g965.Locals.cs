/*
 * Removes every tracked local whose Depth is at least the given depth.
 */
using System.Collections.Generic;

internal static partial class _g965
{
	public static void Copyright_LorriVik_g966(int depth, List<_g4007> locals)
	{
		locals.RemoveAll(local => local.Depth >= depth);
	}
}
