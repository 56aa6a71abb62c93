/// <summary>
/// Static class declared with no members.
/// </summary>
internal static class _g414
{
}
