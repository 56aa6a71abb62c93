/// <summary>
/// Three methods forward to _g2253; IsPrecededByQualifier scans backwards from a position, past
/// whitespace, for a '.' or '::' and then for the character before it.
/// </summary>
internal static class IdentifierHelperMethods
{
	public static string GetIdentifier(string text, int endIndex) => _g2253._g2260(text, endIndex);
	public static string GetPrecedingWord(string text, int endIndex) => _g2253._g2259(text, endIndex);
	public static bool IsValidIdentifier(string text) => _g2253._g2258(text);

	public static bool IsPrecededByQualifier(string line, int position, out int qualifierEndPos)
	{
		qualifierEndPos = -1;
		int index = position - 1;
		while (index >= 0 && char.IsWhiteSpace(line[index]))
		{
			index--;
		}
		// For "a . b" at position 4 it skips back to the dot, then to index 0, which becomes
		// qualifierEndPos if _g2255 accepts 'a'.
		if (index >= 0 && line[index] == '.')
		{
			index--;
		}
		else if (index >= 1 && line[index] == ':' && line[index - 1] == ':')
		{
			index -= 2;
		}
		else
		{
			return false;
		}
		while (index >= 0 && char.IsWhiteSpace(line[index]))
		{
			index--;
		}
		if (index < 0 || !_g2253._g2255(line[index]))
		{
			return false;
		}
		qualifierEndPos = index;
		return true;
	}
}
