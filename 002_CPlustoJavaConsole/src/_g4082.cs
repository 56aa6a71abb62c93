/// <summary>
/// Kinds of name clash recorded on a converted member.
/// </summary>
public enum _g4082
{
	None,
	MemberNamedSameAsNestedType,
	MethodSameNameAsChangedMethodName
}
