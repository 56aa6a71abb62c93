internal static class StlAnalysis
{
	public static bool IsStlContainerType(string typeName)
	{
		int templateStart = typeName.IndexOf('<');
		return TypeRegistry.Instance.IsContainerType((templateStart > -1 ? typeName.Substring(0, templateStart) : typeName).Trim());
	}

	public static bool IsStlCollectionInstance(string variableName, out string containerType, out string elementType, out string remainingBrackets, bool includeMembers, bool includePointers)
	{
		containerType = "";
		elementType = "";
		remainingBrackets = "";
		string typeName = TypeRegistry.Instance.GetVariableType(variableName.Replace("this.", "").Replace("this->", "").Trim());
		if (includePointers)
		{
			typeName = typeName.Replace("*", "");
		}
		int templateStart = typeName.IndexOf('<');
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
		remainingBrackets = typeName.Substring(templateEnd + 1).Trim();
		return true;
	}
}
