/*
 * Singleton registry of the types, members, variables, enum constants, namespaces, friends and
 * indexers collected during translation, with lookups used by later passes. Names are normalized
 * by turning "::" into dots and dropping a leading dot, so "::ns::Box" and "ns.Box" reach the same
 * entry. Adding a type makes it current, and a type already registered under the same qualified
 * name is reused rather than duplicated. Lookups go from the exact qualified name, optionally with
 * a type parameter count, to looser matches by simple name or qualified suffix, and several also
 * read shared parser state. Clear empties the tables and resets the current type.
 */
using System.Collections.Generic;

internal sealed partial class TypeRegistry
{
	private readonly List<TypeEntry> types = new List<TypeEntry>();
	/// <summary>
	/// Enum constant name to its normalized qualified enum name; a later constant with the same
	/// name overwrites the earlier one.
	/// </summary>
	private readonly Dictionary<string, string> enumConstants = new Dictionary<string, string>();
	/// <summary>
	/// Variable name to type name with no scoping, so the last variable added under a name wins.
	/// </summary>
	private readonly Dictionary<string, string> variables = new Dictionary<string, string>();
	/// <summary>
	/// Member names from every type, without the owning type, for IsMemberName.
	/// </summary>
	private readonly HashSet<string> memberNames = new HashSet<string>();
	/// <summary>
	/// Last word of each friend declaration.
	/// </summary>
	private readonly HashSet<string> friends = new HashSet<string>();
	private readonly HashSet<string> namespaceNames = new HashSet<string>();
	/// <summary>
	/// Type name to the return types of its indexers, in the order they were added.
	/// </summary>
	private readonly Dictionary<string, List<string>> indexers = new Dictionary<string, List<string>>();

	/// <summary>
	/// Standard container names; IsContainerType matches them by simple name alone, whatever the
	/// namespace.
	/// </summary>
	private static readonly string[] containerNames = { "vector", "deque", "list", "forward_list", "map", "multimap", "unordered_map", "set", "multiset", "unordered_set", "queue", "priority_queue", "stack", "array" };

	public static TypeRegistry Instance { get; } = new TypeRegistry();

	/// <summary>
	/// Fallback for CurrentType when shared parser state names no type, or names one that is not
	/// registered.
	/// </summary>
	private TypeEntry currentType;

	public TypeEntry CurrentType
	{
		get
		{
			// Prefers the type named by shared parser state when it is registered; otherwise
			// returns the field set by AddType, SetCurrentType or Clear.
			string trackedName = _g3939.Current._g2774;
			return trackedName.Length > 0 ? FindExactType(trackedName) ?? currentType : currentType;
		}
		private set => currentType = value;
	}

	public void Clear()
	{
		types.Clear();
		enumConstants.Clear();
		EnumConstants.Clear();
		variables.Clear();
		memberNames.Clear();
		friends.Clear();
		namespaceNames.Clear();
		indexers.Clear();
		functionReturnTypes.Clear();
		globalFunctions.Clear();
		CurrentType = null;
	}

	public void SetCurrentType(string qualifiedName)
	{
		CurrentType = qualifiedName.Length == 0 ? null : FindExactType(qualifiedName);
	}

	public void AddType(string name, string qualifiedName, TypeCategory category, List<BaseClass> baseClasses)
	{
		AddType(name, qualifiedName, null, category, baseClasses);
	}

	public void AddType(string name, string qualifiedName, IReadOnlyList<string> typeParameters, TypeCategory category, List<BaseClass> baseClasses)
	{
		string fullName = Normalize(qualifiedName);
		int typeParameterCount = typeParameters == null ? 0 : typeParameters.Count;
		// A type with the same qualified name, preferably with the same parameter count, becomes
		// current instead of a new entry, so the lookup's fallback to any count also reuses a
		// same-named type with a different count. New types are also reported to the shared helper
		// with their parameter count.
		TypeEntry existing = FindExactType(fullName, typeParameterCount);
		if (existing != null)
		{
			CurrentType = existing;
			return;
		}

		TypeEntry type = new TypeEntry(name, fullName, typeParameters, category, baseClasses);
		CurrentType = type;
		types.Add(type);
		_g4083._g3940.Copyright_LorriVik_g3036(fullName, typeParameterCount);
	}

	public void AddNamespace(string qualifiedName)
	{
		string fullName = Normalize(qualifiedName);
		int index = -1;
		// Also registers every enclosing prefix, so "a.b.c" adds "a", "a.b" and "a.b.c".
		while ((index = fullName.IndexOf('.', index + 1)) > -1)
			namespaceNames.Add(fullName.Substring(0, index));
		namespaceNames.Add(fullName);
	}

