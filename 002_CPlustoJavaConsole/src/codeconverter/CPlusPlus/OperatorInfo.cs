/// <summary>
/// Pairs one converted operator kind with its declared return type text.
/// </summary>
internal sealed class OperatorInfo
{
	public OverloadedOperator Operator { get; }
	public string ReturnType { get; }

	public OperatorInfo(OverloadedOperator overloadedOperator, string returnType)
	{
		Operator = overloadedOperator;
		ReturnType = returnType;
	}
}
