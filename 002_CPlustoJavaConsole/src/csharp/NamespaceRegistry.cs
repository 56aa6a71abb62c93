/// <summary>
/// Add forwards a namespace path unchanged to TypeRegistry.Instance.AddNamespace.
/// </summary>
internal static class NamespaceRegistry
{
    public static void Add(string namespacePath) => TypeRegistry.Instance.AddNamespace(namespacePath);
}
