/// <summary>
/// Rewrites a "-&gt;" that sits right after a pointer-typed name (at end) into "." and reports
/// whether the line changed.
/// </summary>
internal static class PointerAccess
{
	public static bool TryConvert(VariableType type, ref string line, string name, int pos, int end)
	{
		if (!type.HasIndirection || end + 2 > line.Length || line.Substring(end, 2) != "->")
		{
			return false;
		}
		line = StringUtil.ReplaceAt(line, end, 2, ".");
		return true;
	}
}
