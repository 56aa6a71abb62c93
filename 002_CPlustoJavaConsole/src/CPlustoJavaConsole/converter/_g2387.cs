/// <summary>
/// Falls back to the renaming tag "_Keyword" whenever IsValidRenamingTag rejects the configured
/// keyword tag.
/// </summary>
internal static class _g2387
{
	public static void _g2392()
	{
		bool isMatchingTag;
		if (!Options.KeywordRenaming.IsValidRenamingTag(Options.KeywordRenaming.KeywordRenamingTag, Options.Common.ConflictRenamingTag, out isMatchingTag))
		{
			Options.KeywordRenaming.KeywordRenamingTag = "_Keyword";
		}
	}
}
