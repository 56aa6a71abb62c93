/*
 * Wraps File.Exists, which returns false for missing or invalid paths.
 */
using System.IO;

internal static class FileUtility
{
	public static bool FileExists(string filePath) => File.Exists(filePath);
}
