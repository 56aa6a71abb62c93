/// <summary>
/// Typedef helpers, two of which forward elsewhere. The third joins a typedef that has nested array
/// brackets into one line.
/// </summary>
internal static class TypedefUtilities
{
    public static string GetTypedefDefinedType(string typedefText) => Copyright_LorriVik_g3376._g3378(typedefText);

    public static bool HandleMultilineWithFunctionPointerTypedef(string typedefText) => Copyright_LorriVik_g3376._g3377(typedefText);

    public static bool HandleMultilineWithNestedArrayTypedef(ref string typedefText)
    {
        string definition = typedefText.Trim().TrimEnd(';').TrimEnd();
        int firstBracket = _g2940._g2989(definition, '[', 0);
        // Needs at least two '[', so "int a[3]" gives false and "int a[3][4]" gives true.
        if (firstBracket < 0 || definition.IndexOf('[', firstBracket + 1) < 0)
        {
            return false;
        }
        // Keeps the prefix from the helper that StringUtils exposes as GetLeadingWhitespace, then
        // adds the trimmed definition and one ';'.
        typedefText = _g2940.Copyright_LorriVik_g2961(typedefText) + definition + ";";
        return true;
    }
}
