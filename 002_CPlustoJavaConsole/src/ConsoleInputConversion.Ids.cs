/*
 * The alias _g435 forwards to ConvertLine unchanged, including the ref line and the out handled
 * flag.
 */
using System.Collections.Generic;
using System.Text;

internal static partial class ConsoleInputConversion
{
	internal static void _g435(ref string line, StringBuilder output, List<string> lines, int lineIndex, bool needsBlock, out bool handled) => ConvertLine(ref line, output, lines, lineIndex, needsBlock, out handled);
}
