/// <summary>
/// Ordered operator precedence levels, from none and unary operators up to bitwise and logical.
/// </summary>
public enum _g3103
{
	None,
	UnaryOps,
	MultiplicativeOrHigher,
	VBIntegerDivisionOrHigher,
	VBModulusOrHigher,
	AdditiveOrHigher,
	BitShiftsOrHigher,
	RelationalOrHigher,
	EqualityOrHigher,
	BitwiseAndLogicalOrHigher
}
