internal static class TypeParser
{
    public static string GrabStartingType(string text, int startIndex) => Identifiers.GetQualifiedNameStartingAt(text, startIndex);
}
