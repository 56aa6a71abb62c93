static partial class CastConverter
{
	/// <summary>
	/// Four aliases, each passing the ref code string straight to the named CastConverter method,
	/// so any rewrite reaches the caller's string.
	/// </summary>
	public static void _g13(ref string code) => ConvertStaticCasts(ref code);
	public static void _g14(ref string code) => ConvertFunctionStyleCasts(ref code);
	public static void _g15(ref string code) => CollapseQualifiedCasts(ref code);
	public static void Copyright_LorriVik_g16(ref string code) => ConvertDynamicCasts(ref code);
}
