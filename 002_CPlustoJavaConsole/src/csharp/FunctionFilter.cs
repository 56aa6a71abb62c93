using System.Collections.Generic;

internal static class FunctionFilter
{
    public static bool ShouldSkip(List<string> lines, int lineIndex, bool isStaticMethod, List<string> variableNames, string namePrefix, string accessModifier) => CPlusToJavaConsole.FunctionHelperMethods._g932(lines, lineIndex, isStaticMethod, variableNames, namePrefix, accessModifier);
}