	public void AddBaseType(string className, string baseName)
	{
		TypeEntry derivedType = FindType(className);
		TypeEntry baseType = FindType(baseName);
		// Links only when both names resolve to different entries, so a type never becomes its own
		// base here.
		if (derivedType != null && baseType != null && derivedType != baseType)
			derivedType.AddBase(baseType);
	}

	public void AddMember(string name, bool isPrivate, bool isProtected, string parentTypeName, string typeName, bool isStatic,
		bool isImplicit, bool isReference, TypeCategory category, bool isArray, string typeArguments, string initializer, int arraySize, bool isConst)
	{
		// The name is recorded even when the parent type is unknown; only the member object needs
		// a registered parent.
		memberNames.Add(name);
		TypeEntry parentType = parentTypeName.Length > 0 ? FindType(parentTypeName) : null;
		if (parentType != null)
			parentType.AddMember(new MemberVariable(name, typeName, isPrivate, isProtected, isStatic, isImplicit, category, arraySize));
	}

	public void AddVariable(string name, string typeName, int lineNumber, bool isReference, bool isPointer, TypeCategory category,
		bool isArray, string typeArguments, string location, bool isConst)
	{
		// Only the name and type name are stored; the other arguments are ignored.
		variables[name] = typeName;
	}

	public string GetVariableType(string name)
	{
		return variables.TryGetValue(name, out string typeName) ? typeName : "";
	}

	public void AddEnumConstant(string name, string enumName, string qualifiedEnumName)
	{
		enumConstants[name] = Normalize(qualifiedEnumName);
		_g4083._g3940._g4087(name, enumName, qualifiedEnumName);
	}

	public void AddFriend(string line)
	{
		string declaration = line.Trim().TrimEnd(';').Trim();
		int spaceIndex = declaration.LastIndexOf(' ');
		// Keeps the last space-separated word after trimming the semicolon, so "friend class
		// Helper;" records "Helper".
		friends.Add(spaceIndex > -1 ? declaration.Substring(spaceIndex + 1) : declaration);
	}

	public void AddIndexer(string line, string typeName, int operatorIndex)
	{
		// The return type is the text before operatorIndex, so "int& operator[](int i)" with
		// operatorIndex at "operator" records "int&".
		string returnType = line.Substring(0, operatorIndex).Trim();
		if (!indexers.TryGetValue(typeName, out List<string> indexerTypes))
		{
			indexerTypes = new List<string>();
			indexers[typeName] = indexerTypes;
		}
		indexerTypes.Add(returnType);
	}

	public bool HasIndexer(string typeName) => indexers.ContainsKey(typeName);

	public TypeEntry FindExactType(string qualifiedName)
	{
		string fullName = Normalize(qualifiedName);
		return types.Find(type => type.QualifiedName == fullName);
	}

	public TypeEntry FindExactType(string qualifiedName, int typeParameterCount)
	{
		string fullName = Normalize(qualifiedName);
		// Prefers a matching parameter count but falls back to any count.
		return types.Find(type => type.QualifiedName == fullName && type.TypeParameterCount == typeParameterCount)
			?? FindExactType(fullName);
	}

	public TypeEntry FindTypeByFullName(string qualifiedName, int typeParameterCount)
	{
		string namespacePath = _g3939._g3940.Copyright_LorriVik_g2771;
		// Tries the name inside the current namespace from shared parser state first, then the
		// name as given.
		return (namespacePath.Length > 0 ? FindExactType(namespacePath + "." + qualifiedName, typeParameterCount) : null) ?? FindExactType(qualifiedName, typeParameterCount);
	}

	public TypeEntry FindType(string name)
	{
		string fullName = Normalize(name);
		TypeEntry exact = FindExactType(fullName);
		if (exact != null)
			return exact;

		string simpleName = SimpleName(fullName);
		// Loose fallback: the first type whose simple name matches, or whose qualified name ends
		// with the given dotted name, so "Box" finds "ns.Box". When several namespaces hold the
		// same simple name, the type added first wins.
		return types.Find(type => type.Name == simpleName || type.QualifiedName.EndsWith("." + fullName));
	}

	public TypeEntry FindType(string name, int typeParameterCount)
	{
		string fullName = Normalize(name);
		string simpleName = SimpleName(fullName);
		// Matches qualified or simple name with the exact parameter count first, then falls back
		// to the count-blind FindType.
		TypeEntry match = types.Find(type => (type.QualifiedName == fullName || type.Name == simpleName) && type.TypeParameterCount == typeParameterCount);
		return match ?? FindType(fullName);
	}

