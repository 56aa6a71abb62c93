/// <summary>
/// Splits a C++ type string into leading const and volatile words, the bare name, and trailing '*',
/// '&amp;' and bracket marks with spaces removed. For example, "const int * &amp;" gives prefix
/// "const ", name "int" and suffix "*&amp;".
/// </summary>
internal static class TypeSplitter
{
	public static void Split(string text, out string typeName, out string prefix, out string suffix)
	{
		string remaining = text.Trim();
		prefix = "";
		foreach (string qualifier in new[] { "const ", "volatile " })
		{
			while (remaining.StartsWith(qualifier))
			{
				prefix += qualifier;
				remaining = remaining.Substring(qualifier.Length).TrimStart();
			}
		}
		int suffixStart = remaining.Length;
		while (suffixStart > 0 && (remaining[suffixStart - 1] == '*' || remaining[suffixStart - 1] == '&' || remaining[suffixStart - 1] == ' ' || remaining[suffixStart - 1] == '[' || remaining[suffixStart - 1] == ']'))
		{
			suffixStart--;
		}
		suffix = remaining.Substring(suffixStart).Replace(" ", "");
		typeName = remaining.Substring(0, suffixStart);
	}
}
