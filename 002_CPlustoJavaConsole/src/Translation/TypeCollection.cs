/*
 * Singleton registry of conversion types keyed by simple name, where one name can hold several
 * types that differ by template parameter count, plus a set of namespace names. Count-aware
 * lookups strip any "<...>" suffix and, failing that, retry with the part after the last dot.
 * AllAreExternal reports whether none of the given base types resolves to a registered type.
 */
using System.Collections.Generic;

internal sealed class TypeCollection
{
    /// <summary>
    /// Each key holds every type registered under that name, in the order they were added.
    /// </summary>
    private readonly Dictionary<string, List<CSharpConversionType>> _types = new Dictionary<string, List<CSharpConversionType>>();
    private readonly HashSet<string> _namespaceNames = new HashSet<string>();

    public static TypeCollection Instance { get; } = new TypeCollection();

    public void AddType(CSharpConversionType type)
    {
        if (!_types.ContainsKey(type.Name))
            _types.Add(type.Name, new List<CSharpConversionType>());
        _types[type.Name].Add(type);
    }

    public void AddNamespace(string name)
    {
        _namespaceNames.Add(name);
    }

    public bool IsTypeName(string name) => _types.ContainsKey(name);

    public bool IsNamespaceName(string name) => _namespaceNames.Contains(name);

    public CSharpConversionType LookupType(string name)
    {
        // Returns the first type added under the name, whatever its template parameter count.
        return _types.TryGetValue(name, out List<CSharpConversionType> types) && types.Count > 0 ? types[0] : null;
    }

    public CSharpConversionType LookupType(string name, int templateParameterCount)
    {
        string typeName = name;
        // Strips template arguments first, so "List<int>" looks up "List" and then picks the entry
        // with the requested count.
        int angleIndex = typeName.IndexOf('<');
        if (angleIndex > -1)
            typeName = typeName.Substring(0, angleIndex).TrimEnd();
        if (!_types.TryGetValue(typeName, out List<CSharpConversionType> types))
            return null;
        foreach (CSharpConversionType type in types)
        {
            if (type.TemplateParameterCount == templateParameterCount)
                return type;
        }
        return null;
    }

    public CSharpConversionType FindType(string name, int templateParameterCount)
    {
        CSharpConversionType type = LookupType(name, templateParameterCount);
        if (type != null)
            return type;
        // Falls back to the text after the last dot, so "ns.Box" finds a type registered as "Box".
        int qualifierIndex = name.LastIndexOf('.');
        return qualifierIndex > -1 ? LookupType(name.Substring(qualifierIndex + 1), templateParameterCount) : null;
    }

    public bool AllAreExternal(List<BaseTypeReference> baseTypes)
    {
        // An empty list returns true.
        foreach (BaseTypeReference baseType in baseTypes)
        {
            if (FindType(baseType.Name, baseType.TemplateParameterCount) != null)
                return false;
        }
        return true;
    }
}
