/// <summary>
/// Type queries used during conversion, mostly forwarded to one classifier. GetCSharpType upgrades
/// an unknown name to UserDefined when TypeRegistry knows it. ConvertTypeName runs generic names
/// through DeclarationAnalysis.GetTargetType with a placeholder argument list.
/// </summary>
internal static class TypeParsing
    {
    public static bool TryGetExpressionType(string expression, out string typeName, out string templateArguments, out string remainingExpression, bool resolveQueries, bool allowPartial) => Copyright_LorriVik_g3406.Copyright_LorriVik_g3051(expression, out typeName, out templateArguments, out remainingExpression, resolveQueries, allowPartial);

    public static CSharpType GetCSharpType(string typeName)
        {
        CSharpType type = Copyright_LorriVik_g3406._g3469(typeName);
        // Only a None result can become UserDefined. Every other classification stands as the
        // classifier returned it.
        return type == CSharpType.None && TypeRegistry.Instance.FindType(typeName) != null ? CSharpType.UserDefined : type;
        }

    public static bool IsBuiltInType(string typeName) => Copyright_LorriVik_g3406._g3467(typeName);

    public static bool IsPrimitiveValueType(string typeName) => Copyright_LorriVik_g3406._g3468(typeName);

    public static bool IsIntegralOrFloatingPointType(CSharpType type)
        {
        // Adds Double, Float and Decimal to the integral check done by the classifier.
        return Copyright_LorriVik_g3406._g3460(type) || type == CSharpType.Double || type == CSharpType.Float || type == CSharpType.Decimal;
        }

    public static bool IsIntegralOrFloatingPointType(string typeName) => IsIntegralOrFloatingPointType(GetCSharpType(typeName));

    public static string ConvertTypeName(string typeName, int templateArgumentCount)
        {
        if (templateArgumentCount == 0)
            return DeclarationAnalysis.GetTargetType(typeName);
        // Appends "<?>" so the name is mapped as a generic type, then strips it again. A result of
        // "X<?>" returns as "X", and a result without it returns unchanged.
        string converted = DeclarationAnalysis.GetTargetType(typeName + "<?>");
        return converted.EndsWith("<?>") ? converted.Substring(0, converted.Length - "<?>".Length) : converted;
        }
    }
