/*
 * Passes a line, its language, the keyword set and the multi-line directives to
 * CodeRanges.FindRanges and returns the four range lists it finds: keywords, types, include or
 * module names, and preprocessor terms.
 */
using System.Collections.Generic;

internal static class CodeTokenizer
{
	public static void FindHighlightRanges(HashSet<string> keywords, string line, CodeLanguage language, IReadOnlyList<string> multiLineDirectives, out List<TextRange> keywordRanges, out List<TextRange> typeRanges, out List<TextRange> includeOrModuleRanges, out List<TextRange> preprocessorRanges) => CodeRanges.FindRanges(keywords, line, language, multiLineDirectives, out keywordRanges, out typeRanges, out includeOrModuleRanges, out preprocessorRanges);
}
