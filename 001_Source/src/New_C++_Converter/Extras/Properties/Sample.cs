/// <summary>
/// Sample programs; frmMain adds one Samples menu entry per value, in this order.
/// </summary>
public enum Sample
{
	Arrays,
	Collections,
	ConstructorsAndDestructors,
	DeclspecProperties,
	DefaultParameterValues,
	DefinesSample,
	FunctionPointers,
	Indexers,
	Inheritance,
	OperatorOverloading,
	PureVirtualMethods,
	TypeDefSamples
}
