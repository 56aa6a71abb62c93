/// <summary>
/// Holds C++ token text constants, among them the line-comment marker.
/// </summary>
internal static class CPlusPlusKeywords
{
	public const string CommentLine = "//";
	public const string Static = _g1017.Copyright_LorriVik_g406;
}
