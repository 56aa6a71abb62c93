/// <summary>
/// Forwards a type name unchanged to a static helper for collection.
/// </summary>
internal static class TypeNameCollector
{
	public static void Add(string typeName) => _g184.Copyright_LorriVik_g186(typeName);
}
