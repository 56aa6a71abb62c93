/*
 * Collects what the converter learns about one user-defined type: its constructors, its virtual
 * and pure-virtual methods, its base types, and its static and instance method overloads.
 * Overloads are kept per name as parameter-type lists and are matched through SignatureUtilities.
 * CanBeStaticClass combines these facts with the nested-type flag set by
 * MarkEnclosingTypeHasNestedType. MarkBaseTypes and BaseHasVirtualMethod walk the base chain
 * through the shared TypeCollection.
 */
using System.Collections.Generic;

internal abstract class CSharpConversionTypeBase : CSharpConversionNamespace
{
    /// <summary>
    /// Set only by MarkEnclosingTypeHasNestedType; it blocks CanBeStaticClass.
    /// </summary>
    private bool _hasNestedType;

    public TypeKind Kind { get; }
    public bool HasConstructor { get; private set; }
    public bool IsMarkedBase { get; private set; }
    public bool HasVirtualMethod { get; private set; }
    public bool HasPureVirtualMethod { get; private set; }
    public bool HasCopyConstructor { get; private set; }
    public List<BaseTypeReference> BaseTypes { get; private set; }

    /// <summary>
    /// The bool passed when building a MethodSignature records private access. Static entries and
    /// merged entries always pass false.
    /// </summary>
    private readonly Dictionary<string, List<MethodSignature>> _instanceMethods = new Dictionary<string, List<MethodSignature>>();
    private readonly Dictionary<string, List<MethodSignature>> _staticMethods = new Dictionary<string, List<MethodSignature>>();

    public List<DeclarationEntry> DeclarationEntries { get; private set; } = new List<DeclarationEntry>();

    protected CSharpConversionTypeBase(string name, string baseList, TypeScope scope, IReadOnlyList<string> templateParameters,
      TypeKind kind, List<BaseTypeReference> baseTypes) : base(name, baseList, scope, templateParameters)
    {
        BaseTypes = baseTypes;
        Kind = kind;
    }

    public void SetBaseTypes(List<BaseTypeReference> baseTypes)
    {
        BaseTypes = baseTypes;
    }

    public void SetHasVirtualMethod(bool isPureVirtual)
    {
        HasVirtualMethod = true;
        if (isPureVirtual)
            HasPureVirtualMethod = true;
    }

    /// <summary>
    /// True only with no nested type, at least one static method, no constructor and no instance
    /// methods, and with base types absent, empty, or all external.
    /// </summary>
    public bool CanBeStaticClass
    {
        get
        {
            if (!_hasNestedType && _staticMethods.Count > 0 && !HasConstructor && _instanceMethods.Count == 0)
            {
                if (BaseTypes == null || BaseTypes.Count == 0 || TypeCollection.Instance.AllAreExternal(BaseTypes))
                    return true;
            }
            return false;
        }
    }

    public bool HasStaticMethods => _staticMethods.Count > 0;

    public bool HasOnlyStaticMethods => _staticMethods.Count > 0 && !HasConstructor && _instanceMethods.Count == 0;

    /// <summary>
    /// Marks every base type that can be resolved, recursively up the chain. A type whose BaseTypes
    /// is null marks itself; an empty list marks nothing.
    /// </summary>
    public void MarkBaseTypes()
    {
        if (BaseTypes == null)
        {
            IsMarkedBase = true;
            return;
        }
        foreach (BaseTypeReference baseType in BaseTypes)
        {
            if (App.Exiting)
                return;

            CSharpConversionType type = TypeCollection.Instance.FindType(baseType.Name, baseType.TemplateParameterCount);
            if (type != null)
            {
                type.IsMarkedBase = true;
                type.MarkBaseTypes();
            }
        }
    }

    public bool IsEnum => Kind == TypeKind.EnumType;

    /// <summary>
    /// Searches base types depth-first and stops at the first one that declares, or inherits, a
    /// virtual method. Unresolved bases are skipped.
    /// </summary>
    public bool BaseHasVirtualMethod
    {
        get
        {
            if (BaseTypes != null)
            {
                foreach (BaseTypeReference baseType in BaseTypes)
                {
                    if (App.Exiting)
                        return false;

                    CSharpConversionType type = TypeCollection.Instance.LookupType(baseType.Name, baseType.TemplateParameterCount);
                    if (type != null)
                    {
                        if (type.HasVirtualMethod)
                            return true;
                        if (type.BaseHasVirtualMethod)
                            return true;
                    }
                }
            }
            return false;
        }
    }

    /// <summary>
    /// Static overloads are searched before instance ones. A static match always reports isPrivate
    /// false; an instance match reports the access that was recorded.
    /// </summary>
    public bool TryGetMethod(string name, string signature, out bool isStatic, out bool isPrivate)
    {
        isStatic = false;
        isPrivate = false;
        if (_staticMethods.Count > 0 && _staticMethods.ContainsKey(name))
        {
            SignatureUtilities.GetParameterTypes(signature, out List<string> parameterTypes);
            foreach (MethodSignature method in _staticMethods[name])
            {
                if (SignatureUtilities.ParameterListsMatch(parameterTypes, method.ParameterTypes))
                {
                    isStatic = true;
                    isPrivate = false;
                    return true;
                }
            }
        }
        if (_instanceMethods.Count > 0 && _instanceMethods.ContainsKey(name))
        {
            SignatureUtilities.GetParameterTypes(signature, out List<string> parameterTypes);
            foreach (MethodSignature method in _instanceMethods[name])
            {
                if (SignatureUtilities.ParameterListsMatch(parameterTypes, method.ParameterTypes))
                {
                    isStatic = false;
                    isPrivate = method.IsPrivate;
                    return true;
                }
            }
        }
        return false;
    }

