public enum _g933
{
	HeaderState,
	UninitializedCondition,
	WaitingForClosingBrace
}
