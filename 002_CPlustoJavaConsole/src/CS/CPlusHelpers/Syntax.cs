/// <summary>
/// Tests whether a prefix ends in a letter, digit or underscore. Also re-exports _g1017._g1045 as
/// NewKeyword.
/// </summary>
internal static class Syntax
{
	public const string NewKeyword = _g1017._g1045;

	public static bool IsDeclarationPrefix(string prefix)
	{
		return prefix.Length > 0 && (char.IsLetterOrDigit(prefix[prefix.Length - 1]) || prefix[prefix.Length - 1] == '_');
	}
}
