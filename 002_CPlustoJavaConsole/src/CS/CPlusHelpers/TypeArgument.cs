/// <summary>
/// Pairs a name with the type name that TypeResolver substitutes for it.
/// </summary>
internal sealed class TypeArgument {

	public string Name { get; }
	public string TypeName { get; }

	public TypeArgument(string name, string typeName) {
		Name = name;
		TypeName = typeName;
	}
}
