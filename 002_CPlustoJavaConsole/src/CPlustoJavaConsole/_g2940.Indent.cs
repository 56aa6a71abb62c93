internal static partial class _g2940
{
	/// <summary>
	/// Repeats _g3662._g3673 depth times; a depth of zero or less gives an empty string.
	/// </summary>
	internal static string _g3013(int depth) => Copyright_LorriVik_g3011(depth, _g3662._g3673);
}
