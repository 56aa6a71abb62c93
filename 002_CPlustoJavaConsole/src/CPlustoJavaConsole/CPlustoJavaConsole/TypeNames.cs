/// <summary>
/// Splits type text into a simple name, generic arguments and a remainder. When a close position is
/// found after the first '&lt;', the three parts are the text before, between and after the
/// brackets. Otherwise everything from the first '[' is the remainder. The name keeps only its last
/// dotted segment. CheckForReservedWords swaps reserved words for their JavaKeywords replacements.
/// </summary>
internal static class TypeNames
{
	public static void GetTypeInfo(string typeText, out string typeName, out string genericArguments, out string remainder)
	{
		string text = typeText.Trim();
		int openIndex = text.IndexOf('<');
		int closeIndex = openIndex < 0 ? -1 : _g222._g230(text, openIndex);
		if (closeIndex > openIndex)
		{
			typeName = text.Substring(0, openIndex).Trim();
			genericArguments = text.Substring(openIndex + 1, closeIndex - openIndex - 1).Trim();
			remainder = text.Substring(closeIndex + 1).Trim();
		}
		else
		{
			int bracketIndex = text.IndexOf('[');
			typeName = bracketIndex < 0 ? text : text.Substring(0, bracketIndex).Trim();
			genericArguments = "";
			remainder = bracketIndex < 0 ? "" : text.Substring(bracketIndex);
		}
		typeName = typeName.Substring(typeName.LastIndexOf('.') + 1);
	}

	public static string CheckForReservedWords(string name)
	{
		return JavaKeywords.IsReservedWord(name, out string replacement) ? replacement : name;
	}
}
