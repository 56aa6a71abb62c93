/// <summary>
/// Asks TextUtil.Repeat for rank - 1 copies of "[]", so rank 1 requests zero copies.
/// </summary>
internal static class ArrayRank
{
    public static string GetBrackets(int rank) => TextUtil.Repeat(rank - 1, "[]");
}
