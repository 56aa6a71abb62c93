internal static partial class Options
{
	/// <summary>
	/// Preprocessing mirrors _g780._g802, the key expand_function_macros_inline.
	/// </summary>
	internal static class OfflineProperties
	{
		public static bool Preprocessing => _g780._g802;
	}
}
