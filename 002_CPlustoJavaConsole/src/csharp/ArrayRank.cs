internal static class ArrayRank
{
    public static string GetBrackets(int rank) => rank < 1 ? "" : "[" + new string(',', rank - 1) + "]";
}
