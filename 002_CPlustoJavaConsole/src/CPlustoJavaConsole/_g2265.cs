/// <summary>
/// Lists three casing choices: none, lower camel case and upper camel case.
/// </summary>
internal enum _g2265
{
	None,
	LowerCamelCase,
	UpperCamelCase
}
