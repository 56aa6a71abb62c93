/// <summary>
/// Compile-time constants copied from _g1017 under readable names.
/// </summary>
internal static class TargetLanguage
{
	public const string NewKeyword = _g1017._g1045;
	public const string NullValue = _g1017.Copyright_LorriVik_g1046;
}
