/// <summary>
/// Values for JavaTypeContext.Current; TempType makes TypeConversion strip pointer and reference
/// marks.
/// </summary>
internal enum TypeContextKind
{
	None,
	TempType
}
