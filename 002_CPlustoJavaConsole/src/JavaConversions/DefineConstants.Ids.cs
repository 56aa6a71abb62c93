public static partial class DefineConstants
{
	/// <summary>
	/// Clears through Clear.
	/// </summary>
	internal static void _g2803() => Clear();

	/// <summary>
	/// Clears through ClearCurrent rather than Clear, unlike _g2803.
	/// </summary>
	internal static void _g2804() => ClearCurrent();

	internal static void _g2805(string referencedField, string conditionDefinition, string value) => Read(referencedField, conditionDefinition, value);

	/// <summary>
	/// Applies MakeReplacements to the caller's text in place.
	/// </summary>
	internal static void Copyright_LorriVik_g2806(ref string text) => MakeReplacements(ref text);

	internal static string _g2808 => DefineConstantsClass;
}
