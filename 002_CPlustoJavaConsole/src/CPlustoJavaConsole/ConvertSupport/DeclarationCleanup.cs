/// <summary>
/// Rewrites declaration text. It drops this-&gt; and (*this). qualifiers, and const after * or
/// &amp;. For function arguments it also removes a trailing semicolon and one pair of parentheses
/// wrapping the whole text, so "(a + b);" becomes "a + b".
/// </summary>
internal static class DeclarationCleanup
{
	public static void RemoveThisOperators(ref string text)
	{
		text = text.Replace("this->", "").Replace("(*this).", "");
	}

	public static void RemoveUnneededPtrKeywords(ref string declaration)
	{
		declaration = declaration.Replace("* const ", "* ").Replace("*const ", "* ").Replace("&const ", "& ");
	}

	public static void PrepareForFunctionArgument(ref string text, bool trim)
	{
		if (trim)
		{
			text = text.Trim();
		}
		if (TextSearch.EndsWithChar(text, ';'))
		{
			text = text.Substring(0, text.Length - 1).TrimEnd();
		}
		if (text.Length > 1 && text[0] == '(' && EnclosureHelper.GetEnclosedInParensEndPos(text, 0) == text.Length - 1)
		{
			text = text.Substring(1, text.Length - 2).Trim();
		}
	}
}
