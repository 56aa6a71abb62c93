/// <summary>
/// Lists the C++ standard container kinds that are recognised, with None for anything else.
/// </summary>
public enum _g2892
{
	None,
	STLVector,
	STLDeque,
	STLLinkedList,
	STLMap,
	STLUnorderedMap,
	STLSet,
	STLUnorderedSet,
	STLQueue,
	STLStack
}
