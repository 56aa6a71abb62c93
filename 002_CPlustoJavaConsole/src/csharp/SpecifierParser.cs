/// <summary>
/// Strips each __declspec(...) group from a line and returns the removed groups, joined by single
/// spaces, in the out string.
/// </summary>
internal static class SpecifierParser
{
    private const string DeclspecKeyword = "__declspec";

    public static string SkipMarker => ConversionMarkers.SkipLinePrefix;

    public static void Extract(ref string line, out string specifiers)
    {
        specifiers = "";
        int keywordIndex;
        while ((keywordIndex = TextUtil.IndexOfCode(line, DeclspecKeyword, 0, true)) > -1)
        {
            int openIndex = line.IndexOf('(', keywordIndex);
            int closeIndex = openIndex > -1 ? Brackets.FindClosing(line, openIndex) : -1;
            // Without a '(' or its matching ')', the loop ends; groups already removed stay
            // removed and this keyword stays in the line.
            if (closeIndex < 0)
                return;
            // For "__declspec(dllexport) int x;" the keyword is at 0 and ')' is at 20, so 21
            // characters are cut.
            string specifier = line.Substring(keywordIndex, closeIndex + 1 - keywordIndex);
            specifiers = specifiers.Length > 0 ? specifiers + " " + specifier : specifier;
            line = line.Remove(keywordIndex, specifier.Length);
            _g2940._g2992(ref line);
        }
    }
}
