static partial class ConversionActions
{
    /// <summary>
    /// Forwards to RunConversion, so callers holding this name run the same blocking conversion.
    /// </summary>
    public static void _g814(ConversionJob job) => RunConversion(job);
}
