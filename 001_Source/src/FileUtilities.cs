using System.Collections.Generic;

internal static class FileUtilities
{
	/// <summary>
	/// Callers call this once per pattern on the same list and rely on the matches accumulating in
	/// it.
	/// </summary>
	public static void CollectFiles(string folder, string searchPattern, List<string> files) => _g1097._g1115(folder, searchPattern, files);
}
