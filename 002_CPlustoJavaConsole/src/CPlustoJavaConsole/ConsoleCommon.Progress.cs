internal static partial class ConsoleCommon
{
    /// <summary>
    /// Writes the progress message unchanged through this class's WriteLine.
    /// </summary>
    public static void ReportProgress(string message)
    {
        WriteLine(message);
    }
}
