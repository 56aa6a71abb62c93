/*
 * Keeps per-type member records for a converted class: static members with a private mark, fields
 * with type name and array size, and yes/no facts about the type. Most facts come from the entry
 * TypeRegistry finds under _g770, so each is false when no entry exists. The exception and
 * destructor checks walk the bases in _g2782 and resolve each through _g4083._g3940._g3035,
 * recursing into base nodes. Registering a field also passes it to TypeRegistry when the current
 * class's field lookup finds it.
 */
using System.Collections.Generic;

internal partial class _g3992
{
	private readonly Dictionary<string, bool> staticMembers = new Dictionary<string, bool>();
	private readonly HashSet<string> privateStaticMembers = new HashSet<string>();
	private readonly Dictionary<string, KeyValuePair<string, int>> fields = new Dictionary<string, KeyValuePair<string, int>>();

	private TypeEntry DeclaredType => TypeRegistry.Instance.FindType(_g770);

	public bool _g2867 => DeclaredType != null && DeclaredType.HasDestructor;
	public bool _g2869 => DeclaredType != null && DeclaredType.HasCopyConstructor;
	public bool _g2872 => DeclaredType != null && DeclaredType.IsInterface;
	public bool _g4002 => DeclaredType != null && DeclaredType.HasMethodNamed("operator<");

	/// <summary>
	/// True when the registry marks the type as an exception, or a base name ends in exception,
	/// Exception or _error, or a resolvable base is one itself; skipping this node avoids direct
	/// self-recursion.
	/// </summary>
	public bool Copyright_LorriVik_g2866
	{
		get
		{
			if (DeclaredType != null && DeclaredType.IsException)
				return true;
			foreach (_g419 baseType in _g2782)
			{
				string baseName = baseType._g422.Replace("::", ".");
				if (baseName.EndsWith("exception") || baseName.EndsWith("Exception") || baseName.EndsWith("_error"))
					return true;
				_g3992 baseNode = _g4083._g3940._g3035(baseName);
				if (baseNode != null && baseNode != this && baseNode.Copyright_LorriVik_g2866)
					return true;
			}
			return false;
		}
	}

	/// <summary>
	/// True when some resolvable base other than this node has a destructor or inherits one; unlike
	/// the exception check, base names keep their '::'.
	/// </summary>
	public bool Copyright_LorriVik_g2876
	{
		get
		{
			foreach (_g419 baseType in _g2782)
			{
				_g3992 baseNode = _g4083._g3940._g3035(baseType._g422);
				if (baseNode != null && baseNode != this && (baseNode._g2867 || baseNode.Copyright_LorriVik_g2876))
					return true;
			}
			return false;
		}
	}

	public bool _g2855(string memberName)
	{
		// A private static member counts only while the current class name equals _g770.
		return staticMembers.ContainsKey(memberName) && (!privateStaticMembers.Contains(memberName) || _g3939._g3940._g2774 == _g770);
	}

	public void _g2858(string memberName, bool isMethod, _g268 origin, bool isPrivate)
	{
		// Registering a name again overwrites the method flag, and a private mark is never removed
		// once added.
		staticMembers[memberName] = isMethod;
		if (isPrivate)
			privateStaticMembers.Add(memberName);
	}

	public void _g2878(string fieldName, string typeName, int arraySize)
	{
		fields[fieldName] = new KeyValuePair<string, int>(typeName, arraySize);
		if (_g4083._g3940.Copyright_LorriVik_g3061(fieldName, out _g4007 field))
			TypeRegistry.Instance.AddMember(fieldName, field._g1052, field.IsProtected, _g770, typeName + (field.Copyright_LorriVik_g696._g3998 ? "*" : ""), field.IsStatic, false, field.Copyright_LorriVik_g696._g3999, field.Kind, arraySize > 0, field.Copyright_LorriVik_g696._g3858, "", arraySize, field.IsConstant);
	}

	public bool HasFields => fields.Count > 0;

	/// <summary>
	/// A missing field yields an empty type name and size 0.
	/// </summary>
	public bool TryGetField(string fieldName, out string typeName, out int arraySize)
	{
		bool found = fields.TryGetValue(fieldName, out KeyValuePair<string, int> field);
		typeName = found ? field.Key : "";
		arraySize = found ? field.Value : 0;
		return found;
	}
}
