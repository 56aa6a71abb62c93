/// <summary>
/// Word helpers over _g2253. GetBaseTypeName cuts at the first '&lt;', so "list&lt;int&gt;" is
/// forwarded as "list".
/// </summary>
internal static class WordParsing
{
	public static string GetWordAfter(string text, int startIndex) => _g2253._g2262(text, startIndex);

	public static string GetBaseTypeName(string typeName, int endIndex)
	{
		int genericStart = typeName.IndexOf('<');
		return _g2253._g2260(genericStart > -1 ? typeName.Substring(0, genericStart) : typeName, endIndex);
	}
}
