using System.Collections.Generic;

internal sealed partial class TypeRegistry
{
	/// <summary>
	/// Unknown types get a fresh empty list rather than null.
	/// </summary>
	public IReadOnlyList<string> GetIndexerReturnTypes(string typeName)
	{
		return indexers.TryGetValue(typeName, out List<string> indexerTypes) ? indexerTypes : new List<string>();
	}

	public bool IsMethodOfAnyType(string name) => types.Exists(type => type.HasMethodNamed(name));
}
