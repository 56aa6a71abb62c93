namespace JavaCPlusConsole
{
	internal static class C_Sharp
	{
		internal static string ORIGINAL_LINE => _g168._g169;
	}
}
