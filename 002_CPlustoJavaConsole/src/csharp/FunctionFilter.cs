using System.Collections.Generic;

internal static class FunctionFilter
{
    public static bool ShouldSkip(List<string> lines, int lineIndex, bool isInlineFunction, string className, string functionName, string accessModifier)
    {
        if (functionName.Length == 0)
            return true;
        if (!isInlineFunction && (className == null || className.Length == 0) && accessModifier == "private")
            return true;
        return lines[lineIndex].TrimEnd().EndsWith(";") && TextUtil.IndexOfCode(lines[lineIndex], "=", 0, true) == -1;
    }
}
