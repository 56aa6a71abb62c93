/// <summary>
/// Normalize trims the line in place, then reports whether the text after "typedef" holds both "::"
/// and '&lt;' without starting with typename. The line stays trimmed even when it returns false.
/// </summary>
internal static class Typedefs
{
    public static bool Normalize(ref string line)
    {
        _g2940._g2992(ref line);
        line = line.TrimEnd();
        int typedefIndex = TextUtil.IndexOfCode(line, "typedef", 0, true);
        if (typedefIndex < 0)
            return false;
        string definition = line.Substring(typedefIndex + "typedef".Length).TrimStart();
        // "typedef std::map<int,int>::iterator It;" gives true, while "typedef int X;" gives
        // false.
        return definition.IndexOf("::", System.StringComparison.Ordinal) > -1 && !TextUtil.StartsWithToken(definition, 0, "typename", true, true) && definition.IndexOf('<') > -1;
    }
}
