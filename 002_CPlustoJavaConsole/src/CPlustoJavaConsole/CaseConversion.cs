internal enum CaseConversion
{
	None,
	LowerCamelCase,
	UpperCamelCase
}
