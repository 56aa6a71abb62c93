/// <summary>
/// Require forwards the needed helper class kind to one delegate call.
/// </summary>
internal static class HelperClassRegistry
{
	public static void Require(HelperClassKind kind) => _g3817._g3825(kind);
}
