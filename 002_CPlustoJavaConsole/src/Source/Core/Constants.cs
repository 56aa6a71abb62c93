internal static class Constants
{
	/// <summary>
	/// TempClass.ResetAllAliases adds the literal "Globals" rather than this constant, so keep the
	/// two in step.
	/// </summary>
	public const string GlobalClassName = "Globals";
	public const string Factory_OperatorCall_cs = "operator";
	public const string Factory_CreateCloneOf_NoReference = "const";
	public const string NonOperandToken = "(";
}
