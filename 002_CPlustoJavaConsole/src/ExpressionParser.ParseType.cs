internal static partial class ExpressionParser
{
    /// <summary>
    /// Splits expression into a type name with any generic arguments and pointer marks, array rank
    /// brackets, and the remaining tail. For "new List&lt;int&gt;[2] x" with skipNewKeyword, it
    /// gives type "List&lt;int&gt;", arrayRank "[2]" and tail " x".
    /// </summary>
    public static void ParseType(string expression, out string type, out string arrayRank, out string tail, bool skipNewKeyword, bool keepPointerMarks)
    {
        string text = expression.TrimStart();
        if (skipNewKeyword && text.StartsWith(JavaKeywords.New + " "))
            text = text.Substring(JavaKeywords.New.Length + 1).TrimStart();

        type = Identifiers.GetQualifiedNameStartingAt(text, 0);
        int index = type.Length;
        if (index < text.Length && text[index] == '<')
        {
            int closeAngleIndex = Brackets.FindClosingAngle(text, index);
            // An unmatched '<' leaves type as the bare name, and the '<' stays in tail.
            if (closeAngleIndex > -1)
            {
                type = text.Substring(0, closeAngleIndex + 1);
                index = closeAngleIndex + 1;
            }
        }
        while (keepPointerMarks && index < text.Length && (text[index] == '*' || text[index] == '&'))
        {
            type += text[index];
            index++;
        }
        int rankStart = index;
        while (index < text.Length && text[index] == '[')
        {
            int closeIndex = text.IndexOf(']', index);
            // An unclosed '[' stops the scan, so it goes into tail and not into arrayRank.
            if (closeIndex == -1)
                break;
            index = closeIndex + 1;
        }
        arrayRank = text.Substring(rankStart, index - rankStart);
        tail = text.Substring(index);
    }
}
