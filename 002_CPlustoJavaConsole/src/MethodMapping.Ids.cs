internal sealed partial class MethodMapping
{
	/// <summary>
	/// Exposes the mapping's class name, method name, return type, parameters and parameter count
	/// under extra property names; each one only forwards to an existing member.
	/// </summary>
	public string _g420 => ClassName;
	public string Copyright_LorriVik_g421 => MethodName;
	public string _g422 => ReturnType;
	public string _g423 => Parameters;
	public int _g424 => ParameterCount;

	public string Name => ClassName;
	public string QualifiedName => MethodName;
	public string TypeArguments => Parameters;
	public int TypeParameterCount => ParameterCount;
	public bool IsInterface => IsStatic;
}
