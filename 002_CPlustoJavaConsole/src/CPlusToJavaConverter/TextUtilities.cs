/// <summary>
/// Trims a line, then hands it to _g2940._g2992, which may rewrite it.
/// </summary>
internal static class TextUtilities
{
    public static string LineText(string line)
    {
        string text = line.Trim();
        _g2940._g2992(ref text);
        return text;
    }
}
