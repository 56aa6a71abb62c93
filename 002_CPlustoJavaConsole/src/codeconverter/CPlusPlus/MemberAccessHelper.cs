using System.Collections.Generic;

internal static class MemberAccessHelper
{
	public static bool TryConvertMemberAccess(ref string line, IReadOnlyList<ClassMemberInfo> members, string expression, ref int start, ref int end, out ClassMemberInfo accessedMember)
	{
		accessedMember = null;
		int accessIndex = end;
		while (accessIndex < line.Length && char.IsWhiteSpace(line[accessIndex]))
		{
			accessIndex++;
		}
		int nameStart;
		if (accessIndex < line.Length && line[accessIndex] == '.')
		{
			nameStart = accessIndex + 1;
		}
		else if (accessIndex + 1 < line.Length && line[accessIndex] == '-' && line[accessIndex + 1] == '>')
		{
			nameStart = accessIndex + 2;
		}
		else
		{
			return false;
		}
		while (nameStart < line.Length && char.IsWhiteSpace(line[nameStart]))
		{
			nameStart++;
		}
		int nameEnd = nameStart;
		while (nameEnd < line.Length && (char.IsLetterOrDigit(line[nameEnd]) || line[nameEnd] == '_'))
		{
			nameEnd++;
		}
		string name = line.Substring(nameStart, nameEnd - nameStart);
		bool isCall = _g2940._g3005(line, nameEnd) == '(';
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
