using System.Collections.Generic;

internal static class FunctionFilter
{
    public static bool ShouldSkip(List<string> lines, int lineIndex, bool isInlineFunction, string className, string functionName, string accessModifier)
    {
        if (functionName.Length > 0 && (isInlineFunction || (className != null && className.Length > 0) || accessModifier != "private")
            && !(lines[lineIndex].TrimEnd().EndsWith(";") && TextUtil.IndexOfCode(lines[lineIndex], "=", 0, true) == -1))
            return false;
        int openBraceIndex = LineSearch.FindFunctionSignatureBodyStart(lines, lineIndex);
        int closeBraceIndex = openBraceIndex > -1 ? _g965.Copyright_LorriVik_g971(lines, openBraceIndex) : -1;
        lines.RemoveRange(lineIndex, (closeBraceIndex > -1 ? closeBraceIndex : lineIndex) - lineIndex + 1);
        return true;
    }
}
