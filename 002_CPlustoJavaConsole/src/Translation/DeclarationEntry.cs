/// <summary>
/// Immutable record of a declaration's name, its text and an index, all set once in the
/// constructor.
/// </summary>
internal sealed class DeclarationEntry
{
    public string Name { get; }
    public string Text { get; }
    public int Index { get; }

    public DeclarationEntry(string name, string text, int index)
    {
        Name = name;
        Text = text;
        Index = index;
    }
}
