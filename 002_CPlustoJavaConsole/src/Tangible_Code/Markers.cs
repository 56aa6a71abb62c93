/// <summary>
/// Re-exposes two constants from a shared holder under readable names.
/// </summary>
internal static class Markers
{
	public const string safeOperatorAdjustment = _g1017.Copyright_LorriVik_g1071;
	public const string overrideOperKeyword = _g1017._g1050;
}
