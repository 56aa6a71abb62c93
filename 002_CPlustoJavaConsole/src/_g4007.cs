/*
 * A named field or variable that the converter renames and whose uses it rewrites line by line.
 * The three entry points share one pattern: rename the name first, then on later passes convert
 * uses of the possibly new name through a ConvertTypeHelper built from the type info, plus
 * operator-overload uses when the type has overloads. _g4013 handles members in their class,
 * _g4014 only statics reached through an outer class, and _g4015 plain variables; the last method
 * replaces a single occurrence that is not a call.
 */
using System.Collections.Generic;

internal sealed class _g4007 : _g689
{
	private readonly string name;
	private ConvertTypeHelper usageConverter;

	public bool IsField { get; }
	public bool IsStatic { get; }
	public bool IsConstant { get; }
	public int Depth { get; }
	public _g4017 Copyright_LorriVik_g696 { get; }

	public _g4007(string name, bool isField, string shortClassName, string qualifiedClassName, bool isPrivate, bool isProtected, string typeName, bool isStatic,
		bool isPointer, bool isReference, _g583 kind, int depth, bool isString, string typeArguments, string typeSuffix, bool isConstant, _g4082 conflict, string convertedName)
		: base(shortClassName, qualifiedClassName, isPrivate, isProtected, kind, conflict, convertedName)
	{
		this.name = name;
		IsField = isField;
		IsStatic = isStatic;
		IsConstant = isConstant;
		Depth = depth;
		Copyright_LorriVik_g696 = new _g4017(typeName, isPointer, isReference, kind, isString, typeArguments, typeSuffix);
	}

	public override string Name => name;

	public void _g4013(ref string line, string className, List<string> lines, ref int index, bool isDeclaration, bool firstPass)
	{
		// Renaming runs before conversion, so ConvertUsages searches for the converted name.
		RenameWord(ref line, false);
		RenameAfter(ref line, _g1017._g1063 + ".", false);
		RenameAfter(ref line, _g1017._g1063 + "->", false);
		if (className.Length > 0 && IsStatic)
			RenameAfter(ref line, className + ".", false);
		if (!firstPass)
		{
			// When a local of the same name shadows this entry, only accesses prefixed with
			// _g1017._g1063 and '.' are converted, and operator uses are left alone.
			bool shadowed = _g4083._g3940._g3055(Name);
			ConvertUsages(ref line, isDeclaration, shadowed);
			if (!shadowed)
				ConvertOperatorUsages(ref line, lines, ref index);
		}
	}

	public void _g4014(ref string line, string outerClassName, string className, List<string> lines, ref int index, bool isDeclaration, bool firstPass)
	{
		if (!IsStatic)
			return;
		RenameWord(ref line, false);
		RenameAfter(ref line, outerClassName.Substring(outerClassName.LastIndexOf('.') + 1) + ".", false);
	}

	public void _g4015(ref string line, List<string> lines, ref int index, bool isDeclaration, bool firstPass)
	{
		RenameWord(ref line, false);
		if (!firstPass)
		{
			ConvertUsages(ref line, isDeclaration, false);
			ConvertOperatorUsages(ref line, lines, ref index);
		}
	}

	private void ConvertUsages(ref string line, bool isDeclaration, bool qualifiedOnly)
	{
		string usedName = IsRenamed ? _g3972 : Name;
		// The helper is built on first use and reused for every later line this entry converts.
		if (usageConverter == null)
			usageConverter = new ConvertTypeHelper(Copyright_LorriVik_g696.Copyright_LorriVik_g416, Copyright_LorriVik_g696._g3998, Copyright_LorriVik_g696._g3999, Kind, Copyright_LorriVik_g696.IsLibraryType, Copyright_LorriVik_g696._g3858, Copyright_LorriVik_g696._g418);
		int operatorSearchIndex = 0;
		int position = -1;
		while ((position = _g2940.Copyright_LorriVik_g2991(line, usedName, position + 1, true)) > -1)
		{
			int start = position;
			// Member accesses are converted only for fields reached through _g1017._g1063 and '.',
			// and then the span starts at that prefix so it is rewritten together with the name.
			if (IsMemberAccess(line, position))
			{
				if (!IsField || !line.Substring(0, position).EndsWith(_g1017._g1063 + "."))
					continue;
				start = position - _g1017._g1063.Length - 1;
			}
			else if (qualifiedOnly)
				continue;
			int end = position + usedName.Length;
			ConvertTypeHelper.ConvertUsage(usageConverter, ref line, isDeclaration, null, ref operatorSearchIndex, ref start, ref end, false);
			// ConvertUsage may move end, so the next search starts past the rewritten text.
			position = end - 1;
		}
		// Function-pointer calls are converted only in the unshadowed case.
		if (!qualifiedOnly)
			usageConverter.ConvertFunctionPointerCalls(ref line, new VariableInfo(usedName, Copyright_LorriVik_g696.Copyright_LorriVik_g416, 0, 0), null, IsStatic, "");
	}

	private void ConvertOperatorUsages(ref string line, List<string> lines, ref int index)
	{
		TypeEntry type = TypeRegistry.Instance.FindType(Copyright_LorriVik_g696.Copyright_LorriVik_g416);
		List<_g883> overloads = type == null ? null : type.OperatorOverloads;
		// Nothing happens unless the registry has operator overloads for the variable's type.
		if (overloads == null || overloads.Count == 0)
			return;
		string name = IsRenamed ? _g3972 : Name;
		int start = -1;
		while ((start = _g2940.Copyright_LorriVik_g2991(line, name, start + 1, true)) > -1)
		{
			if (IsMemberAccess(line, start))
				continue;
			int end = start + name.Length;
			_g875.ConvertOperatorUsages(ref line, name, Copyright_LorriVik_g696.Copyright_LorriVik_g416, overloads, lines, Copyright_LorriVik_g696._g3998, out _, ref index, ref start, ref end);
		}
	}

	public bool Copyright_LorriVik_g4011(ref string line, ref int wordStart, string className, List<string> lines, ref int index, bool isDeclaration, bool firstPass)
	{
		// When _g2940._g2968 reports '(' after the name, the method returns false without touching
		// the line.
		if (_g2940._g2968(line, wordStart + Name.Length, '(', true))
			return false;
		int nameEnd = ReplaceNameAt(ref line, wordStart);
		// If ReplaceNameAt returns the start unchanged, step over the name so the caller's scan
		// still advances.
		wordStart = nameEnd == wordStart ? wordStart + Name.Length : nameEnd;
		return true;
	}
}
