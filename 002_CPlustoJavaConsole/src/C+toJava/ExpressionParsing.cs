/// <summary>
/// Judges and trims expression text. NeedsParentheses looks for an operator at depth zero outside
/// quotes. RemoveNamespaceQualifiers keeps what follows the last :: or dot. SplitTemplateArguments
/// cuts at the first '&lt;'.
/// </summary>
internal static class ExpressionParsing
    {
    /// <summary>
    /// Space and comma are included, so "new Foo" or "a, b" also count as needing parentheses.
    /// </summary>
    private const string OperatorCharacters = " +-*/%<>=!&|^?:~,";

    public static bool IsParenthesized(string expression) => Expressions.IsParenthesized(expression);

    public static bool NeedsParentheses(string expression)
        {
        string text = expression.Trim();
        int depth = 0;
        char quote = '\0';
        for (int index = 0; index < text.Length; index++)
            {
            char character = text[index];
            if (quote != '\0')
                {
                // Inside a literal, a backslash skips the next character, so an escaped quote does
                // not end the literal.
                if (character == '\\')
                    index++;
                else if (character == quote)
                    quote = '\0';
                }
            else if (character == '"' || character == '\'')
                quote = character;
            else if (character == '(' || character == '[' || character == '{')
                depth++;
            else if (character == ')' || character == ']' || character == '}')
                depth--;
            else if (depth == 0 && OperatorCharacters.IndexOf(character) > -1)
                {
                // Both characters of "->" count as member access, not as operators.
                bool memberAccess = (character == '-' && index + 1 < text.Length && text[index + 1] == '>') || (character == '>' && index > 0 && text[index - 1] == '-');
                // Either colon of "::" counts as scope, not as the ternary ':'.
                bool scope = character == ':' && ((index + 1 < text.Length && text[index + 1] == ':') || (index > 0 && text[index - 1] == ':'));
                // A unary sign at index 0 is allowed. So "-x" gives false, but "-x+1" gives true
                // at the '+'.
                bool leadingUnary = index == 0 && (character == '-' || character == '!' || character == '~' || character == '*' || character == '&');
                if (!memberAccess && !scope && !leadingUnary)
                    return true;
                }
            }
        // Operators nested in brackets do not count, so "f(a + b)" gives false.
        return false;
        }

    public static string RemoveNamespaceQualifiers(string name)
        {
        int scopeIndex = name.LastIndexOf("::", System.StringComparison.Ordinal);
        int dotIndex = name.LastIndexOf('.');
        // The later cut point wins. For "a::b.c", the scope cut is 3 and the dot cut is 5, so the
        // result is "c". For "::x", the cut is 2, giving "x".
        int cut = System.Math.Max(scopeIndex > -1 ? scopeIndex + 2 : -1, dotIndex > -1 ? dotIndex + 1 : -1);
        return cut > 0 ? name.Substring(cut) : name;
        }

    public static void SplitTemplateArguments(string text, out string name, out string templateArguments)
        {
        string trimmed = text.Trim();
        // Only the first '<' is used. "map<int, vector<int>>" splits into "map" and "<int,
        // vector<int>>", with the brackets kept.
        int openIndex = trimmed.IndexOf('<');
        if (openIndex < 0)
            {
            name = trimmed;
            templateArguments = "";
            return;
            }
        name = trimmed.Substring(0, openIndex).TrimEnd();
        templateArguments = trimmed.Substring(openIndex);
        }
    }
