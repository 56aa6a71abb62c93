internal static partial class TypeHelper
{
	public static BasicType GetBasicType(string typeName) => Copyright_LorriVik_g3406._g3469(typeName);
	public static bool IsPrimitiveTypeName(string typeName) => Copyright_LorriVik_g3406._g3467(typeName);
	public static bool IsNumeric(BasicType type) => Copyright_LorriVik_g3406._g3468(type);
	public static bool IsIntegral(BasicType type) => Copyright_LorriVik_g3406._g3460(type);
	public static string GetJavaTypeName(BasicType type) => Copyright_LorriVik_g3406._g3472(type);
	public static BasicType GetExpressionType(string expression) => Copyright_LorriVik_g3406._g3477(expression);

	/// <summary>
	/// Example: "int * [3]" gives base "int", pointer suffix "*" and array suffix "[3]". Fails on
	/// an empty base, on '(' in the base, and on '&lt;' when templates are not allowed.
	/// </summary>
	public static bool TryParseTypeName(string text, out string baseTypeName, out string arraySuffix, out string pointerSuffix, bool allowReferences, bool allowTemplates)
	{
		string typeName = text.Trim();
		arraySuffix = "";
		pointerSuffix = "";
		int bracketIndex = typeName.IndexOf('[');
		if (bracketIndex > -1)
		{
			arraySuffix = typeName.Substring(bracketIndex).Trim();
			typeName = typeName.Substring(0, bracketIndex).TrimEnd();
		}
		int pointerStart = typeName.Length;
		// '&' is peeled off only when allowReferences is set; otherwise it stays in the base name.
		while (pointerStart > 0 && (typeName[pointerStart - 1] == '*' || typeName[pointerStart - 1] == ' ' || (allowReferences && typeName[pointerStart - 1] == '&')))
		{
			pointerStart--;
		}
		pointerSuffix = typeName.Substring(pointerStart).Replace(" ", "");
		baseTypeName = typeName.Substring(0, pointerStart).TrimEnd();
		if (!allowTemplates && baseTypeName.IndexOf('<') > -1)
		{
			return false;
		}
		return baseTypeName.Length > 0 && baseTypeName.IndexOf('(') < 0;
	}

	public static string ResolveContainerType(string expression)
	{
		string rootName = expression.Trim();
		// The root variable ends at the first index, member access, call or '-', e.g. "items[i].x"
		// and "p->x" look up "items" and "p".
		int endIndex = rootName.IndexOfAny(new char[] { '[', '.', '(', '-' });
		if (endIndex > -1)
		{
			rootName = rootName.Substring(0, endIndex).TrimEnd();
		}
		return TypeRegistry.Instance.GetVariableType(rootName);
	}

	/// <summary>
	/// A non-empty containerType takes precedence over qualifiedType, and its '&lt;' part goes to
	/// templateArguments. Returns false when both are empty.
	/// </summary>
	public static bool TryResolveType<TCategory>(string containerType, TCategory category, string qualifiedType, ref string typeName, ref string templateArguments, ref string arraySuffix, bool keepArraySuffix)
	{
		if (containerType.Length > 0)
		{
			int templateStart = containerType.IndexOf('<');
			typeName = templateStart > -1 ? containerType.Substring(0, templateStart).TrimEnd() : containerType;
			templateArguments = templateStart > -1 ? containerType.Substring(templateStart) : "";
		}
		else if (qualifiedType.Length > 0)
		{
			typeName = qualifiedType;
		}
		else
		{
			return false;
		}
		if (!keepArraySuffix)
		{
			arraySuffix = "";
		}
		return typeName.Length > 0;
	}

	/// <summary>
	/// The last argument is taken, so "&lt;string, int&gt;" gives "int"; no arguments give an empty
	/// string.
	/// </summary>
	public static string GetElementType(string templateArguments)
	{
		string arguments = templateArguments.Trim();
		if (arguments.StartsWith("<") && arguments.EndsWith(">"))
		{
			arguments = arguments.Substring(1, arguments.Length - 2);
		}
		string[] parts = StringUtility.SplitParameters(arguments, ',', false);
		return parts.Length == 0 ? "" : parts[parts.Length - 1].Trim();
	}

	/// <summary>
	/// Counts '[' only, so "[3][4]" gives 2.
	/// </summary>
	public static int CountDimensions(string arraySuffix) => StringUtility.CountChar(arraySuffix, '[');
}
