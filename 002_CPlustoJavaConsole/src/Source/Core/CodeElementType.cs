/// <summary>
/// Element kinds; None is 0 and so is the default for an unset field.
/// </summary>
public enum CodeElementType
{
	None,
	FunctionPointerType
}
