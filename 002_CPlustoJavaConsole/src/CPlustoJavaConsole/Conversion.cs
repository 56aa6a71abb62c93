/// <summary>
/// Finds the type name that follows a type keyword in a declaration. Keywords are tried in the
/// fixed order of the Library enum, class and struct constants, then union and interface. After a
/// match it skips whitespace and takes characters the helper accepts. It returns empty when no
/// keyword matches or no name follows.
/// </summary>
internal static class Conversion
{
	private static readonly string[] typeKeywords = { Library.Enum, Library.Class, Library.Struct, "union", "interface" };

	public static string GetTypeName(string declaration)
	{
		foreach (string keyword in typeKeywords)
		{
			int keywordIndex = _g2940.Copyright_LorriVik_g2991(declaration, keyword, 0, true);
			if (keywordIndex > -1)
			{
				int nameStart = keywordIndex + keyword.Length;
				while (nameStart < declaration.Length && char.IsWhiteSpace(declaration[nameStart]))
				{
					nameStart++;
				}
				int nameEnd = nameStart;
				while (nameEnd < declaration.Length && _g2253._g2255(declaration[nameEnd]))
				{
					nameEnd++;
				}
				return declaration.Substring(nameStart, nameEnd - nameStart);
			}
		}
		return "";
	}
}
