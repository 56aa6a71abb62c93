using System.Collections.Generic;

namespace CPlusToJava_Console
{
	internal static class MissingFilesHandler
	{
		private static readonly List<string> missingOriginalPaths = new List<string>();

		internal static IEnumerable<string> MissingOriginalPaths => missingOriginalPaths;

		internal static void AddCodeForMissingFile(ref string code, string className, string indent)
		{
			// Appends one note line inside the class body, one indent deeper. The caller supplies
			// the surrounding braces.
			code += "\r\n" + indent + "\t" + Copyright_LorriVik_g191._g192 + "The original of " + className + " was not among the converted files.";
		}

		internal static void ClearMissingPaths() => missingOriginalPaths.Clear();
	}
}
