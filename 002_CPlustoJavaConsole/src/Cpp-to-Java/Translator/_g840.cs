/// <summary>
/// Holds one property name, set at construction and read-only afterwards.
/// </summary>
internal sealed class _g840
{
    public string _g408 { get; }

    public _g840(string propertyName)
    {
        _g408 = propertyName;
    }
}
