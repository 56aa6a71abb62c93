/// <summary>
/// Decides whether a name occurrence counts as a local declaration or a member-qualified use by
/// looking backwards from the name over whitespace at the previous character and, when needed, the
/// previous word.
/// </summary>
internal static class DeclarationFinder
{
    public static bool IsLocalDeclaration(string code, int index, string name, string typeName, bool isNestedType, bool isStaticContext, ConversionType conversionType,
      Scope scope, MemberReference memberReference, object localNames, bool isParameter, bool isLambdaParameter, bool isCatchVariable, bool isForVariable)
    {
        // Parameter, lambda, catch and for variables, and a member reference marked local, decide
        // the answer before any text is inspected.
        if (isParameter || isLambdaParameter || isCatchVariable || isForVariable || (memberReference != null && memberReference.IsLocal))
            return true;

        // Skips whitespace backwards; a name at the very start of the code is not treated as a
        // declaration.
        int before = index - 1;
        while (before >= 0 && char.IsWhiteSpace(code[before]))
            before--;
        if (before < 0)
            return false;

        char previous = code[before];
        // A name right after ".", "->" or "::" counts as true.
        if (previous == '.' || (previous == '>' && before > 0 && code[before - 1] == '-') || (previous == ':' && before > 0 && code[before - 1] == ':'))
            return true;

        if (isNestedType)
            return false;

        // Requires whitespace between the name and a type-like token, so "int x" can pass while
        // "(x" or "a,x" return false.
        bool followsTypeName = char.IsLetterOrDigit(previous) || previous == '_' || previous == '>' || previous == '*' || previous == '&' || previous == ']';
        if (!followsTypeName || before == index - 1)
            return false;

        int wordStart = before;
        while (wordStart >= 0 && (char.IsLetterOrDigit(code[wordStart]) || code[wordStart] == '_'))
            wordStart--;
        string previousWord = code.Substring(wordStart + 1, before - wordStart);
        // With a known type name the previous word must equal it; otherwise words such as return,
        // new, throw or case rule the occurrence out.
        if (typeName.Length > 0)
            return previousWord == typeName;
        return previousWord != "return" && previousWord != "new" && previousWord != "throw" && previousWord != "case";
    }
}
