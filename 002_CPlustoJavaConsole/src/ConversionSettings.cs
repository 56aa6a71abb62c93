/// <summary>
/// Holds one process-wide switch, CollectAliases, which starts as true.
/// </summary>
internal static class ConversionSettings
{
    public static bool CollectAliases { get; set; } = true;
}
