/*
 * Lists the member variables of a registered type, then those of each listed base found in the
 * registry. It returns null when the type itself is not registered.
 */
using System.Collections.Generic;

internal static partial class UserTypeHelper
{
	public static IReadOnlyList<ClassMemberInfo> GetMembers(string typeName, string templateArguments, List<BaseListType> baseTypes)
	{
		TypeEntry type = TypeRegistry.Instance.FindType(typeName, TemplateArgumentsHelper.CountTemplateArguments(templateArguments));
		if (type == null)
		{
			return null;
		}
		List<ClassMemberInfo> members = new List<ClassMemberInfo>();
		AddMembers(members, type);
		if (baseTypes != null)
		{
			foreach (BaseListType baseType in baseTypes)
			{
				TypeEntry baseEntry = TypeRegistry.Instance.FindType(baseType.BaseIdentifier, baseType.TemplateArgumentCount);
				// A base resolving to the same entry as the type is skipped.
				if (baseEntry != null && baseEntry != type)
				{
					AddMembers(members, baseEntry);
				}
			}
		}
		return members;
	}

	private static void AddMembers(List<ClassMemberInfo> members, TypeEntry type)
	{
		foreach (MemberVariable member in type.Members)
		{
			// Names are kept once, so a base member with the same name as one already listed is
			// dropped.
			if (!members.Exists(existing => existing.Name == member.Name))
			{
				members.Add(new ClassMemberInfo(member.Name, false, 0, member.TypeName));
			}
		}
	}
}
