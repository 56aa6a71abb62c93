/// <summary>
/// Holds one string constant, the text "functorMethod".
/// </summary>
internal static class _g2708
{
	public const string _g2709 = "functorMethod";
}
