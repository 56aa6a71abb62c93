/// <summary>
/// Describes a member variable: name, type name, private, protected and static flags, an implicit
/// flag, a type category and an array size, all fixed by the constructor.
/// </summary>
internal sealed class MemberVariable
{
	public MemberVariable(string name, string typeName, bool isPrivate, bool isProtected, bool isStatic, bool isImplicit, TypeCategory category, int arraySize)
	{
		Name = name;
		TypeName = typeName;
		IsPrivate = isPrivate;
		IsProtected = isProtected;
		IsStatic = isStatic;
		IsImplicit = isImplicit;
		Category = category;
		ArraySize = arraySize;
	}

	public string Name { get; }
	public string TypeName { get; }
	public bool IsPrivate { get; }
	public bool IsProtected { get; }
	public bool IsStatic { get; }
	public bool IsImplicit { get; }
	public TypeCategory Category { get; }
	public int ArraySize { get; }
}
