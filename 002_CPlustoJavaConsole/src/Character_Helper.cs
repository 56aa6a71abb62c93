/*
 * Lowercase-named wrappers that forward text searches and comparisons to _g2940 with their
 * arguments unchanged.
 */
namespace JavaCPlusConsole
{
	internal static class Character_Helper
	{
		internal static int index_of(string text, string find, int start, bool caseSensitive) => _g2940._g2989(text, find, start, caseSensitive);
		internal static bool same(string text, int position, string find, bool skipWhitespace, bool caseSensitive) => _g2940._g2968(text, position, find, skipWhitespace, caseSensitive);
	}
}
