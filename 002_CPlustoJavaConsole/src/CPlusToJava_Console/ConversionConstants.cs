namespace CPlusToJava_Console
{
	internal static class ConversionConstants
	{
		/// <summary>
		/// Prefix written before the process-only start and end marker lines that are placed ahead
		/// of a document's imports.
		/// </summary>
		internal static string fpOut => Copyright_LorriVik_g191._g192;
	}
}
