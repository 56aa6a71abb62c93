internal static partial class TypeParser
{
    /// <summary>
    /// Drops any index, then the last member, e.g. "a.b.c[2]" gives "a.b"; text without a dot gives
    /// an empty string.
    /// </summary>
    public static string GetQualifiedTypeName(string expression)
    {
        string text = expression.Trim();
        int bracketIndex = text.IndexOf('[');
        if (bracketIndex > -1)
            text = text.Substring(0, bracketIndex);
        int dotIndex = text.LastIndexOf('.');
        return dotIndex > -1 ? text.Substring(0, dotIndex).Trim() : "";
    }

    public static void SplitType(string type, out string typeName, out string templateArguments, out string arraySuffix)
    {
        string text = type.Trim();
        arraySuffix = "";
        // Starting the '[' search at the last '>' keeps brackets inside template arguments out of
        // the array suffix.
        int bracketIndex = text.IndexOf('[', System.Math.Max(0, text.LastIndexOf('>')));
        if (bracketIndex > -1)
        {
            arraySuffix = text.Substring(bracketIndex);
            text = text.Substring(0, bracketIndex).TrimEnd();
        }
        int angleIndex = text.IndexOf('<');
        typeName = angleIndex > -1 ? text.Substring(0, angleIndex).TrimEnd() : text;
        templateArguments = angleIndex > -1 ? text.Substring(angleIndex) : "";
    }

    public static string GetArrayVariableName(string variableName) => variableName.Trim().Trim('*', '&', '(', ')', ' ');
}
