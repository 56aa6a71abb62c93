internal sealed partial class TypeEntry
{
	/// <summary>
	/// Returns null for an unknown name; only one method is kept per name.
	/// </summary>
	public MethodEntry FindMethod(string name) => methods.TryGetValue(name, out MethodEntry method) ? method : null;
}
