/// <summary>
/// Unit returns the result of _g2940._g3013(1), recomputed on every read.
/// </summary>
internal static class Indentation
{
    public static string Unit => _g2940._g3013(1);
}
