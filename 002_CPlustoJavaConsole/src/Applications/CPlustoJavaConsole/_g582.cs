/// <summary>
/// ClassStructAndNamespaceNames equals TypesAndStaticMembers (0), so the later members are 1, 2 and
/// 3.
/// </summary>
public enum _g582
{
	TypesAndStaticMembers,
	ClassStructAndNamespaceNames = TypesAndStaticMembers,
	BaseClasses,
	Members,
	BaseClassMembers
}
