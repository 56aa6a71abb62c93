/// <summary>
/// Kinds of element access the converter distinguishes; None, the default value, means no element
/// access.
/// </summary>
internal enum ElementAccessKind
{
	None,
	ArrayObjectType,
	GenericTypeWithIndexer,
	NonGenericTypeWithIndexer
}
