public static partial class ConversionLifecycle {
	/// <summary>
	/// Each alias calls one lifecycle method with no arguments; only _g138 is public.
	/// </summary>
	public static void _g138() => Initialize();
	internal static void _g257() => BeforeFirstPass();
	internal static void _g258() => BeforeSecondPass();
	internal static void _g260() => OnFileStart();
}
