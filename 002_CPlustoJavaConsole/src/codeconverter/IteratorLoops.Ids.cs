/*
 * Exposes the while-loop and for-loop iterator conversions under short identifiers, each
 * forwarding its arguments unchanged.
 */
using System.Collections.Generic;

internal static partial class IteratorLoops
{
	public static void Copyright_LorriVik_g3836(ref string line, List<string> lines, int lineIndex) => ConvertWhileLoop(ref line, lines, lineIndex);

	public static void _g3837(ref string line, List<string> lines, int lineIndex, bool keepIteratorName) => ConvertForLoop(ref line, lines, lineIndex, keepIteratorName);
}
