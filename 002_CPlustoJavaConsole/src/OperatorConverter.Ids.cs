internal static partial class OperatorConverter
{
    /// <summary>
    /// Two aliases that pass the line straight through to ConvertOperatorDeclaration and
    /// GetOperatorType.
    /// </summary>
    public static void Copyright_LorriVik_g876(ref string line) => ConvertOperatorDeclaration(ref line);
    public static _g874 _g877(string line) => GetOperatorType(line);
}
