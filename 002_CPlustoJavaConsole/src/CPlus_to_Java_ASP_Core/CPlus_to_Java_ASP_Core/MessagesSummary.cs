internal static class MessagesSummary
{
	/// <summary>
	/// Follows the Try pattern: the result tells whether commentsList was filled.
	/// </summary>
	public static bool TryGetCommentsList(out string commentsList) => _g3662.Copyright_LorriVik_g3671(out commentsList);
}
