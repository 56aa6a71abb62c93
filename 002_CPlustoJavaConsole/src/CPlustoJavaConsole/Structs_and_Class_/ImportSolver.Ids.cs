internal sealed partial class ImportSolver
{
    public ImportSolver _g265 => Clone;

    public void _g2425(ref string content) => UnusedImportsRemover(ref content);

    /// <summary>
    /// Returns the text built by GenerateJavaImportsFromTrackedUsage from the given builder.
    /// </summary>
    public string _g2427(System.Text.StringBuilder stringBuilder) => GenerateJavaImportsFromTrackedUsage(stringBuilder);
}
