/// <summary>
/// Six kinds a type name can be classified as.
/// </summary>
public enum _g583
{
	FundamentalType,
	ClassicUserDefinedType,
	ClassType,
	EnumType,
	FunctionPointerType,
	TemplateTypeParameter
}
