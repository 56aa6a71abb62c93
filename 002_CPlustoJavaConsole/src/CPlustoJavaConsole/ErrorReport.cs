using System.Text;

internal static class ErrorReport
{
	public static void AddError(Copyright_LorriVik_g426 error) => _g2553.Copyright_LorriVik_g2576(error);

	public static void Report(StringBuilder output) => _g2553._g2568(output);
}
