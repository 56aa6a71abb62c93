/*
 * Forwards conditional and define directive lines to _g2789, passing the line list, index and
 * handled flag through unchanged.
 */
using System.Collections.Generic;

internal static class DirectiveSplitter
{
	public static void SplitConditional(string line, List<string> lines, int lineIndex, out bool handled) => _g2789.Copyright_LorriVik_g2791(line, lines, lineIndex, out handled);

	public static void SplitDefine(string line, List<string> lines, int lineIndex, out bool handled) => _g2789._g2792(line, lines, lineIndex, out handled);
}
