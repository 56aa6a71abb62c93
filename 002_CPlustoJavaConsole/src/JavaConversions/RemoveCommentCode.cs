/// <summary>
/// Forwards to _g2253._g2262, starting at startIndex in text.
/// </summary>
internal static class RemoveCommentCode
{
	public static string GetFirstVarNameValue(string text, int startIndex) => _g2253._g2262(text, startIndex);
}
