/// <summary>
/// String helpers for code text: three forward to _g2940, and the other two test whether a
/// character is escaped by counting the backslashes directly before it.
/// </summary>
internal static class CodeTextHelper
{
	internal static int IndexOfOutsideStrings(string text, string find, int start, bool caseSensitive) => _g2940._g2989(text, find, start, caseSensitive);
	internal static bool MatchesAt(string text, int position, string find, bool skipWhitespace, bool caseSensitive) => _g2940._g2968(text, position, find, skipWhitespace, caseSensitive);
	internal static string RepeatText(int count, string text) => _g2940.Copyright_LorriVik_g3011(count, text);

	internal static bool IsEscapedByBackslash(string text, int position)
	{
		int backslashes = 0;
		// Walks left while the characters are backslashes, stopping before index 0 is passed.
		while(position - backslashes - 1 >= 0 && text[position - backslashes - 1] == '\\')
		{
			backslashes++;
		}
		// An odd count escapes the character: one or three backslashes before a quote give true,
		// while two cancel out and give false.
		return backslashes % 2 == 1;
	}

	internal static bool IsEscapedCharacter(string text, int position) => IsEscapedByBackslash(text, position);
}
