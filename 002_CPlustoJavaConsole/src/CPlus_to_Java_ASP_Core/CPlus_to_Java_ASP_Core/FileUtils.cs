/*
 * File and folder operations, each forwarding its arguments unchanged to a _g1097 method. Out
 * values such as the text, its encoding or a message come straight back from there. The two
 * ReadFile overloads differ only in that one also returns the encoding. PrepareDestinationFolder
 * and ContainsPath return the helper's bool unchanged.
 */
using System.Collections.Generic;
using System.Text;

internal static class FileUtils
{
	public static void ReadFile(string filePath, out string text) => _g1097._g1110(filePath, out text);

	public static void ReadFile(string filePath, out string text, out Encoding encoding) => _g1097._g1110(filePath, out text, out encoding);

	public static bool PrepareDestinationFolder(string targetFolder, string sourceFolder, out string message) => _g1097._g1098(targetFolder, sourceFolder, out message);

	public static void GetFiles(string folder, string searchPattern, List<string> files) => _g1097._g1115(folder, searchPattern, files);

	public static void CopyFolderStructure(string sourceFolder, string targetFolder, string sourceRoot, string targetRoot, List<string> createdFolders) => _g1097._g1118(sourceFolder, targetFolder, sourceRoot, targetRoot, createdFolders);

	public static void CleanUpCreatedFiles(string targetFolder, List<string> createdFolders) => _g1097._g1119(targetFolder, createdFolders);

	public static bool ContainsPath(IEnumerable<string> paths, string path) => _g1097.Copyright_LorriVik_g1126(paths, path);

	public static void CopyFile(string sourceFile, string targetFile) => _g1097._g1113(sourceFile, targetFile);
}
