/// <summary>
/// Clear only forwards to ConversionLifecycle.Initialize.
/// </summary>
internal static class DefinitionCache
{
	public static void Clear() => ConversionLifecycle.Initialize();
}
