/// <summary>
/// Read-only record of one parsed parameter, fixed at construction. It holds the name, type,
/// pointer and reference flags, data kind, string flag, template arguments, array brackets, lambda
/// index and Java name.
/// </summary>
internal sealed class ParameterEntry
{
	public ParameterEntry(string name, string typeName, int lambdaIndex, bool isPointer, bool isReference, DataTypeKind kind, bool isString, string templateArguments, string arrayBrackets, string javaName)
	{
		Name = name;
		TypeName = typeName;
		LambdaIndex = lambdaIndex;
		IsPointer = isPointer;
		IsReference = isReference;
		Kind = kind;
		IsString = isString;
		TemplateArguments = templateArguments;
		ArrayBrackets = arrayBrackets;
		JavaName = javaName;
	}

	public string Name { get; }
	public string TypeName { get; }
	public int LambdaIndex { get; }
	public bool IsPointer { get; }
	public bool IsReference { get; }
	public DataTypeKind Kind { get; }
	public bool IsString { get; }
	public string TemplateArguments { get; }
	public string ArrayBrackets { get; }
	public string JavaName { get; }
}