    public void AddDeclarationEntry(string name, string text, int index)
    {
        DeclarationEntries.Add(new DeclarationEntry(name, text, index));
    }

    public void AddStaticMethod(string signature)
    {
        string name = SignatureUtilities.GetMethodName(signature);
        SignatureUtilities.GetParameterTypes(signature, out List<string> parameterTypes);
        if (!_staticMethods.ContainsKey(name))
            _staticMethods.Add(name, new List<MethodSignature>());
        _staticMethods[name].Add(new MethodSignature(parameterTypes, false));
    }

    /// <summary>
    /// A method named like the type is treated as a constructor and is not stored in the tables. It
    /// counts as a copy constructor when its single parameter type is the type name, or CS_CONST
    /// followed by a space and the type name.
    /// </summary>
    public void AddMethod(string name, string signature, string access)
    {
        SignatureUtilities.GetParameterTypes(signature, out List<string> parameterTypes);
        if (name == Name)
        {
            HasConstructor = true;
            if (parameterTypes.Count == 1 && (parameterTypes[0] == Name || parameterTypes[0] == Globals.CS_CONST + " " + Name))
            {
                HasCopyConstructor = true;
            }
        }
        else
        {
            if (!_instanceMethods.ContainsKey(name))
                _instanceMethods.Add(name, new List<MethodSignature>());
            _instanceMethods[name].Add(new MethodSignature(parameterTypes, access == "private"));
        }
    }

    /// <summary>
    /// Copies overloads from another type into this one, as non-private entries. A static name that
    /// is already an instance method here gains only the overloads whose parameters match no
    /// existing instance overload. Other static names are appended as they are. Instance names
    /// follow the same rule against this type's existing instance overloads.
    /// </summary>
    public void MergeMethodsFrom(CSharpConversionType other)
    {
        if (other._instanceMethods.Count == 0 && other._staticMethods.Count == 0)
            return;

        foreach (string name in other._staticMethods.Keys)
        {
            if (_instanceMethods.ContainsKey(name))
            {
                foreach (MethodSignature otherMethod in other._staticMethods[name])
                {
                    bool found = false;
                    foreach (MethodSignature method in _instanceMethods[name])
                    {
                        if (SignatureUtilities.ParameterListsMatch(otherMethod.ParameterTypes, method.ParameterTypes))
                        {
                            found = true;
                            break;
                        }
                    }
                    if (!found)
                    {
                        if (!_staticMethods.ContainsKey(name))
                            _staticMethods.Add(name, new List<MethodSignature>());
                        _staticMethods[name].Add(new MethodSignature(otherMethod.ParameterTypes, false));
                    }
                }
                continue;
            }
            if (!_staticMethods.ContainsKey(name))
                _staticMethods.Add(name, new List<MethodSignature>());
            foreach (MethodSignature otherMethod in other._staticMethods[name])
            {
                _staticMethods[name].Add(new MethodSignature(otherMethod.ParameterTypes, false));
            }
        }

        foreach (string name in other._instanceMethods.Keys)
        {
            if (_instanceMethods.ContainsKey(name))
            {
                foreach (MethodSignature otherMethod in other._instanceMethods[name])
                {
                    bool found = false;
                    foreach (MethodSignature method in _instanceMethods[name])
                    {
                        if (SignatureUtilities.ParameterListsMatch(otherMethod.ParameterTypes, method.ParameterTypes))
                        {
                            found = true;
                            break;
                        }
                    }
                    if (!found)
                    {
                        if (!_instanceMethods.ContainsKey(name))
                            _instanceMethods.Add(name, new List<MethodSignature>());
                        _instanceMethods[name].Add(new MethodSignature(otherMethod.ParameterTypes, false));
                    }
                }
                continue;
            }
            if (!_instanceMethods.ContainsKey(name))
                _instanceMethods.Add(name, new List<MethodSignature>());
            foreach (MethodSignature otherMethod in other._instanceMethods[name])
            {
                _instanceMethods[name].Add(new MethodSignature(otherMethod.ParameterTypes, false));
            }
        }
    }

    /// <summary>
    /// Flags the enclosing type so it cannot become a static class. For an enum, the flag goes on
    /// the current type when nesting depth is above 0. For a classic user-defined type, it goes on
    /// the parent type, and only when depth is above 1.
    /// </summary>
    public static void MarkEnclosingTypeHasNestedType(TypeKind kind)
    {
        if (kind == TypeKind.EnumType)
        {
            if (ParseState.Instance.NestingDepth > 0)
            {
                string typeName = ParseState.Instance.CurrentTypeName;
                CSharpConversionType type = TypeCollection.Instance.LookupType(typeName);
                if (type != null)
                    type._hasNestedType = true;
            }
        }
        else if (kind == TypeKind.ClassicUserDefinedType && ParseState.Instance.NestingDepth > 1)
        {
            string typeName = ParseState.Instance.ParentTypeName;
            CSharpConversionType type = TypeCollection.Instance.LookupType(typeName);
            if (type != null)
                type._hasNestedType = true;
        }
    }
}
