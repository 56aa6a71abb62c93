/// <summary>
/// Holds two strings and two flags as shared static state.
/// </summary>
internal static class _g168
{
	public static string _g169 = "";
	public static string _g170 = "";
	public static bool Copyright_LorriVik_g171;
	public static bool _g172;
}
