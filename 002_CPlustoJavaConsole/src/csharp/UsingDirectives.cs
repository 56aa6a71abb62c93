/*
 * Holds two static tables until Clear empties them: namespace names in insertion order without
 * duplicates, and a map from type name to namespace.
 */
using System.Collections.Generic;

internal static class UsingDirectives
{
    private static readonly List<string> namespaces = new List<string>();
    private static readonly Dictionary<string, string> typeNamespaces = new Dictionary<string, string>();

    public static void Clear()
    {
        namespaces.Clear();
        typeNamespaces.Clear();
    }

    public static void AddNamespace(string namespaceName)
    {
        if (!namespaces.Contains(namespaceName))
            namespaces.Add(namespaceName);
    }

    public static void AddType(string namespaceName, string typeName)
    {
        // An empty namespace is ignored; otherwise a repeated type name takes the latest
        // namespace.
        if (namespaceName.Length > 0)
            typeNamespaces[typeName] = namespaceName;
    }
}
