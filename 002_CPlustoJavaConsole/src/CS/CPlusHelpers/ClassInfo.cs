/*
 * Records a class's name, base class name, methods and fields.
 */
using System.Collections.Generic;

internal sealed class ClassInfo {

	public string Name { get; }
	public string BaseClassName { get; }
	public List<MethodInfo> Methods { get; } = new List<MethodInfo>();
	public List<FieldInfo> Fields { get; } = new List<FieldInfo>();

	public ClassInfo(string name, string baseClassName) {
		Name = name;
		BaseClassName = baseClassName;
	}

	public bool HasAssignmentOperator => Methods.Exists(method => method.Name == "operator=");

	/// <summary>
	/// Any method named like the class with exactly one parameter counts here; the parameter's type
	/// is not checked.
	/// </summary>
	public bool HasCopyConstructor => Methods.Exists(method => method.Name == Name && method.ParameterCount == 1);
}
