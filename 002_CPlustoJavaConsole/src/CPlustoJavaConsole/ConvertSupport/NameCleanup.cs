/// <summary>
/// Tidies a parameter declaration. It can remove a leading elaborated keyword such as struct or
/// typename, including after const, and it can collapse repeated spaces and ' ,'. For example,
/// "const struct Node  *n" becomes "const Node *n".
/// </summary>
internal static class NameCleanup
{
	private static readonly string[] elaboratedKeywords = { "struct ", "class ", "union ", "enum ", "typename " };

	public static void CleanUpParameterDeclaration(ref string declaration, bool removeElaboratedKeywords, bool collapseSpaces)
	{
		if (removeElaboratedKeywords)
		{
			foreach (string keyword in elaboratedKeywords)
			{
				if (declaration.StartsWith(keyword) || declaration.StartsWith("const " + keyword))
				{
					declaration = declaration.Remove(declaration.IndexOf(keyword), keyword.Length);
				}
			}
		}
		if (collapseSpaces)
		{
			while (declaration.IndexOf("  ", System.StringComparison.Ordinal) > -1)
			{
				declaration = declaration.Replace("  ", " ");
			}
			declaration = declaration.Replace(" ,", ",").Trim();
		}
	}
}
