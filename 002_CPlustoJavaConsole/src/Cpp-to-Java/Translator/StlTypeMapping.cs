/// <summary>
/// Returns the Java class name for a container kind, or "" when unmapped.
/// </summary>
internal static class StlTypeMapping
{
	public static string GetReplacement(_g2892 kind) => _g2893._g2909(kind);
}
