/// <summary>
/// Rewrites a dotted name in place: each segment goes through TypeNames.CheckForReservedWords, then
/// the segments are joined with dots again.
/// </summary>
internal static class ImportNames
{
	public static void MakeSafeImportName(ref string qualifiedName)
	{
		string[] segments = qualifiedName.Split('.');
		for (int i = 0; i < segments.Length; i++)
		{
			segments[i] = TypeNames.CheckForReservedWords(segments[i]);
		}
		qualifiedName = string.Join(".", segments);
	}
}
