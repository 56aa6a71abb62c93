/// <summary>
/// Singleton of queries against TypeRegistry: checks for known variables, namespaces, methods,
/// members, and whether a named type is a class or an enum.
/// </summary>
internal sealed class GeneralHelper
{
	public static GeneralHelper Instance { get; } = new GeneralHelper();

	/// <summary>
	/// Looks up everything from wordStart to the end as one variable name, so the word must run to
	/// the end of text.
	/// </summary>
	public bool IsFoundWord(string text, int wordStart) => TypeRegistry.Instance.GetVariableType(text.Substring(wordStart)).Length > 0;

	public bool isNamespaceUsedAsType(string name) => TypeRegistry.Instance.IsNamespaceName(name);

	public bool IsExtensionMethod(string name) => TypeRegistry.Instance.IsMethodOfAnyType(name);

	public bool IsClass(string name)
	{
		TypeEntry type = TypeRegistry.Instance.FindType(name);
		// Both class categories count, so classic user-defined types also answer true.
		return type != null && (type.Category == TypeCategory.ClassType || type.Category == TypeCategory.ClassicUserDefinedType);
	}

	public bool IsProperty(string name) => TypeRegistry.Instance.IsMemberName(name);

	public bool IsEnum(string name)
	{
		TypeEntry type = TypeRegistry.Instance.FindType(name);
		return type != null && type.Category == TypeCategory.EnumType;
	}
}
