/*
 * Returns the template argument strings of typeName, or of context when typeName has no '<'. A
 * helper supplies the count, then each argument by position.
 */
using System.Collections.Generic;

internal static class TemplateExpressions
{
    public static IReadOnlyList<string> GetArguments(string typeName, string context)
    {
        string expression = typeName.IndexOf('<') > -1 ? typeName : context;
        List<string> arguments = new List<string>();
        // If neither string has a '<', an empty list comes back.
        if (expression.IndexOf('<') < 0)
            return arguments;
        int count = _g2194._g2203(expression);
        for (int position = 0; position < count; position++)
            arguments.Add(_g2194._g2200(expression, position));
        return arguments;
    }
}
