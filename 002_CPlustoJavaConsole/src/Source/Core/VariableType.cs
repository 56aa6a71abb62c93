/*
 * Describes one declared variable's C++ type and rewrites pointer syntax in a line toward Java.
 * The '*' and '&' marks in Suffix drive HasIndirection and HasDereference, and HasMembers asks the
 * shared type registry. The conversion methods edit the line through ref: "(*name)" becomes name,
 * "->" after the name becomes ".", and a unary '*' or '&' before a declarator name is dropped.
 */
using System.Collections.Generic;

internal sealed class VariableType
{
	public string TypeName { get; }
	public string OriginalTypeName { get; }
	public string Prefix { get; }
	public string Suffix { get; }
	public bool IsConst { get; }
	public bool IsVolatile { get; }
	public bool IsArray { get; }
	public CodeElementType ElementType { get; }

	public VariableType(string typeName, bool isConst, bool isVolatile, CodeElementType elementType, bool isArray, string prefix, string suffix)
	{
		TypeName = typeName;
		OriginalTypeName = typeName;
		IsConst = isConst;
		IsVolatile = isVolatile;
		ElementType = elementType;
		IsArray = isArray;
		Prefix = prefix;
		Suffix = suffix;
	}

	public bool HasIndirection => Suffix.IndexOf('*') > -1;

	public bool HasDereference => Suffix.IndexOf('&') > -1;

	public bool HasMembers
	{
		get
		{
			TypeEntry type = TypeRegistry.Instance.FindType(TypeName);
			// False when the registry lacks the type, the type is primitive, or it lists no
			// members.
			return type != null && !type.IsPrimitive && type.Members.Count > 0;
		}
	}

	public bool ConvertUsages(ref string line, VariableDeclaration declaration, Scope scope, bool inMethodBody, string className)
	{
		if (!HasIndirection)
		{
			return false;
		}
		string dereferenced = "(*" + declaration.Name + ")";
		// Only the exact spaceless "(*name)" form matches, and Replace changes every occurrence.
		if (line.IndexOf(dereferenced) == -1)
		{
			return false;
		}
		line = line.Replace(dereferenced, declaration.Name);
		return true;
	}

	public void ConvertAccess(ref string line, string name, int pos, int end)
	{
		if (end + 2 <= line.Length && line.Substring(end, 2) == "->")
		{
			line = StringUtil.ReplaceAt(line, end, 2, ".");
		}
	}

	public static void ConvertDeclarator(VariableType type, ref string line, bool memberAccess, List<string> extraLines, ref int extraLinesPos, ref int start, ref int end, bool pointerAccessOnly)
	{
		// start is the name's index; the mark must sit immediately before it.
		if (start == 0 || (line[start - 1] != '*' && line[start - 1] != '&'))
		{
			return;
		}
		if (pointerAccessOnly && !type.HasIndirection)
		{
			return;
		}
		int before = start - 2;
		while (before >= 0 && line[before] == ' ')
		{
			before--;
		}
		// A preceding identifier, ')' or ']' means a binary operator, and a repeated mark is also
		// left alone. For example, "a *b" is kept, while "= *p" becomes "= p".
		if (before >= 0 && (char.IsLetterOrDigit(line[before]) || line[before] == '_' || line[before] == ')' || line[before] == ']' || line[before] == line[start - 1]))
		{
			return;
		}
		line = line.Remove(start - 1, 1);
		// The name moved left by one character, so start and end move with it.
		start--;
		end--;
	}
}
