/*
 * Symbol tables for conversion: a list of locals, per-class field and method lists keyed by
 * qualified name, and types keyed by dotted name plus a backtick template count. FindType tries
 * the exact key, then the key under the current namespace, then under the current class, and then
 * any key ending in "." plus the name. ClassAndBases builds on it to walk a class and its bases
 * breadth first, and field, method, override and base-set queries search in that order. _g905
 * clears every table along with the shared TypeRegistry and ClassContext instances.
 * NextMethodHeader hands out the current class's method headers one per call.
 */
using System.Collections.Generic;

internal abstract class _g897
{
	/// <summary>
	/// This set mixes C++, Java and C# spellings so that a name is seen as fundamental in any of
	/// them.
	/// </summary>
	private static readonly HashSet<string> fundamentalTypes = new HashSet<string> { "void", "bool", "boolean", "char", "wchar_t", "char16_t", "char32_t", "byte", "sbyte", "short", "ushort", "int", "uint", "long", "ulong", "float", "double", "signed", "unsigned", "size_t", "String" };

	protected List<_g4007> Copyright_LorriVik_g3021 { get; } = new List<_g4007>();
	protected Dictionary<string, List<_g4007>> _g3022 { get; } = new Dictionary<string, List<_g4007>>();
	protected Dictionary<string, List<_g3959>> _g3023 { get; } = new Dictionary<string, List<_g3959>>();
	protected Dictionary<string, List<_g3959>> _g3024 { get; } = new Dictionary<string, List<_g3959>>();
	protected Dictionary<string, List<_g4007>> _g2864 { get; } = new Dictionary<string, List<_g4007>>();
	protected Dictionary<string, _g3992> Types { get; } = new Dictionary<string, _g3992>();
	/// <summary>
	/// Holds the next method index to hand out for each class name; NextMethodHeader advances it.
	/// </summary>
	private readonly Dictionary<string, int> methodHeaderCursor = new Dictionary<string, int>();

	protected static string Normalize(string typeName)
	{
		return typeName.Replace("::", ".").Trim();
	}

	protected static string TypeKey(string typeName, int templateParameterCount)
	{
		string name = Normalize(typeName);
		// Normalize turns "::" into "." first, so ("std::vector", 1) gives "std.vector`1" and
		// ("int", 0) gives "int".
		return templateParameterCount > 0 ? name + "`" + templateParameterCount : name;
	}

	protected _g3992 FindType(string typeName, int templateParameterCount)
	{
		string name = Normalize(typeName);
		if (name.Length == 0)
			return null;
		if (Types.TryGetValue(TypeKey(name, templateParameterCount), out _g3992 type))
			return type;
		string currentNamespace = _g3939._g3940.Copyright_LorriVik_g2771;
		if (currentNamespace.Length > 0 && Types.TryGetValue(TypeKey(currentNamespace + "." + name, templateParameterCount), out type))
			return type;
		string currentClass = _g3939._g3940._g2774;
		if (currentClass.Length > 0 && Types.TryGetValue(TypeKey(currentClass + "." + name, templateParameterCount), out type))
			return type;
		// This is the last fallback: a suffix match on the key. If several keys match, the result
		// is whichever entry the enumeration reaches first.
		foreach (KeyValuePair<string, _g3992> entry in Types)
			if (entry.Key == TypeKey(name, templateParameterCount) || entry.Key.EndsWith("." + TypeKey(name, templateParameterCount)))
				return entry.Value;
		return null;
	}

	/// <summary>
	/// After the zero-parameter lookup fails, this matches on the stored name _g770 with any
	/// template count, so "Map" can find an entry keyed "Map`2".
	/// </summary>
	protected _g3992 FindType(string typeName)
	{
		_g3992 type = FindType(typeName, 0);
		if (type != null)
			return type;
		string name = Normalize(typeName);
		foreach (KeyValuePair<string, _g3992> entry in Types)
			if (entry.Value._g770 == name || entry.Value._g770.EndsWith("." + name))
				return entry.Value;
		return null;
	}

	protected _g3992 AddType(string typeName, int templateParameterCount, IReadOnlyList<_g419> baseTypes)
	{
		string key = TypeKey(typeName, templateParameterCount);
		if (!Types.TryGetValue(key, out _g3992 type))
		{
			type = new _g3992(Normalize(typeName), baseTypes ?? new List<_g419>());
			Types.Add(key, type);
		}
		else if (baseTypes != null && baseTypes.Count > 0 && type._g2782.Count == 0)
		{
			type._g2782 = baseTypes;
		}
		return type;
	}

