/// <summary>
/// Holds a static type context, starting as None, that TypeConversion reads when converting names.
/// </summary>
internal static class JavaTypeContext
{
	public static TypeContextKind Current { get; private set; } = TypeContextKind.None;

	public static void Set(TypeContextKind kind)
	{
		Current = kind;
	}
}
