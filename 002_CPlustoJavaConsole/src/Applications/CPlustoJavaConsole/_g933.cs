/// <summary>
/// Scan states. UninitializedCondition shares HeaderState's value, 0.
/// </summary>
public enum _g933
{
	HeaderState,
	UninitializedCondition = HeaderState,
	WaitingForClosingBrace
}