	protected _g4007 FindLocal(string name)
	{
		// The search runs from the end, so the most recently added local with a given name hides
		// earlier ones.
		for (int index = Copyright_LorriVik_g3021.Count - 1; index >= 0; index--)
			if (Copyright_LorriVik_g3021[index].Name == name)
				return Copyright_LorriVik_g3021[index];
		return null;
	}

	protected _g4007 FindField(string qualifiedClassName, string name)
	{
		foreach (string className in ClassAndBases(qualifiedClassName))
			if (_g2864.TryGetValue(className, out List<_g4007> fields))
				foreach (_g4007 field in fields)
					if (field.Name == name)
						return field;
		return null;
	}

	protected _g3959 FindMethod(string qualifiedClassName, string name)
	{
		foreach (string className in ClassAndBases(qualifiedClassName))
			if (_g3023.TryGetValue(className, out List<_g3959> methods))
				foreach (_g3959 method in methods)
					if (method.Name == name && !method._g695._g404)
						return method;
		return null;
	}

	protected IEnumerable<string> ClassAndBases(string qualifiedClassName)
	{
		// The given name is yielded first even when no type is found for it. In that case nothing
		// else follows.
		yield return qualifiedClassName;
		_g3992 type = FindType(qualifiedClassName);
		if (type == null)
			yield break;
		// The visited set stops cycles and yields each base once when two paths share it. A base
		// that cannot be resolved is still yielded by its normalized name but is not expanded
		// further.
		HashSet<string> visited = new HashSet<string> { type._g770 };
		Queue<_g3992> pending = new Queue<_g3992>();
		pending.Enqueue(type);
		while (pending.Count > 0)
			foreach (_g419 baseType in pending.Dequeue()._g2782)
			{
				_g3992 baseNode = FindType(baseType._g422, baseType._g424) ?? FindType(baseType._g422);
				string baseName = baseNode != null ? baseNode._g770 : Normalize(baseType._g422);
				if (!visited.Add(baseName))
					continue;
				yield return baseName;
				if (baseNode != null)
					pending.Enqueue(baseNode);
			}
	}

	private int anonymousTypeCount;

	public void _g903(ref string typeName)
	{
		// The first call leaves the name unchanged, and later calls append 2, 3 and so on. The
		// count returns to zero only in _g905.
		anonymousTypeCount++;
		if (anonymousTypeCount > 1)
			typeName += anonymousTypeCount;
	}

	public void _g905()
	{
		anonymousTypeCount = 0;
		_g3022.Clear();
		_g3023.Clear();
		_g3024.Clear();
		_g2864.Clear();
		// _g257 clears the locals and the cursor, so the cursor is cleared twice here.
		_g257();
		Copyright_LorriVik_g906();
		Types.Clear();
		TypeRegistry.Instance.Clear();
		ClassContext.Instance.Clear();
	}

	public void _g257()
	{
		Copyright_LorriVik_g3021.Clear();
		methodHeaderCursor.Clear();
	}

	public void Copyright_LorriVik_g906()
	{
		methodHeaderCursor.Clear();
	}

	public void _g258()
	{
	}

	public HashSet<string> _g909
	{
		get
		{
			// This returns null when there is no current class or it is not a known type.
			// Otherwise it returns the current class's base names, without the class itself.
			if (_g3939._g3940._g2774.Length == 0 || FindType(_g3939._g3940._g2774) == null)
				return null;
			HashSet<string> baseTypes = new HashSet<string>(ClassAndBases(_g3939._g3940._g2774));
			baseTypes.Remove(_g3939._g3940._g2774);
			return baseTypes;
		}
	}

	public bool Copyright_LorriVik_g911(string name)
	{
		// A constant of that name in any _g3022 list is enough. Otherwise the field must be found
		// through the current class and its bases.
		if (_g3022.TryGetValue(name, out List<_g4007> fields))
			foreach (_g4007 field in fields)
				if (field.IsConstant)
					return true;
		_g4007 ownField = FindField(_g3939._g3940._g2774, name);
		return ownField != null && ownField.IsConstant;
	}

