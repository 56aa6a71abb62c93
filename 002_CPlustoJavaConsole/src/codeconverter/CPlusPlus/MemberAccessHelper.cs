/*
 * Resolves the member named after an expression against a known member list and normalises the
 * access to '.'. The member must match both by name and by whether a '(' follows, so "p->size()"
 * matches only a method named size; on success the line becomes "p.size()".
 */
using System.Collections.Generic;

internal static class MemberAccessHelper
{
	public static bool TryConvertMemberAccess(ref string line, IReadOnlyList<ClassMemberInfo> members, string expression, ref int start, ref int end, out ClassMemberInfo accessedMember)
	{
		accessedMember = null;
		if (!MemberUsageConverter.TryGetMemberCall(line, end, out int accessIndex, out string name, out _, out _))
		{
			return false;
		}
		int nameStart = line.IndexOf(name, accessIndex, System.StringComparison.Ordinal);
		bool isCall = _g2940._g3005(line, nameStart + name.Length) == '(';
		foreach (ClassMemberInfo member in members)
		{
			if (member.Name == name && member.IsMethod == isCall)
			{
				accessedMember = member;
				break;
			}
		}
		if (accessedMember == null)
		{
			return false;
		}
		line = line.Substring(0, accessIndex) + "." + line.Substring(nameStart);
		return true;
	}
}
