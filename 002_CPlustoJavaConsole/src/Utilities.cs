internal static class Utilities
{
	internal static int CountOccurrences(string text, string find) => _g2940._g3002(text, find);
	internal static int IndexOf(string text, char find, int start) => _g2940._g2989(text, find, start);
	internal static int IndexOf(string text, string find, int start, bool caseSensitive) => _g2940._g2989(text, find, start, caseSensitive);
	internal static int IndexOfWord(string text, string word, int start, bool caseSensitive) => _g2940.Copyright_LorriVik_g2991(text, word, start, caseSensitive);
	internal static bool IsInsideLiteral(string text, int position) => _g2940._g2997(text, position);
	internal static bool IsInsideString(string text, int position) => _g2940.Copyright_LorriVik_g2996(text, position);
	internal static string[] SplitOutsideOfBrackets(string text, char separator, bool trimParts) => _g2940.Copyright_LorriVik_g2986(text, separator, trimParts);
	internal static bool StartsWithAt(string text, int position, string find, bool skipWhitespace, bool caseSensitive) => _g2940._g2968(text, position, find, skipWhitespace, caseSensitive);
	internal static bool StartsWithAt(string text, int position, char find, bool skipWhitespace) => _g2940._g2968(text, position, find, skipWhitespace);

	internal static string PrepareCommentText(string text)
	{
		return string.Join(" ", _g2940._g2965(text.Trim()));
	}

	internal static string GetNextLexicalToken(string text, int start)
	{
		int index = start;
		while(index < text.Length && char.IsWhiteSpace(text[index]))
		{
			index++;
		}
		int end = index;
		while(end < text.Length && (char.IsLetterOrDigit(text[end]) || text[end] == '_'))
		{
			end++;
		}
		if(end == index && end < text.Length)
		{
			end++;
		}
		return text.Substring(index, end - index);
	}

	internal static string GetPrevLexicalToken(string text, int end)
	{
		int index = end < 0 || end >= text.Length ? text.Length - 1 : end;
		while(index >= 0 && char.IsWhiteSpace(text[index]))
		{
			index--;
		}
		int start = index;
		while(start >= 0 && (char.IsLetterOrDigit(text[start]) || text[start] == '_'))
		{
			start--;
		}
		if(start == index && start >= 0)
		{
			start--;
		}
		return text.Substring(start + 1, index - start);
	}
}