	public IReadOnlyList<_g840> _g914(string className)
	{
		List<_g840> members = new List<_g840>();
		string qualifiedClassName = _g3939._g3940._g2774.Length > 0 ? _g3939._g3940._g2774 : className;
		if (_g3023.TryGetValue(qualifiedClassName, out List<_g3959> methods))
			foreach (_g3959 method in methods)
				if (method.IsDeclspecProperty)
				{
					// The getter prefix is stripped if present, and otherwise the setter prefix,
					// so a getter and setter pair yields one property name.
					string propertyName = method.Name.StartsWith(_g585.GetterPrefix) ? method.Name.Substring(_g585.GetterPrefix.Length) : method.Name.Substring(_g585.SetterPrefix.Length);
					if (!members.Exists(member => member._g408 == propertyName))
						members.Add(new _g840(propertyName));
				}
		return members;
	}

	public bool _g917(string methodName, string qualifiedClassName, int templateParameterCount, out bool overridesBase, out bool excluded)
	{
		overridesBase = false;
		excluded = false;
		bool isOwnClass = true;
		foreach (string className in ClassAndBases(FindType(qualifiedClassName, templateParameterCount)?._g770 ?? qualifiedClassName))
		{
			// The first name yielded is the class itself, so only base classes are searched.
			if (isOwnClass)
			{
				isOwnClass = false;
				continue;
			}
			if (_g3023.TryGetValue(className, out List<_g3959> methods))
				foreach (_g3959 method in methods)
					if (method.Name == methodName && !method._g695._g404)
					{
						// The first base method with a matching name decides. It overrides when it
						// is virtual or the registry marks that name virtual for the base, and it
						// is excluded when private or flagged _g406.
						overridesBase = method.IsVirtual || TypeRegistry.Instance.FindType(className)?.IsVirtualMethod(methodName) == true;
						excluded = method._g1052 || method._g695.Copyright_LorriVik_g406;
						return true;
					}
		}
		return false;
	}

	public _g583 _g920(string typeName)
	{
		string name = Normalize(typeName);
		// Testing the first space-separated word makes forms like "unsigned int" fundamental, and
		// an empty name also counts as fundamental.
		if (name.Length == 0 || fundamentalTypes.Contains(name) || fundamentalTypes.Contains(name.Split(' ')[0]))
			return _g583.FundamentalType;
		IReadOnlyList<string> typeParameters = _g3939._g3940._g2755;
		if (typeParameters != null)
			foreach (string typeParameter in typeParameters)
				if (typeParameter == name)
					return _g583.TemplateTypeParameter;
		_g3992 type = FindType(name);
		// An enum is recognised by the first constant stored for the type having the EnumType
		// kind.
		if (type != null && _g2864.TryGetValue(type._g770, out List<_g4007> constants) && constants.Count > 0 && constants[0].Kind == _g583.EnumType)
			return _g583.EnumType;
		if (TypeRegistry.Instance.GetPrimativeType(name) == DataTypeKind.FunctionPointerType)
			return _g583.FunctionPointerType;
		return _g583.ClassicUserDefinedType;
	}

	public bool _g922(string text, out _g4007 variable)
	{
		string name = text.Trim();
		// A local hides a field of the same name in the current class or its bases.
		variable = FindLocal(name) ?? FindField(_g3939._g3940._g2774, name);
		return variable != null;
	}

	protected _g3959 NextMethodHeader()
	{
		// With no current class, headers come from "Globals", qualified by the current namespace
		// when there is one.
		string className = _g3939._g3940._g2774.Length > 0 ? _g3939._g3940._g2774 : _g3939._g3940.Copyright_LorriVik_g2771.Length > 0 ? _g3939._g3940.Copyright_LorriVik_g2771 + ".Globals" : "Globals";
		if (!_g3023.TryGetValue(className, out List<_g3959> methods))
			return null;
		methodHeaderCursor.TryGetValue(className, out int cursor);
		while (cursor < methods.Count && methods[cursor]._g695._g404)
			cursor++;
		// The cursor is stored one past the returned header. With methods [A flagged _g404, B] and
		// cursor 0, A is skipped, B is returned, and the cursor becomes 2.
		methodHeaderCursor[className] = cursor + 1;
		return cursor < methods.Count ? methods[cursor] : null;
	}
}
