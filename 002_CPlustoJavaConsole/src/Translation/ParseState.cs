/// <summary>
/// Singleton exposing nesting depth and the current and parent type names, each read live from
/// shared parser state.
/// </summary>
internal sealed class ParseState
{
    public static ParseState Instance { get; } = new ParseState();

    public int NestingDepth => _g3939._g3940._g2757;

    public string CurrentTypeName => _g3939._g3940.Copyright_LorriVik_g2766;

    public string ParentTypeName => _g3939._g3940._g2775;
}
