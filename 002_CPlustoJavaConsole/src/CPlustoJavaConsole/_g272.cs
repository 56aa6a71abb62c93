/// <summary>
/// An enum whose single member is None.
/// </summary>
internal enum _g272
{
	None
}
