internal static partial class TypeHelper
{
    private static bool ParseDeclaration(string declaration, out string typeName, out string typeArguments, out string name, bool resolveQueries, bool allowPartial) => Copyright_LorriVik_g3406.Copyright_LorriVik_g3051(declaration, out typeName, out typeArguments, out name, resolveQueries, allowPartial);

    private static KeywordType GetKeywordType(string typeName) => Copyright_LorriVik_g3406._g3469(typeName);

    /// <summary>
    /// Trailing spaces are ignored, so "int * " counts as a pointer but "int*&amp;" does not.
    /// </summary>
    private static bool IsPointerType(string typeName) => typeName.TrimEnd().EndsWith("*");

    private static bool IsBuiltInValueType(string typeName, out KeywordType keywordType)
    {
        keywordType = GetKeywordType(typeName);
        return Copyright_LorriVik_g3406._g3468(keywordType);
    }

    private static bool MatchesImportedType(string searchVariableType, string fieldSetTypeName)
    {
        // Compares only the part after the last '.' or ':', so "std::vector" matches "vector"; an
        // unqualified name never matches.
        int separator = System.Math.Max(fieldSetTypeName.LastIndexOf('.'), fieldSetTypeName.LastIndexOf(':'));
        return separator > -1 && fieldSetTypeName.Substring(separator + 1) == searchVariableType;
    }
}
