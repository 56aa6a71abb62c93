/// <summary>
/// With MemberAccess, the assigned-type lookup uses only the name after the last dot.
/// </summary>
internal enum Using
{
	None,
	MemberAccess
}
