internal static class ConversionComments
{
	/// <summary>
	/// Pure pass-through; the problem is handed on unchanged.
	/// </summary>
	public static void AddConversionProblemComment(ConversionProblem problem) => _g2553.Copyright_LorriVik_g2576(problem);
}
