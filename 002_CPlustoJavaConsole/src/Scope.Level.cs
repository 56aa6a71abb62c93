internal sealed partial class Scope
{
	/// <summary>
	/// Sum of both depths: one namespace plus two nested types gives 3.
	/// </summary>
	public int CurrentLevel => NamespaceDepth + TypeDepth;
}
