/// <summary>
/// Kinds a source line can be classified as, ranging from plain Other to class, method and
/// declaration forms.
/// </summary>
public enum _g584
{
	Other,
	ClassHeader,
	StructureHeader,
	UnionHeader,
	EnumHeader,
	NamespaceStatement,
	NamespaceAlias,
	AccessRedeclaration,
	FieldDeclaration,
	FunctionPointer,
	MethodHeader,
	MethodHeaderDeclaration,
	AbstractMethodHeader,
	APIDeclaration,
	DeclspecProperty
}
