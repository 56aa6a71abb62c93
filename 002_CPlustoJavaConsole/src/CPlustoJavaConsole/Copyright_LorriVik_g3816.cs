/// <summary>
/// Identifies the helper classes converted output may require; _g3728 aliases GeneratedHelper.
/// </summary>
public enum Copyright_LorriVik_g3816
{
	FunctionalInterfaces,
	GeneratedHelper,
	VectorHelper,
	RandomNumbersHelper,
	RefObject,
	StringFunctionsHelper,
	ConsoleInput,
	PairTuple,
	_g3728 = GeneratedHelper
}
