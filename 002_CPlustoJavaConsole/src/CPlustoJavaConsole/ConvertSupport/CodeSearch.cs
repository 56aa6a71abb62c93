/*
 * Provides two text searches: the first line in a range that contains a text, and the type text
 * that ends just before a position in a line.
 */
using System.Collections.Generic;

internal static class CodeSearch
{
	public static bool FindLineInRange(List<string> lines, string text, int startIndex, int count, bool atLineStart, bool wholeWord, out int foundIndex)
	{
		// The range is clipped to the list, so a negative start or an overlong count stays in
		// bounds. Each line is trimmed before matching, and foundIndex is -1 on failure.
		int endIndex = System.Math.Min(lines.Count, startIndex + count);
		for (int index = System.Math.Max(0, startIndex); index < endIndex; index++)
		{
			string line = lines[index].Trim();
			int position = wholeWord ? StringUtility.IndexOfWord(line, text, 0, true) : line.IndexOf(text);
			if (atLineStart ? position == 0 : position > -1)
			{
				foundIndex = index;
				return true;
			}
		}
		foundIndex = -1;
		return false;
	}

	public static string GetTypeBeforePosition(string line, int position, TypeScanMode mode)
	{
		// Trailing spaces before the position are skipped; if nothing but spaces remains, the
		// result is empty.
		int end = System.Math.Min(position, line.Length) - 1;
		while (end >= 0 && line[end] == ' ')
		{
			end--;
		}
		int start = end;
		while (start >= 0)
		{
			char character = line[start];
			// A '>' jumps back to the '<' the enclosure helper finds, so template arguments and
			// their spaces stay in the result. For example, "std::map<int, int> m" scanned from m
			// gives "std::map<int, int>".
			if (character == '>')
			{
				int openPosition = EnclosureHelper.GetEnclosureStartPos(line, start);
				if (openPosition < 0)
				{
					break;
				}
				start = openPosition - 1;
			}
			else if (char.IsLetterOrDigit(character) || character == '_' || character == ':' || character == '.')
			{
				start--;
			}
			else
			{
				break;
			}
		}
		return end < 0 ? "" : line.Substring(start + 1, end - start);
	}
}
