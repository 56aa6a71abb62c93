/*
 * Examines one occurrence of a name at pos in a line of C++ code. TryGetQualifier walks back over
 * identifiers joined by "::", "->" or "." to collect the qualifier. TryGetMemberAccess uses that
 * qualifier and a TokenParser to read the member after a following accessor. The Is methods then
 * decide from the qualifier, the scope, localNames and the method-body flag whether the occurrence
 * counts as a reference.
 */
using System.Linq;
using System.Collections.Generic;

internal static class UsageAnalyzer
{
	public static bool TryGetQualifier(string line, string name, int pos, out string qualifier, out int start, out int end)
	{
		end = pos + name.Length;
		start = pos;
		qualifier = "";
		int index = pos;
		while (true)
		{
			// "::" and "->" are tested before '.', each over the characters just before index.
			string accessor = index >= 2 && (line.Substring(index - 2, 2) == "::" || line.Substring(index - 2, 2) == "->") ? line.Substring(index - 2, 2) : index >= 1 && line[index - 1] == '.' ? "." : "";
			if (accessor.Length == 0)
			{
				break;
			}
			int wordStart = index - accessor.Length;
			while (wordStart > 0 && (char.IsLetterOrDigit(line[wordStart - 1]) || line[wordStart - 1] == '_'))
			{
				wordStart--;
			}
			// With no identifier before the accessor the walk stops, so a leading "::" stays
			// outside the qualifier. For example, "a::b->c" with pos 6 gives qualifier "a::b->"
			// and start 0.
			if (wordStart == index - accessor.Length)
			{
				break;
			}
			index = wordStart;
		}
		start = index;
		qualifier = line.Substring(index, pos - index);
		// Always returns true; with no accessor before the name, qualifier is "" and start equals
		// pos.
		return true;
	}

	public static bool IsReference(string line, string name, int pos, Scope scope, bool isClassMember, string nameSpace, int level, List<string> parentClasses, string qualifier, string className, bool inMethodBody, CodeOrigin origin, bool allowMemberAccess)
	{
		if (qualifier.Length == 0)
		{
			// An unqualified name counts unless it is in Local scope outside a method body.
			return scope != Scope.Local || inMethodBody;
		}
		// Only trailing accessor characters are stripped, so "this->" matches as "this", but
		// "a::b->" is compared whole as "a::b".
		string owner = qualifier.TrimEnd(':', '.', '>', '-');
		return owner == "this" || owner == className || owner == nameSpace || parentClasses.Contains(owner);
	}

	public static bool TryGetMemberAccess(string line, string name, int pos, TokenParser parser, out string qualifier, out int start, out int end, out string member)
	{
		TryGetQualifier(line, name, pos, out qualifier, out start, out end);
		member = "";
		int accessorEnd = end;
		// "->" is checked before '.', right at end. For example, "obj->size" with pos 0 gives
		// member "size" and end 9.
		if (accessorEnd + 2 <= line.Length && line.Substring(accessorEnd, 2) == "->")
		{
			accessorEnd += 2;
		}
		else if (accessorEnd < line.Length && line[accessorEnd] == '.')
		{
			accessorEnd++;
		}
		else
		{
			return false;
		}
		member = parser.ReadMember(line, accessorEnd);
		if (member.Length == 0)
		{
			return false;
		}
		end = accessorEnd + member.Length;
		return true;
	}

	public static bool IsMemberReference(string line, string name, int pos, Scope scope, bool isClassMember, string nameSpace, int level, List<string> parentClasses, string qualifier, string className, TokenParser parser, bool inMethodBody, CodeOrigin origin, IReadOnlyList<string> localNames, bool allowStatic, bool allowCalls, bool allowTemplates, bool allowCasts)
	{
		// A bare name listed in localNames is not a member reference unless the scope is Local.
		if (localNames != null && localNames.Contains(name) && qualifier.Length == 0 && scope != Scope.Local)
		{
			return false;
		}
		return IsReference(line, name, pos, scope, isClassMember, nameSpace, level, parentClasses, qualifier, className, inMethodBody, origin, true);
	}

	public static bool IsLocalReference(string line, string name, int pos, bool inMethodBody, bool allowQualified)
	{
		if (!inMethodBody)
		{
			return false;
		}
		bool qualified = (pos >= 1 && line[pos - 1] == '.') || (pos >= 2 && (line.Substring(pos - 2, 2) == "->" || line.Substring(pos - 2, 2) == "::"));
		return allowQualified || !qualified;
	}
}
