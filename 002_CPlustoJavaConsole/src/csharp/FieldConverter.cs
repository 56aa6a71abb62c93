/*
 * Routes member field conversion to DeclarationConverter.ConvertMemberDeclaration, passing every
 * argument, ref and out value straight through.
 */
using System.Collections.Generic;

internal static class FieldConverter
{
    public static void Convert(ref string line, List<string> lines, int lineIndex, ref int lastLineIndex, string ownerName, string context, out string variableName, string accessModifier, bool isClassField, out string memberOwner) => DeclarationConverter.ConvertMemberDeclaration(ref line, lines, lineIndex, ref lastLineIndex, ownerName, context, out variableName, accessModifier, isClassField, out memberOwner);
}
