/// <summary>
/// Exposes built-in type lookups by forwarding each member unchanged to one helper class: name to
/// enum, enum to name, membership, the character-type test and container parsing.
/// </summary>
internal static class BuiltInTypes
{
    public static BuiltInType GetBuiltInType(string typeName) => Copyright_LorriVik_g3406._g3469(typeName);

    public static string GetName(BuiltInType type) => Copyright_LorriVik_g3406._g3472(type);

    public static bool IsBuiltIn(string typeName) => Copyright_LorriVik_g3406._g3467(typeName);

    public static bool IsCharacterType(string typeName) => Copyright_LorriVik_g3406._g3465(typeName);

    public static bool TryParseContainer(string expression, out string typeName, out string typeArguments, out string rest, bool resolveQueries, bool allowPartial) => Copyright_LorriVik_g3406.Copyright_LorriVik_g3051(expression, out typeName, out typeArguments, out rest, resolveQueries, allowPartial);
}
