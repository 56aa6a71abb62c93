internal static class _g439
{
	private static string renamingTag;
	private static bool useSuffix;

	public static void _g445()
	{
		renamingTag = Options.KeywordRenaming.KeywordRenamingTag;
		useSuffix = Options.KeywordRenaming.UseSuffixForKeywordRenaming;
	}

	public static void _g447(ref string line, bool isMethodHeader, string scopeName, string excludedName)
	{
		if (renamingTag == null)
		{
			_g445();
		}
		foreach (string keyword in _g449._g480)
		{
			if (keyword == excludedName || keyword == scopeName || _g2940._g2989(line, "@" + keyword, 0, true) == -1)
			{
				continue;
			}
			// With tag "_Keyword", a keyword k becomes k_Keyword when useSuffix is set and
			// _Keywordk otherwise. Keywords equal to scopeName or excludedName are skipped.
			string renamed = useSuffix ? keyword + renamingTag : renamingTag + keyword;
			line = _g2940._g2985(line, "@" + renamed, renamed, true, true);
			line = _g2940._g2985(line, "@" + keyword, renamed, true, true);
			_g2553.Copyright_LorriVik_g2576(Copyright_LorriVik_g426.KeywordSoChangeName);
		}
	}
}
