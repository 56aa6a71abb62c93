/// <summary>
/// Strips leading bracketed attributes from text and discards the attribute text that Extract
/// returns.
/// </summary>
internal static class AttributeText
{
    public static void Remove(ref string text)
    {
        Attributes.Extract(ref text, out string attribute);
    }
}
