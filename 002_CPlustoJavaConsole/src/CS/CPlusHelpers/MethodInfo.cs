/// <summary>
/// Records a method's name, parameter count and modifiers. Project.FindMethod treats a count of -1
/// as matching any count.
/// </summary>
internal sealed class MethodInfo {

	public string Name { get; }
	public int ParameterCount { get; }
	public MethodModifiers Modifiers { get; }

	public MethodInfo(string name, int parameterCount, MethodModifiers modifiers) {
		Name = name;
		ParameterCount = parameterCount;
		Modifiers = modifiers;
	}
}
