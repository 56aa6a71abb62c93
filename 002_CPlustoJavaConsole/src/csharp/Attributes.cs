/// <summary>
/// Peels consecutive leading "[...]" groups off a line, joining them with spaces into attribute,
/// and rewrites the line as its indentation plus what remains.
/// </summary>
internal static class Attributes
{
    public static void Extract(ref string line, out string attribute)
    {
        attribute = "";
        string trimmed = line.TrimStart();
        while (trimmed.StartsWith("["))
        {
            int closeIndex = Brackets.FindClosing(trimmed, 0);
            // An unmatched '[' ends the scan and keeps the groups already found.
            if (closeIndex < 0)
                break;
            string text = trimmed.Substring(0, closeIndex + 1);
            attribute = attribute.Length > 0 ? attribute + " " + text : text;
            trimmed = trimmed.Substring(closeIndex + 1).TrimStart();
        }
        if (attribute.Length > 0)
            line = TextUtil.GetIndentation(line) + trimmed;
    }
}
