internal static partial class ExpressionParser
{
    /// <summary>
    /// All three outputs are empty unless expression starts with "new " after leading whitespace.
    /// arrayRank is only ever "[]", whatever size is written.
    /// </summary>
    public static void ParseNewExpression(string expression, out string type, out string typeArguments, out string arrayRank)
    {
        type = "";
        typeArguments = "";
        arrayRank = "";
        expression = expression.TrimStart();
        if (!expression.StartsWith(JavaKeywords.New + " "))
            return;

        string created = expression.Substring(JavaKeywords.New.Length + 1).TrimStart();
        type = Identifiers.GetQualifiedNameStartingAt(created, 0);
        int afterType = type.Length;
        if (afterType < created.Length && created[afterType] == '<')
        {
            int closeAngleIndex = Brackets.FindClosingAngle(created, afterType);
            if (closeAngleIndex > -1)
            {
                typeArguments = created.Substring(afterType, 1 + closeAngleIndex - afterType);
                afterType = closeAngleIndex + 1;
            }
        }
        if (afterType < created.Length && created[afterType] == '[')
            arrayRank = "[]";
    }

    /// <summary>
    /// Strips balanced trailing groups one by one. "f(a)[0]&lt;T&gt;" becomes "f(a)[0]", then
    /// "f(a)", then "f".
    /// </summary>
    public static string RemoveEndBrackets(string text)
    {
        string result = text.TrimEnd();
        while (result.Length > 0)
        {
            char last = result[result.Length - 1];
            int openIndex = last == '>' ? Brackets.FindOpeningAngle(result, result.Length - 1) : last == ']' ? Brackets.FindOpeningSquare(result, result.Length - 1) : last == ')' ? Brackets.FindOpening(result, result.Length - 1) : -1;
            // Stops at the first trailing character that is not a closer, or that has no matching
            // opener.
            if (openIndex == -1)
                break;

            result = result.Substring(0, openIndex).TrimEnd();
        }
        return result;
    }
}
