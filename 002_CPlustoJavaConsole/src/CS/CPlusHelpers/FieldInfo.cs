/// <summary>
/// Records a field's name and whether it is static.
/// </summary>
internal sealed class FieldInfo {

	public string Name { get; }
	public bool IsStatic { get; }

	public FieldInfo(string name, bool isStatic) {
		Name = name;
		IsStatic = isStatic;
	}
}
