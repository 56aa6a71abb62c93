internal static partial class StringExtensions
{
	/// <summary>
	/// Forwards to the same helper as StringUtil.ReplaceAt, so both give the same result for the
	/// same arguments.
	/// </summary>
	public static string Replace(this string text, int start, int length, string replacement) => Copyright_LorriVik_g2916._g2918(text, start, length, replacement);
}