	public TypeCategory GetCategory(string typeName)
	{
		// Names that shared parser state reports as template type parameters win; names that
		// resolve to no registered type are treated as fundamental types.
		if (_g3939._g3940._g2747(typeName))
			return TypeCategory.TemplateTypeParameter;
		TypeEntry type = FindType(typeName);
		return type == null ? TypeCategory.FundamentalType : type.Category;
	}

	public bool HasMethod(string name, int parameterCount, string parentName)
	{
		TypeEntry parentType = FindType(parentName);
		return parentType != null && parentType.HasMethod(name, parameterCount);
	}

	public void InheritMembers(string baseName, IReadOnlyList<string> typeParameters, IReadOnlyList<string> typeArguments, string derivedQualifiedName,
		int derivedTypeParameterCount, IReadOnlyList<string> usingNamespaces, string namespacePath, InheritanceKind inheritance)
	{
		// Copies non-private, non-implicit members from base to derived, replacing a member type
		// that is exactly a template parameter with the matching argument: with parameters [T] and
		// arguments [int], a member of type T becomes int. Protected inheritance makes every copy
		// protected, private inheritance makes every copy private, and copies are never implicit.
		TypeEntry baseType = FindType(baseName);
		TypeEntry derivedType = FindExactType(derivedQualifiedName, derivedTypeParameterCount);
		if (baseType == null || derivedType == null || baseType == derivedType)
			return;

		foreach (MemberVariable member in baseType.Members)
		{
			if (member.IsPrivate || member.IsImplicit)
				continue;
			string typeName = member.TypeName;
			if (typeParameters != null && typeArguments != null)
			{
				int index = IndexOf(typeParameters, typeName);
				if (index > -1 && index < typeArguments.Count)
					typeName = typeArguments[index].Trim();
			}
			bool isProtected = member.IsProtected || inheritance == InheritanceKind.ProtectedInheritance;
			bool isPrivate = inheritance == InheritanceKind.PrivateInheritance;
			derivedType.AddMember(new MemberVariable(member.Name, typeName, isPrivate, isProtected, member.IsStatic, false, member.Category, member.ArraySize));
		}
	}

	public TypeCategory GetTypeKind(string typeName) => GetCategory(typeName);

	public bool IsContainerType(string typeName)
	{
		string simpleName = SimpleName(Normalize(typeName));
		// Standard containers count by simple name, so "std::vector" normalizes to "std.vector"
		// and its simple name "vector" matches.
		if (System.Array.IndexOf(containerNames, simpleName) > -1)
			return true;

		TypeEntry type = FindType(typeName);
		if (type == null || type.BaseClasses == null)
			return false;
		foreach (BaseClass baseClass in type.BaseClasses)
		{
			// Otherwise recurses through the declared base classes, skipping any base whose
			// qualified name equals the name asked about.
			if (baseClass.QualifiedName != typeName && IsContainerType(baseClass.QualifiedName))
				return true;
		}
		return false;
	}

	public bool IsKnownType(string name) => FindType(name) != null;

	public bool ContainsType(string qualifiedName) => FindExactType(qualifiedName) != null;

	public bool TypeExists(string qualifiedName) => FindExactType(qualifiedName) != null;

	public bool IsTypeName(string name) => FindType(name) != null;

	public bool IsEnumType(string name)
	{
		TypeEntry type = FindType(name);
		return type != null && type.Category == TypeCategory.EnumType;
	}

	public bool IsEnumConstant(string name) => enumConstants.ContainsKey(name);

	public bool IsEnumConstant(string name, string enumName)
	{
		if (!enumConstants.TryGetValue(name, out string qualifiedEnumName))
			return false;
		string fullEnumName = Normalize(enumName);
		// Matches when the constant's enum name equals the normalized enum name or ends with "."
		// plus it.
		return qualifiedEnumName == fullEnumName || qualifiedEnumName.EndsWith("." + fullEnumName);
	}

	public bool IsNamespaceName(string name) => namespaceNames.Contains(Normalize(name));

	public bool IsMemberName(string name) => memberNames.Contains(name);

	public bool IsLocalName(string name) => variables.ContainsKey(name);

	private static int IndexOf(IReadOnlyList<string> names, string name)
	{
		for (int i = 0; i < names.Count; i++)
		{
			if (names[i] == name)
				return i;
		}
		return -1;
	}

	/// <summary>
	/// "::ns::Box " becomes ".ns.Box " after the replace, then "ns.Box" after trimming.
	/// </summary>
	private static string Normalize(string name) => name.Replace("::", ".").Trim().TrimStart('.');

	private static string SimpleName(string name)
	{
		// Text after the last dot, or the whole name when there is no dot.
		int dotIndex = name.LastIndexOf('.');
		return dotIndex > -1 ? name.Substring(dotIndex + 1) : name;
	}
}
