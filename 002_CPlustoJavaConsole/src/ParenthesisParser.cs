internal static class ParenthesisParser
{
    private static readonly char[] ExpressionStarts = { '=', ',', ';', '(', '{', '?', ':', '\t' };

    public static bool TrySplitAtParenthesis(ref string text, int openIndex, out int closeIndex, out string code, out string arguments)
    {
        code = "";
        arguments = "";
        closeIndex = Brackets.FindEndPosition(text, openIndex);
        if (closeIndex == -1)
        {
            return false;
        }
        // The code part starts after the last delimiter before the parenthesis; with no delimiter,
        // -1 + 1 = 0 gives the text start.
        int codeStart = text.LastIndexOfAny(ExpressionStarts, openIndex - 1 < 0 ? 0 : openIndex - 1) + 1;
        code = text.Substring(codeStart, openIndex - codeStart).Trim();
        arguments = text.Substring(openIndex + 1, closeIndex - openIndex - 1);
        // False when only whitespace precedes the parenthesis, as in "x = (a)".
        return code.Length > 0;
    }
}
