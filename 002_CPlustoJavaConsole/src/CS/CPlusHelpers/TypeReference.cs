/// <summary>
/// Wraps one resolved type name produced by TypeResolver.
/// </summary>
internal sealed class TypeReference {

	public string TypeName { get; }

	public TypeReference(string typeName) {
		TypeName = typeName;
	}
}
