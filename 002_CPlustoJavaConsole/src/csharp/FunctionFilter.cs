/*
 * ShouldSkip returns whatever FunctionHelperMethods.FixStaticVariableDeclarations returns for the
 * same arguments.
 */
using System.Collections.Generic;

internal static class FunctionFilter
{
    public static bool ShouldSkip(List<string> lines, int lineIndex, bool isInlineFunction, List<string> variableNames, string functionName, string accessModifier) => CPlusToJavaConsole.FunctionHelperMethods.FixStaticVariableDeclarations(lines, lineIndex, isInlineFunction, variableNames, functionName, accessModifier);
}
