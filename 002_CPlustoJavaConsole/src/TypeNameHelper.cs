using System.Collections.Generic;

internal static class TypeNameHelper
{
    private static readonly HashSet<string> WrapperTypes = new HashSet<string> { "Integer", "Long", "Short", "Byte", "Character", "Boolean", "Float", "Double", "java.lang.Integer", "java.lang.Long", "java.lang.Short", "java.lang.Byte", "java.lang.Character", "java.lang.Boolean", "java.lang.Float", "java.lang.Double" };

    public static readonly HashSet<char> OperatorChars = new HashSet<char> { '+', '-', '*', '/', '%', '=', '<', '>', '!', '&', '|', '^', '?', ':', '~' };

    public static string GetFullyQualifiedTypeName(string typeName)
    {
        TypeEntry entry = TypeRegistry.Instance.FindType(typeName);
        return entry == null ? "" : entry.QualifiedName;
    }

    public static bool IsWrapperType(string typeName) => WrapperTypes.Contains(typeName.Trim());

    public static bool IsValueType(string typeName)
    {
        TypeEntry entry = TypeRegistry.Instance.FindType(typeName);
        if (entry != null)
        {
            return entry.IsValueType;
        }
        return Copyright_LorriVik_g3406._g3468(typeName);
    }

    /// <summary>
    /// Returns the token that starts after position, skipping whitespace, or an empty string at the
    /// end of text.
    /// </summary>
    public static string GetNextToken(string text, int position, ScanOptions options)
    {
        int index = position + 1;
        while (index < text.Length && char.IsWhiteSpace(text[index]))
        {
            index++;
        }
        if (index >= text.Length)
        {
            return "";
        }
        int start = index;
        char first = text[index];
        if (first == '"' || first == '\'')
        {
            index++;
            while (index < text.Length && text[index] != first)
            {
                // A backslash skips the next character so an escaped quote does not end the
                // literal; Min keeps the substring inside the text when the skip overshoots or the
                // literal is unterminated.
                index += text[index] == '\\' ? 2 : 1;
            }
            return text.Substring(start, System.Math.Min(index + 1, text.Length) - start);
        }
        // '.' counts as a word character, so "a.b" and "1.5" come back as single tokens.
        if (char.IsLetterOrDigit(first) || first == '_' || first == '.')
        {
            while (index < text.Length && (char.IsLetterOrDigit(text[index]) || text[index] == '_' || text[index] == '.'))
            {
                index++;
            }
            return text.Substring(start, index - start);
        }
        if (OperatorChars.Contains(first))
        {
            while (index < text.Length && OperatorChars.Contains(text[index]))
            {
                index++;
            }
            // Operator runs such as "<<=" are consumed whole but come back empty unless
            // IncludeOperators is set.
            return (options & ScanOptions.IncludeOperators) != 0 ? text.Substring(start, index - start) : "";
        }
        return text.Substring(start, 1);
    }
}
