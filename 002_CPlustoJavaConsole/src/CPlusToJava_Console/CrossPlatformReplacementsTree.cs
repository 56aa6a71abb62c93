namespace CPlusToJava_Console
{
	internal static class CrossPlatformReplacementsTree
	{
		/// <summary>
		/// Called once for each input document, before any conversion pass runs on it.
		/// </summary>
		internal static void ResetState() => ConversionLifecycle.OnFileStart();
	}
}
