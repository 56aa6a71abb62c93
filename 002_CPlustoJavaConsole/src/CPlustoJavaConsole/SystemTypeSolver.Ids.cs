internal static partial class SystemTypeSolver
{
    /// <summary>
    /// Alias that calls Reset on this partial class.
    /// </summary>
    public static void _g138() => Reset();
}
