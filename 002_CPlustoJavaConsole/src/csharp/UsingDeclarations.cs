/// <summary>
/// TryConvert rewrites "Vec = std::vector&lt;int&gt;" as "typedef std::vector&lt;int&gt; Vec;" and
/// keeps the line's indentation.
/// </summary>
internal static class UsingDeclarations
{
    public static bool TryConvert(ref string line, string declaration)
    {
        int equalsIndex = declaration.IndexOf('=');
        // An index below 1 means there is no '=' or nothing before it. On any false return, line
        // is left as it was.
        if (equalsIndex < 1)
            return false;
        string aliasName = declaration.Substring(0, equalsIndex).Trim();
        string aliasedType = declaration.Substring(equalsIndex + 1).Trim();
        if (!Identifiers.IsValidName(aliasName) || aliasedType.Length == 0)
            return false;
        line = TextUtil.GetIndentation(line) + "typedef " + aliasedType + " " + aliasName + ";";
        return true;
    }
}
