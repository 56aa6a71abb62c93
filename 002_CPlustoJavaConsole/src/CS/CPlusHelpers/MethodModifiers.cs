/// <summary>
/// Holds whether a method is static.
/// </summary>
internal sealed class MethodModifiers {

	public bool IsStatic { get; }

	public MethodModifiers(bool isStatic) {
		IsStatic = isStatic;
	}
}
