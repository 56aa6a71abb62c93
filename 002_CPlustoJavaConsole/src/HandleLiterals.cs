internal static class HandleLiterals
{
	public const string NewWord = "new";

	/// <summary>
	/// Needs a closing quote with another quote before it. Length &gt; 1 keeps Length - 2 valid,
	/// and a lone quote returns false.
	/// </summary>
	public static bool EndsWithCharLiteral(string text)
	{
		string trimmed = text.TrimEnd();
		return trimmed.Length > 1 && trimmed[trimmed.Length - 1] == '\'' && trimmed.LastIndexOf('\'', trimmed.Length - 2) > -1;
	}

	public static bool EndsWithStringLiteral(string text)
	{
		string trimmed = text.TrimEnd();
		return trimmed.Length > 1 && trimmed[trimmed.Length - 1] == '"' && trimmed.LastIndexOf('"', trimmed.Length - 2) > -1;
	}
}
