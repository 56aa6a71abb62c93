internal sealed partial class Scope
{
	/// <summary>
	/// Both names are recomputed on every read; neither property caches its value.
	/// </summary>
	public string NamespaceName => GetNamespaceName();
	public string ClassName => GetTypeName();
}
