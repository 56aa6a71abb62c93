/// <summary>
/// Immutable conditions for matching a call: its name, whether member access, template arguments
/// and qualified names are allowed, an argument count range, a variable type, and constructor and
/// static call flags.
/// </summary>
internal sealed class CallMatchCriteria
{
	public CallMatchCriteria(string name, bool allowMemberAccess, bool allowTemplateArguments, bool allowQualifiedName, int minimumArguments, int maximumArguments, bool isConstructorCall, string variableType, bool isStaticCall)
	{
		Name = name;
		AllowMemberAccess = allowMemberAccess;
		AllowTemplateArguments = allowTemplateArguments;
		AllowQualifiedName = allowQualifiedName;
		MinimumArguments = minimumArguments;
		MaximumArguments = maximumArguments;
		IsConstructorCall = isConstructorCall;
		VariableType = variableType;
		IsStaticCall = isStaticCall;
	}

	public string Name { get; }
	public bool AllowMemberAccess { get; }
	public bool AllowTemplateArguments { get; }
	public bool AllowQualifiedName { get; }
	public int MinimumArguments { get; }
	public int MaximumArguments { get; }
	public bool IsConstructorCall { get; }
	public string VariableType { get; }
	public bool IsStaticCall { get; }

	/// <summary>
	/// Both bounds are inclusive: minimum 1 and maximum 2 accept 1 and 2 but reject 0 and 3.
	/// </summary>
	public bool AcceptsArgumentCount(int count) => count >= MinimumArguments && count <= MaximumArguments;
}
