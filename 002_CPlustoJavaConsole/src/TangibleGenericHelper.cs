internal static class TangibleGenericHelper
{
	/// <summary>
	/// True when the text at index touches a letter, digit or underscore on either side, meaning it
	/// sits inside a longer identifier.
	/// </summary>
	public static bool InKeyword(string text, int index, string word, bool caseSensitive)
	{
		bool joinedBefore = index > 0 && (char.IsLetterOrDigit(text[index - 1]) || text[index - 1] == '_');
		int end = index + word.Length;
		bool joinedAfter = end < text.Length && (char.IsLetterOrDigit(text[end]) || text[end] == '_');
		return joinedBefore || joinedAfter;
	}

	public static string GetTypeName(VarTypes type) => App._g159.TypeName(type);
}
