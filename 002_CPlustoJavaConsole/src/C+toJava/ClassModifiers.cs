/// <summary>
/// Puts the access specifier before a nested class declaration unless it is already first. It adds
/// static only for non-interfaces that lack it, and keeps the original indentation.
/// </summary>
internal static class ClassModifiers
    {
    public static void AddNestedClassModifiers(ref string line, string accessSpecifier, bool isStatic, bool isInterface)
        {
        string declaration = line.Trim();
        string modifiers = "";
        if (accessSpecifier.Length > 0 && !CodeText.StartsWithAt(declaration, 0, accessSpecifier + " ", true, true))
            modifiers = accessSpecifier + " ";
        if (isStatic && !isInterface && CodeText.IndexOfWord(declaration, Keywords.Static, 0, true) == -1)
            modifiers += Keywords.Static + " ";
        line = CodeText.GetIndentation(line) + modifiers + declaration;
        }
    }
