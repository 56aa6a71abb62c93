using System.Collections.Generic;

internal sealed partial class TypeRegistry
{
	/// <summary>
	/// Names are compared after "const " and "std::" are removed, so multiword names must use
	/// single spaces.
	/// </summary>
	private static readonly HashSet<string> primitiveTypeNames = new HashSet<string>
	{
		"bool", "char", "wchar_t", "char16_t", "char32_t", "signed char", "unsigned char", "short", "unsigned short", "int", "unsigned int", "unsigned",
		"long", "unsigned long", "long long", "unsigned long long", "float", "double", "long double", "size_t", "byte", "boolean",
	};

	private readonly Dictionary<string, string> functionReturnTypes = new Dictionary<string, string>();
	private readonly HashSet<string> globalFunctions = new HashSet<string>();

	public void AddType(string name, string qualifiedName, DataTypeKind kind, List<FunctionPointerMember> members)
	{
		AddType(name, qualifiedName, kind == DataTypeKind.FunctionPointerType ? TypeCategory.FunctionPointerType : TypeCategory.ClassType, (List<BaseClass>)null);
	}

	public DataTypeKind GetPrimativeType(string typeName)
	{
		TypeEntry type = FindType(typeName.Trim());
		// Only function pointer types are recognised; every other name, known or unknown, yields
		// None.
		return type != null && type.Category == TypeCategory.FunctionPointerType ? DataTypeKind.FunctionPointerType : DataTypeKind.None;
	}

	public DataTypeKind GetElementType(string typeName) => GetPrimativeType(typeName);

	/// <summary>
	/// Prefers the type named by the scope tracker and falls back to CurrentType when that name is
	/// empty.
	/// </summary>
	private TypeEntry ScopeType => ScopeTracker.Current._g2774.Length > 0 ? FindExactType(ScopeTracker.Current._g2774) : CurrentType;

	public bool IsPrimativeTypedInstance(string variableName)
	{
		// A leading "this." is dropped so the name resolves against members of the scope type
		// first, then against variables.
		string name = variableName.StartsWith("this.") ? variableName.Substring("this.".Length) : variableName;
		MemberVariable member = ScopeType?.FindMember(name);
		string typeName = member != null ? member.TypeName : GetVariableType(name);
		return primitiveTypeNames.Contains(typeName.Replace("const ", "").Replace("std::", "").Trim());
	}

	public bool IsKnownClass(string typeName)
	{
		TypeEntry type = FindType(typeName);
		return type != null && (type.Category == TypeCategory.ClassType || type.Category == TypeCategory.ClassicUserDefinedType);
	}

	public void ParseBracedInitializerList(string variableName, out string typeName, out string extraBrackets, out string initializerCount)
	{
		string name = variableName.StartsWith("this.") ? variableName.Substring("this.".Length) : variableName;
		MemberVariable member = ScopeType?.FindMember(name);
		typeName = member != null ? member.TypeName : GetVariableType(name);
		// When neither members nor variables know the name, the type is rebuilt from the second
		// lookup, with '*' appended when its flag is set.
		if (typeName.Length == 0 && _g4083._g3940._g922(name, out _g4007 variable))
		{
			typeName = variable.Copyright_LorriVik_g696.Copyright_LorriVik_g416 + variable.Copyright_LorriVik_g696._g3858 + (variable.Copyright_LorriVik_g696._g3998 ? "*" : "");
		}
		extraBrackets = "";
		initializerCount = member != null && member.ArraySize > 0 ? member.ArraySize.ToString() : "";
		int bracketIndex = typeName.IndexOf('[');
		if (bracketIndex > -1)
		{
			string brackets = typeName.Substring(bracketIndex);
			typeName = typeName.Substring(0, bracketIndex).TrimEnd();
			int closeIndex = brackets.IndexOf(']');
			// closeIndex > 1 means the first brackets are not empty, so "[]" leaves the count
			// empty.
			if (initializerCount.Length == 0 && closeIndex > 1)
			{
				initializerCount = brackets.Substring(1, closeIndex - 1).Trim();
			}
			// Example: "int[3][4]" with no member size gives count "3" and one "[]"; the counted
			// dimension is dropped and the remaining ones become extra "[]" pairs.
			extraBrackets = StringUtility.Repeat(StringUtility.CountChar(brackets, '[') - (initializerCount.Length > 0 ? 1 : 0), "[]");
		}
	}

	public bool IsStaticMemberOf(string memberName, string typeName)
	{
		MemberVariable member = FindType(typeName)?.FindMember(memberName);
		return member != null && member.IsStatic;
	}

	/// <summary>
	/// Searches every registered type, so a static member of the same name in any class matches.
	/// </summary>
	public bool IsStaticMemberName(string memberName)
	{
		foreach (TypeEntry type in types)
		{
			foreach (MemberVariable member in type.Members)
			{
				if (member.Name == memberName && member.IsStatic)
				{
					return true;
				}
			}
		}
		return false;
	}

	public ParameterEntry AddParameter(string name, string typeName, int lambdaIndex, bool isPointer, bool isReference, DataTypeKind kind, bool isString,
		string templateArguments, string arrayBrackets, bool isConst)
	{
		string javaName;
		// javaName is set only for names reserved in Java and is empty otherwise.
		if (!JavaKeywords.IsReservedWord(name, out javaName))
		{
			javaName = "";
		}
		// Overwrites any earlier variable of the same name, storing the full type text with
		// template and array parts.
		variables[name] = typeName + templateArguments + arrayBrackets;
		_g4083._g3940._g4085(name, typeName, lambdaIndex, isPointer, isReference, _g4083._g3940._g920(typeName), isString, templateArguments, arrayBrackets, isConst);
		return new ParameterEntry(name, typeName, lambdaIndex, isPointer, isReference, kind, isString, templateArguments, arrayBrackets, javaName);
	}

	public string GetFunctionReturnType(string methodName, string className, out bool isGlobal)
	{
		// The class-qualified key is tried first, e.g. "Foo.run"; a bare name is tried only for
		// functions registered as global.
		string key = className.Length > 0 ? Normalize(className) + "." + methodName : methodName;
		if (functionReturnTypes.TryGetValue(key, out string returnType))
		{
			isGlobal = false;
			return returnType;
		}
		isGlobal = globalFunctions.Contains(methodName);
		return isGlobal && functionReturnTypes.TryGetValue(methodName, out returnType) ? returnType : "";
	}

	public IReadOnlyList<string> GetNestedNamespaceNames(string package)
	{
		// Only direct children are returned: for package "a", "a.b" yields "b" but "a.b.c" is
		// skipped.
		string prefix = Normalize(package) + ".";
		List<string> nestedNames = new List<string>();
		foreach (string namespaceName in namespaceNames)
		{
			if (namespaceName.StartsWith(prefix) && namespaceName.IndexOf('.', prefix.Length) < 0)
			{
				nestedNames.Add(namespaceName.Substring(prefix.Length));
			}
		}
		return nestedNames;
	}
}
