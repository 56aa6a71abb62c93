/// <summary>
/// Strips '*' and '&amp;' from the type text before the last occurrence of the parameter name, and
/// reports whether that type contains a primitive keyword. For example, "const int* p" becomes
/// "const int p" and returns true. A name that is not found returns false with no change.
/// </summary>
internal static class PointerConversion
{
	private static readonly string[] valueTypeNames = { "char", "wchar_t", "bool", "short", "int", "long", "float", "double", "unsigned", "signed", "size_t" };

	public static bool ConvertPointerParameter(ref string declaration, string parameterName)
	{
		// An empty parameter name treats the whole declaration as type text.
		int nameIndex = parameterName.Length > 0 ? declaration.LastIndexOf(parameterName) : declaration.Length;
		if (nameIndex < 0)
		{
			return false;
		}
		string typePart = declaration.Substring(0, nameIndex).Replace("*", "").Replace("&", "").Trim();
		declaration = (typePart + " " + declaration.Substring(nameIndex)).Trim();
		foreach (string valueTypeName in valueTypeNames)
		{
			if (StringUtility.IndexOfWord(typePart, valueTypeName, 0, true) > -1)
			{
				return true;
			}
		}
		return false;
	}
}
