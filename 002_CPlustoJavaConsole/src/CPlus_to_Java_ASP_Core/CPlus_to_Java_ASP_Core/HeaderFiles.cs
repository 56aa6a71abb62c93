/// <summary>
/// Header and include queries and updates, each forwarding its arguments unchanged to one helper
/// class, so no state is kept here. Queries pair with updates by name: IsRecursiveInclude with
/// RecordInclude, and WasIncluded with MarkIncluded. Whatever those queries return depends on what
/// the helper holds. Out values such as includeFolder and path come straight back from it.
/// </summary>
internal static class HeaderFiles
{
	public static bool IsHeaderFile(string filePath) => Copyright_LorriVik_g2221._g2244(filePath);

	public static void SplitFileName(string fileName, out string baseName, out string extension) => Copyright_LorriVik_g2221._g2245(fileName, out baseName, out extension);

	public static bool IsIgnoredHeader(string headerBaseName) => Copyright_LorriVik_g2221._g2247(headerBaseName);

	public static bool IsUnsupportedHeader(string includeName) => Copyright_LorriVik_g2221._g2237(includeName);

	public static string GetIncludeName(string includeName, out string includeFolder) => Copyright_LorriVik_g2221._g2252(includeName, out includeFolder);

	/// <summary>
	/// Returns the helper's flag. C# requires path to be assigned either way, so check the flag
	/// before using path.
	/// </summary>
	public static bool TryFindFile(string searchFolder, string includeName, bool hasFolder, string includeFolder, string headerFileName, out string path) => Copyright_LorriVik_g2221.Copyright_LorriVik_g2246(searchFolder, includeName, hasFolder, includeFolder, headerFileName, out path);

	public static bool IsStandardHeader(string path) => Copyright_LorriVik_g2221._g2250(path);

	public static string FindFileStartingWith(string headerFileName) => Copyright_LorriVik_g2221._g2239(headerFileName);

	public static bool IsRecursiveInclude(string sourceBaseName, string headerPath) => Copyright_LorriVik_g2221._g2235(sourceBaseName, headerPath);

	public static void RecordInclude(string sourceBaseName, string headerPath) => Copyright_LorriVik_g2221._g2234(sourceBaseName, headerPath);

	public static bool IsProcessOnly(string headerFileName) => Copyright_LorriVik_g2221._g2243(headerFileName);

	public static bool WasIncluded(string headerFileName) => Copyright_LorriVik_g2221.Copyright_LorriVik_g2241(headerFileName);

	public static void MarkIncluded(string headerFileName) => Copyright_LorriVik_g2221._g2240(headerFileName);
}
