/// <summary>
/// Reports an issue through the shared reporting helper and adds nothing of its own.
/// </summary>
internal static class ConversionIssues
{
	public static void Report(ConversionIssue issue) => _g2553.Copyright_LorriVik_g2576(issue);
}
