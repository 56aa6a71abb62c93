/// <summary>
/// Immutable pair of an indexer's name and its return type text.
/// </summary>
internal sealed class IndexerInfo
{
	public string Name { get; }
	public string ReturnType { get; }

	public IndexerInfo(string name, string returnType)
	{
		Name = name;
		ReturnType = returnType;
	}
}
