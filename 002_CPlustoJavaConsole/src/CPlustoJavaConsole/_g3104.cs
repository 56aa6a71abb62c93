/// <summary>
/// Kinds of block a control statement opens; NoBlock is an alias equal to None.
/// </summary>
public enum _g3104
{
	None,
	IfBlock,
	ElseIfBlock,
	ForBlock,
	WhileBlock,
	DoWhileBlock,
	SwitchBlock,
	OtherBlock,
	NoBlock = None
}
