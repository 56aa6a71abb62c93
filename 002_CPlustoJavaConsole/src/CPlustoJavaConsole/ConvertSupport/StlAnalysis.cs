/// <summary>
/// Classifies C++ type text as an STL-style container or a raw array and, for a named variable,
/// splits its declared type into container name, element type and whatever follows the closing
/// angle bracket. The variable's type comes from TypeRegistry first, then from the _g4083 lookup
/// when the registry has none.
/// </summary>
internal static class StlAnalysis
{
	public static bool IsStlContainerType(string typeName)
	{
		int templateStart = typeName.IndexOf('<');
		// Only the text before the first '<' is checked, so "vector<int>" is looked up as
		// "vector".
		return TypeRegistry.Instance.IsContainerType((templateStart > -1 ? typeName.Substring(0, templateStart) : typeName).Trim());
	}

	public static bool IsStlCollectionInstance(string variableName, out string containerType, out string elementType, out string remainingBrackets, bool includeMembers, bool includePointers)
	{
		containerType = "";
		elementType = "";
		remainingBrackets = "";
		// Member prefixes are stripped so "this->items", "this.items" and "items" resolve to the
		// same registry entry.
		string name = variableName.Replace("this.", "").Replace("this->", "").Trim();
		string typeName = TypeRegistry.Instance.GetVariableType(name);
		if (typeName.Length == 0 && _g4083._g3940._g922(name, out _g4007 variable))
		{
			typeName = variable.Copyright_LorriVik_g696.Copyright_LorriVik_g416 + variable.Copyright_LorriVik_g696._g3858 + variable.Copyright_LorriVik_g696._g418;
		}
		if (includePointers)
		{
			typeName = typeName.Replace("*", "");
		}
		int templateStart = typeName.IndexOf('<');
		int bracketStart = typeName.IndexOf('[');
		// A bracketed type with no template, e.g. "int[3][4]", yields element type "int" and
		// brackets "[3][4]" with an empty container type; a '[' at position 0 is not taken as an
		// array.
		if (templateStart < 0 && bracketStart > 0)
		{
			elementType = typeName.Substring(0, bracketStart).Trim();
			remainingBrackets = typeName.Substring(bracketStart);
			return true;
		}
		if (templateStart < 0 || !IsStlContainerType(typeName))
		{
			return false;
		}
		int templateEnd = EnclosureHelper.GetAngleBracketEndPos(typeName, templateStart);
		if (templateEnd < 0)
		{
			return false;
		}
		containerType = typeName.Substring(0, templateStart).Trim();
		elementType = typeName.Substring(templateStart + 1, templateEnd - templateStart - 1).Trim();
		// For "map<int, string>*" this gives container "map", element "int, string" and remaining
		// "*", unless includePointers already removed the star.
		remainingBrackets = typeName.Substring(templateEnd + 1).Trim();
		return true;
	}
}
