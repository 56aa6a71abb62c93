/// <summary>
/// Resolves a template parameter through a qualifier such as "Owner&lt;A, B&gt;". It looks up the
/// text before '&lt;' in the type registry and finds the parameter's position in the owner's
/// parameter list. It then splits the argument at that position and puts that argument's qualifiers
/// and marks in front of the caller's prefix and suffix. Any failure returns false and leaves the
/// ref values untouched.
/// </summary>
internal static class TemplateResolver
{
	public static bool TryResolveType(string context, string originalTypeName, string qualifier, ref string typeName, ref string prefix, ref string suffix, bool resolveNested)
	{
		int open = qualifier.IndexOf('<');
		if (open == -1)
		{
			return false;
		}
		TypeEntry owner = TypeRegistry.Instance.FindType(qualifier.Substring(0, open).Trim());
		if (owner == null || owner.TypeParameters == null)
		{
			return false;
		}
		int parameterIndex = -1;
		// There is no break, so a parameter name listed twice resolves to its last position.
		for (int i = 0; i < owner.TypeParameters.Count; i++)
		{
			if (owner.TypeParameters[i] == originalTypeName)
			{
				parameterIndex = i;
			}
		}
		System.Collections.Generic.List<string> arguments = Template_Utility.Split_Template_Arguments(qualifier);
		if (parameterIndex == -1 || parameterIndex >= arguments.Count)
		{
			return false;
		}
		string argumentPrefix;
		string argumentSuffix;
		TypeSplitter.Split(arguments[parameterIndex], out typeName, out argumentPrefix, out argumentSuffix);
		prefix = argumentPrefix + prefix;
		suffix = argumentSuffix + suffix;
		return true;
	}
}
