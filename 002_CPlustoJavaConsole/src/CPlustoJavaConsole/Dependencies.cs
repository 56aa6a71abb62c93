/// <summary>
/// Reports whether a variable's registered type text contains a pointer '*' or an array '['.
/// </summary>
internal static class Dependencies
{
	public static bool ContainsDependency(string variableName)
	{
		string typeName = TypeRegistry.Instance.GetVariableType(variableName);
		return (typeName.IndexOf('*') > -1 || typeName.IndexOf('[') > -1);
	}
}
