/*
 * Aliases on BlockContext for its label, block type, state and clone, and for several
 * line-conversion steps, most of which forward directly.
 */
using System.Text;

internal sealed partial class BlockContext
{
    public string _g3765 => Label;

    public _g3762 Copyright_LorriVik_g3766 => BlockType;

    public _g933 _g3767 => State;

    public BlockContext _g265 => Clone;

    public void _g3768() => WaitForClosingBrace();

    public void _g3769() => ConvertElseIfToElse();

    public void _g3770(string line, StringBuilder output, ref string pendingComment, bool keepSemicolon) => AppendLine(_g740._g754(output) && _g3939._g3940.Copyright_LorriVik_g2771.Length == 0 ? _g3662._g3673 + line : line, output, ref pendingComment, keepSemicolon);

    public void Copyright_LorriVik_g3771(ref string line, out bool isEnumCase) => ConvertEnumCaseLabel(ref line, out isEnumCase);

    public void _g3772(ref string line) => DetectEnumSwitch(ref line);
}
