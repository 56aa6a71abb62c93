internal static partial class StringExtensions
{
	private static int FindUnqualified(string text, string word, int startIndex, bool caseSensitive)
	{
		int index = Find(text, word, startIndex, true, caseSensitive, true);
		// Skips matches right after "::" so that only unqualified uses count, unless the word
		// itself starts with ':'; each retry searches from index + 1.
		while (index > 1 && text[index - 1] == ':' && text[index - 2] == ':' && word[0] != ':')
		{
			index = Find(text, word, index + 1, true, caseSensitive, true);
		}
		return index;
	}
}
