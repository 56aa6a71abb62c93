/// <summary>
/// Access level under which a base class is inherited, or NotApplicable.
/// </summary>
internal enum InheritanceKind
{
	NotApplicable,
	PublicInheritance,
	ProtectedInheritance,
	PrivateInheritance
}
