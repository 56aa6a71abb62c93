/*
 * Aliases that forward to ConvertLocalDeclaration and ConvertMemberDeclaration with the same
 * arguments in the same order. line and lastLineIndex pass by ref, so callers see any change, and
 * variableName, plus originalTypeText for members, come back as out values.
 */
using System.Collections.Generic;

internal static partial class DeclarationConverter
{
    public static void _g3759(ref string line, List<string> lines, int lineIndex, ref int lastLineIndex, bool addDefaultInitializer, int scopeDepth, out string variableName) => ConvertLocalDeclaration(ref line, lines, lineIndex, ref lastLineIndex, addDefaultInitializer, scopeDepth, out variableName);

    public static void _g3760(ref string line, List<string> lines, int lineIndex, ref int lastLineIndex, string ownerName, string context, out string variableName, string accessModifier, bool isClassField, out string originalTypeText) => ConvertMemberDeclaration(ref line, lines, lineIndex, ref lastLineIndex, ownerName, context, out variableName, accessModifier, isClassField, out originalTypeText);
}
