/// <summary>
/// Records a declared variable's name, declared type text and span. It also derives facts from the
/// type: its split name, template arguments and array suffix, whether it names a container in C++
/// or Java spelling, and what the type registry knows about it.
/// </summary>
internal sealed class VariableInfo
{
	public VariableInfo(string name, string type, int startIndex, int endIndex)
	{
		Name = name;
		Type = type;
		StartIndex = startIndex;
		EndIndex = endIndex;
		// Every '*' and '&' and each "const " are removed before splitting, so "const
		// std::vector<int>&" is split as "std::vector<int>".
		ExpressionHelper.SplitType(type.Replace("*", "").Replace("&", "").Replace("const ", "").Trim(), out string typeName, out string templateArguments, out string arraySuffix);
		TypeName = typeName;
		TemplateArguments = templateArguments;
		ArraySuffix = arraySuffix;
		IsCollection = StdContainers.GetStlContainerKind(typeName) != StlContainerKind.None || StdContainers.GetConvertedStlContainerKind(typeName) != StlContainerKind.None;
		TypeEntry declaredType = TypeRegistry.Instance.FindType(typeName);
		// Copy-constructible needs a registered non-value type declared without '*';
		// Category.IsQualified applies the same registry test without the pointer check.
		IsCopyConstructible = declaredType != null && !declaredType.IsValueType && type.IndexOf('*') == -1;
		Category = new VariableCategory(IsCollection, declaredType != null && !declaredType.IsValueType);
	}

	public string Name { get; }
	public string Type { get; }
	public int StartIndex { get; }
	public int EndIndex { get; }
	public string TypeName { get; }
	public string TemplateArguments { get; }
	public string ArraySuffix { get; }
	public bool IsCollection { get; }
	public bool IsCopyConstructible { get; }
	public VariableCategory Category { get; }

	internal sealed class VariableCategory
	{
		public VariableCategory(bool isContainer, bool isQualified)
		{
			IsContainer = isContainer;
			IsQualified = isQualified;
		}

		public bool IsContainer { get; }
		public bool IsQualified { get; }
	}
}
