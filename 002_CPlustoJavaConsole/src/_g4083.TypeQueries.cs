/*
 * Lookups used during conversion, mostly relative to the current class name _g3939._g3940._g2774.
 * When that name is empty, method and field queries fall back to a Globals class. Answers come
 * from FindMethod, FindField, FindLocal and the per-name tables _g3022 and _g3023. Several queries
 * return a bool plus an out value, so callers can test and fetch in one call.
 */
using System.Collections.Generic;

internal sealed partial class _g4083
{
	public _g3992 _g3034
	{
		get
		{
			// Null when no class is current; otherwise the result of AddType, so reading this
			// property may register the type.
			string className = _g3939._g3940._g2774;
			if (className.Length == 0)
				return null;
			return AddType(className, _g3939._g3940.Copyright_LorriVik_g2756, _g3939._g3940._g2784);
		}
	}

	public _g3992 _g3035(string typeName)
	{
		return FindType(typeName);
	}

	public _g3992 _g3035(string typeName, int templateParameterCount)
	{
		// A template lookup falls back to the non-template name only when the parameter count is
		// 0.
		return FindType(typeName, templateParameterCount) ?? (templateParameterCount == 0 ? FindType(typeName) : null);
	}

	public _g3992 Copyright_LorriVik_g3036(string typeName, int templateParameterCount)
	{
		return AddType(typeName, templateParameterCount, null);
	}

	public bool _g3037(string typeName)
	{
		return _g3037(typeName, out _);
	}

	public bool _g3037(string typeName, out _g3992 type)
	{
		type = FindType(typeName);
		return type != null;
	}

	public bool _g3037(string typeName, int templateParameterCount, out _g3992 type)
	{
		type = _g3035(typeName, templateParameterCount);
		return type != null;
	}

	public bool _g3048(string typeName)
	{
		return _g920(typeName) == _g583.EnumType;
	}

	public bool _g3055(string name)
	{
		return FindLocal(name) != null;
	}

	public bool _g3057(string convertedName)
	{
		// True when a method in the current class or its bases already uses convertedName as its
		// new name under a different original name.
		foreach (string className in ClassAndBases(_g3939._g3940._g2774))
			if (_g3023.TryGetValue(className, out List<_g3959> methods))
				foreach (_g3959 method in methods)
					if (method._g3972 == convertedName && method.Name != convertedName)
						return true;
		return false;
	}

	public bool _g3058(string methodName)
	{
		_g3959 method = FindMethod(_g3939._g3940._g2774.Length > 0 ? _g3939._g3940._g2774 : GlobalsClassName, methodName);
		return method != null && method.Conflict != _g4082.None;
	}

	public bool _g3059(string methodName, string convertedName)
	{
		_g3959 method = FindMethod(_g3939._g3940._g2774.Length > 0 ? _g3939._g3940._g2774 : GlobalsClassName, methodName);
		return method != null && method._g3972 == convertedName;
	}

	public bool Copyright_LorriVik_g3061(string name)
	{
		return Copyright_LorriVik_g3061(name, out _);
	}

	public bool Copyright_LorriVik_g3061(string name, out _g4007 field)
	{
		field = FindField(_g3939._g3940._g2774.Length > 0 ? _g3939._g3940._g2774 : GlobalsClassName, name);
		return field != null;
	}

	public bool _g3068(out string newName, out _g4082 conflict)
	{
		_g3959 method = NextMethodHeader();
		// Only a non-empty converted name that differs from the original counts as a rename.
		bool renamed = method != null && method._g3972.Length > 0 && method._g3972 != method.Name;
		newName = renamed ? method._g3972 : "";
		conflict = renamed ? method.Conflict : _g4082.None;
		return renamed;
	}

	public bool _g3069(string name, out string typeName, out _g4082 conflict)
	{
		typeName = "";
		conflict = _g4082.None;
		_g4007 field = FindField(_g3939._g3940._g2774.Length > 0 ? _g3939._g3940._g2774 : GlobalsClassName, name);
		if (field != null)
		{
			typeName = field.Copyright_LorriVik_g696.Copyright_LorriVik_g416;
			conflict = field.Conflict;
			return true;
		}
		// Without a registered field, the current type's own field table is tried, and reading
		// _g3034 for it may add that type.
		_g3992 currentType = _g3034;
		return currentType != null && currentType.TryGetField(name, out typeName, out _);
	}

	public bool _g3080(string word)
	{
		return _g3048(word) || _g920(word) == _g583.FundamentalType;
	}

	public void _g3087(string qualifiedName, out string namespaceName, out string className, out string memberName)
	{
		// After normalizing, 'a.b.C.m' gives namespace 'a.b', class 'C' and member 'm'; a single
		// part fills only the member and leaves the others empty.
		string[] parts = Normalize(qualifiedName).Split('.');
		memberName = parts[parts.Length - 1];
		className = parts.Length > 1 ? parts[parts.Length - 2] : "";
		namespaceName = parts.Length > 2 ? string.Join(".", parts, 0, parts.Length - 2) : "";
	}

	public bool Copyright_LorriVik_g3096(string value)
	{
		// With a qualifier, the constant's short class name or its _g3968 suffix must match; an
		// unqualified value also counts when it names an enum-kind local.
		_g3087(value.Trim(), out string namespaceName, out string enumName, out string constantName);
		if (_g3022.TryGetValue(constantName, out List<_g4007> constants))
			foreach (_g4007 constant in constants)
				if (constant.Kind == _g583.EnumType && (enumName.Length == 0 || constant.ShortClassName == enumName || constant._g3968.EndsWith("." + enumName)))
					return true;
		return enumName.Length == 0 && FindLocal(constantName)?.Kind == _g583.EnumType;
	}

	public _g4007 Copyright_LorriVik_g3101(string name)
	{
		return FindLocal(name);
	}

	public string ConvertedMethodName(string methodName, bool isStaticContext)
	{
		_g3959 method = FindMethod(_g3939._g3940._g2774.Length > 0 ? _g3939._g3940._g2774 : GlobalsClassName, methodName);
		// Empty means there is no rename to apply: the method was not found, its name is
		// unchanged, or the context is static and the flag on the method's _g695 is false.
		if (method == null || (isStaticContext && !method._g695.Copyright_LorriVik_g406) || method._g3972 == methodName)
			return "";
		return method._g3972;
	}

	/// <summary>
	/// A non-empty prefix value 'p' gives 'p.Globals'; an empty one gives 'Globals'.
	/// </summary>
	private static string GlobalsClassName => _g3939._g3940.Copyright_LorriVik_g2771.Length > 0 ? _g3939._g3940.Copyright_LorriVik_g2771 + ".Globals" : "Globals";
}
