using System.Collections.Generic;
using System.Text;

internal static class MethodHeaderConverter
{
    public static void Convert(ref string line, StringBuilder movedComments, List<string> lines, ref int lineIndex, string className, string memberName, out bool isInlineFunction, List<string> convertedLines, string blockName, string templateLine, bool isOverridable, bool isStatic, string templateParameterList, out bool isVirtual, bool isOverride, bool isClassMember, StatementType statementType, string accessModifier, bool isInterface, out InterfaceMethod explicitInterfaceMethod, string declSpecifiers)
    {
        string header = line.Trim();
        isVirtual = isOverridable || TextUtil.IndexOfCode(header, "virtual", 0, true) > -1;
        isInlineFunction = TextUtil.IndexOfCode(header, "inline", 0, true) > -1 || header.EndsWith("{") || header.EndsWith("}");
        explicitInterfaceMethod = null;
        int nameIndex = memberName.Length > 0 ? header.IndexOf(memberName + "(", System.StringComparison.Ordinal) : -1;
        if (nameIndex > 2 && header.Substring(0, nameIndex).EndsWith("::"))
        {
            string qualified = header.Substring(0, nameIndex - 2).TrimEnd();
            int qualifierStart = qualified.LastIndexOf(' ') + 1;
            string interfaceName = qualified.Substring(qualifierStart);
            if (interfaceName.Length > 0 && interfaceName != blockName)
                explicitInterfaceMethod = new InterfaceMethod(interfaceName, memberName);
        }
        if (declSpecifiers.Length > 0)
            header = declSpecifiers + " " + header;
        if (templateParameterList.Length > 0)
            header = templateParameterList + " " + header;
        convertedLines.Add(header);
        TypeEntry currentType = TypeRegistry.Instance.CurrentType;
        if (isClassMember && currentType != null && memberName.Length > 0)
        {
            int closeParenIndex = header.LastIndexOf(')');
            if (isInterface || closeParenIndex > -1 && header.Substring(closeParenIndex + 1).Replace(" ", "").Contains("=0"))
                currentType.AddAbstractMethod(line.Trim());
            else
                currentType.AddMethodDeclaration(memberName, line.Trim(), accessModifier);
        }
        line = TextUtil.GetIndentation(line) + header;
    }

    public static void ConvertFunctionPointer(ref string line, ref string signature, StringBuilder movedComments, List<string> lines, int lineIndex, ref int lastLineIndex, string className, string accessModifier)
    {
        int openIndex = line.IndexOf('(');
        int closeIndex = openIndex > -1 ? Brackets.FindClosing(line, openIndex) : -1;
        if (closeIndex < 0)
            return;
        string inner = line.Substring(openIndex + 1, closeIndex - openIndex - 1).Trim();
        if (!inner.StartsWith("*") || inner.IndexOf('(') < 0)
            return;
        int pointerParametersOpen = line.IndexOf('(', closeIndex + 1);
        int pointerParametersClose = pointerParametersOpen > -1 ? Brackets.FindClosing(line, pointerParametersOpen) : -1;
        if (pointerParametersClose < 0)
            return;
        string returnType = line.Substring(0, openIndex).Trim();
        string pointerParameters = line.Substring(pointerParametersOpen, pointerParametersClose + 1 - pointerParametersOpen);
        signature = returnType + " (*)" + pointerParameters;
        line = TextUtil.GetIndentation(line) + signature + " " + inner.Substring(1).Trim() + line.Substring(pointerParametersClose + 1);
    }
}
