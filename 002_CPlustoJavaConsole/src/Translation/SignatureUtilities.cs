/*
 * Parses C++-style method signature text: takes the method name from before the parenthesis,
 * splits the parameter list into types, and compares two type lists while ignoring spaces.
 * GetParameterTypes calls ParameterType on each parameter to drop default values and parameter
 * names, so only type text remains for matching.
 */
using System.Collections.Generic;

internal static class SignatureUtilities
{
    public static string GetMethodName(string signature)
    {
        int parenIndex = signature.IndexOf('(');
        string beforeParameters = (parenIndex > -1 ? signature.Substring(0, parenIndex) : signature).TrimEnd();
        int nameStart = beforeParameters.Length;
        // Walks back over identifier characters and "~", so "void ~Widget()" yields "~Widget" and
        // "int Foo::bar(int)" yields "bar".
        while (nameStart > 0 && (char.IsLetterOrDigit(beforeParameters[nameStart - 1]) || beforeParameters[nameStart - 1] == '_' || beforeParameters[nameStart - 1] == '~'))
            nameStart--;
        return beforeParameters.Substring(nameStart);
    }

    public static void GetParameterTypes(string signature, out List<string> parameterTypes)
    {
        parameterTypes = new List<string>();
        int openIndex = signature.IndexOf('(');
        int closeIndex = signature.LastIndexOf(')');
        if (openIndex == -1 || closeIndex <= openIndex)
            return;

        string parameterText = signature.Substring(openIndex + 1, closeIndex - openIndex - 1);
        int depth = 0;
        int start = 0;
        // Runs one step past the end with a synthetic comma so the last parameter is flushed.
        // Depth tracking keeps commas inside <>, () or [] from splitting, so "map<int,int> m, int
        // n" gives "map<int,int>" and "int".
        for (int i = 0; i <= parameterText.Length; i++)
        {
            char c = i < parameterText.Length ? parameterText[i] : ',';
            if (c == '<' || c == '(' || c == '[')
                depth++;
            else if (c == '>' || c == ')' || c == ']')
                depth--;
            else if (c == ',' && depth == 0)
            {
                string parameter = ParameterType(parameterText.Substring(start, i - start));
                // Drops empty parameters and a lone void, so "()" and "(void)" both give an empty
                // list.
                if (parameter.Length > 0 && parameter != "void")
                    parameterTypes.Add(parameter);
                start = i + 1;
            }
        }
    }

    public static bool ParameterListsMatch(List<string> parameterTypes, List<string> otherParameterTypes)
    {
        if (parameterTypes.Count != otherParameterTypes.Count)
            return false;
        for (int i = 0; i < parameterTypes.Count; i++)
        {
            if (parameterTypes[i].Replace(" ", "") != otherParameterTypes[i].Replace(" ", ""))
                return false;
        }
        return true;
    }

    private static string ParameterType(string parameter)
    {
        string text = parameter.Trim();
        // Cuts any default value, then strips the trailing identifier as the name: "const T& x =
        // T()" gives "const T&". A bare type such as "int" leaves nothing before the identifier,
        // so the whole text is returned.
        int defaultIndex = text.IndexOf('=');
        if (defaultIndex > -1)
            text = text.Substring(0, defaultIndex).TrimEnd();
        int nameStart = text.Length;
        while (nameStart > 0 && (char.IsLetterOrDigit(text[nameStart - 1]) || text[nameStart - 1] == '_'))
            nameStart--;
        string typeText = text.Substring(0, nameStart).Trim();
        return typeText.Length > 0 ? typeText : text;
    }
}
