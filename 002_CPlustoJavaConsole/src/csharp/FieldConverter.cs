using System.Collections.Generic;

internal static class FieldConverter
{
    public static void Convert(ref string line, List<string> lines, int lineIndex, ref int lastLineIndex, string blockName, string parentClassName, out string fieldName, string accessModifier, bool isMember, out string fieldQualifier)
    {
        fieldName = "";
        fieldQualifier = "";
        string declaration = line.Trim();
        int end = declaration.Length;
        foreach (char terminator in new[] { '=', ';', '[', '{', '(' })
        {
            int index = declaration.IndexOf(terminator);
            if (index > -1 && index < end)
                end = index;
        }
        declaration = declaration.Substring(0, end).TrimEnd();
        int nameStart = declaration.Length;
        while (nameStart > 0 && (char.IsLetterOrDigit(declaration[nameStart - 1]) || declaration[nameStart - 1] == '_' || declaration[nameStart - 1] == ':'))
            nameStart--;
        string qualifiedName = declaration.Substring(nameStart).Trim(':');
        int scopeIndex = qualifiedName.LastIndexOf("::", System.StringComparison.Ordinal);
        if (scopeIndex > -1)
        {
            fieldQualifier = qualifiedName.Substring(0, scopeIndex).Replace("::", ".");
            fieldName = qualifiedName.Substring(scopeIndex + 2);
        }
        else
            fieldName = qualifiedName;
    }
}
