/// <summary>
/// Immutable description of a class member: name, whether it is a method, parameter count and
/// return type.
/// </summary>
internal sealed class ClassMemberInfo
{
	public string Name { get; }
	public bool IsMethod { get; }
	public int ParameterCount { get; }
	public string ReturnType { get; }

	public ClassMemberInfo(string name, bool isMethod, int parameterCount, string returnType)
	{
		Name = name;
		IsMethod = isMethod;
		ParameterCount = parameterCount;
		ReturnType = returnType;
	}
}
