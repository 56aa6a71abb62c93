namespace CPlusToJava_Console
{
	internal static class IncludeDirectiveProcessor
	{
		/// <summary>
		/// Called at the start of a generation run, and WritePackageAndInclude is called at its
		/// end.
		/// </summary>
		internal static void ResetState() => CPlustoJavaConsole.HelperClassManager.Reset();

		internal static void WritePackageAndInclude(string folder) => CPlustoJavaConsole.HelperClassManager.WriteHelperClassFiles(folder);
	}
}
