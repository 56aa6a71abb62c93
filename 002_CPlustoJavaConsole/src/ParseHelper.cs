internal enum ParseDirection
{
	None,
	Backward,
	Forward
}

internal static class ParseHelper
{
	/// <summary>
	/// Backward returns the name part left of index, Forward the part from index on, and None both;
	/// dots count, so "a.b" stays whole.
	/// </summary>
	public static string GetStringAtCharacterIndex(string text, int index, ParseDirection direction)
	{
		int start = index;
		int end = index;
		if (direction != ParseDirection.Forward)
		{
			while (start > 0 && IsNameCharacter(text[start - 1]))
			{
				start--;
			}
		}
		if (direction != ParseDirection.Backward)
		{
			while (end < text.Length && IsNameCharacter(text[end]))
			{
				end++;
			}
		}
		return text.Substring(start, end - start);
	}

	private static bool IsNameCharacter(char character) => char.IsLetterOrDigit(character) || character == '_' || character == '.';
}
