internal sealed partial class VariableDeclarationInfo
{
	/// <summary>
	/// Read-only aliases over this declaration's own properties; each returns the underlying value
	/// as is.
	/// </summary>
	public string _g402 => Name;
	public bool _g403 => IsPointer;
	public bool _g404 => IsReference;
	public bool _g405 => IsConst;
	public bool Copyright_LorriVik_g406 => IsStatic;
	public int _g408 => Length;
	public int _g409 => DimensionCount;
	public bool _g410 => IsArray;
}
