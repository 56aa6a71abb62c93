internal static partial class ConversionState
{
	public static string CurrentLine
	{
		// Backed by _g168._g169, the same field that C_Sharp.ORIGINAL_LINE reads.
		get => _g168._g169;
		set => _g168._g169 = value;
	}

	public static string OriginalLine
	{
		get => _g168._g170;
		set => _g168._g170 = value;
	}

	public static bool CollectTypeNames
	{
		get => _g168._g172;
		set => _g168._g172 = value;
	}

	/// <summary>
	/// Empties both line texts, clears TypeRegistry, then calls _g184._g187 and
	/// ConversionLifecycle.Initialize in that order.
	/// </summary>
	public static void Reset()
	{
		CurrentLine = "";
		OriginalLine = "";
		TypeRegistry.Instance.Clear();
		_g184._g187();
		ConversionLifecycle.Initialize();
	}
}
