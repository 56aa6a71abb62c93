internal static partial class TypeParser
{
    /// <summary>
    /// startIndex is passed to the qualified-name reader unchanged.
    /// </summary>
    public static string GrabStartingType(string text, int startIndex) => Identifiers.GetQualifiedNameStartingAt(text, startIndex);
}
