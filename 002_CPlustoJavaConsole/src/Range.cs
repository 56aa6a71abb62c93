/// <summary>
/// Immutable; start and length are stored unchecked, so negative values pass through.
/// </summary>
public sealed class Range
{
    public int StartIndex { get; }

    public int Length { get; }

    public Range(int startIndex, int length)
    {
        StartIndex = startIndex;
        Length = length;
    }
}
