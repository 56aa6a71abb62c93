public enum _g582
{
	ClassStructAndNamespaceNames,
	TypesAndStaticMembers,
	BaseClasses,
	Members,
	BaseClassMembers
}
