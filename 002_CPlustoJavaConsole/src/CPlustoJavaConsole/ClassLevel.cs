/// <summary>
/// Names two block-kind values; None maps to the unknown-block value.
/// </summary>
internal static class ClassLevel
{
	public const _g3762 None = _g3762.UnknownBlock;
	public const _g3762 EnumBlock = _g3762.EnumBlock;
}
