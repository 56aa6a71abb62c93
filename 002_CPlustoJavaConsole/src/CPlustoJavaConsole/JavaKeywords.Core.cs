/*
 * Exposes the ReservedWords collection for enumeration and membership checks.
 */
using System.Collections.Generic;

internal static partial class JavaKeywords
{
	public static IEnumerable<string> All => ReservedWords;

	public static bool Contains(string word) => ReservedWords.Contains(word);
}
