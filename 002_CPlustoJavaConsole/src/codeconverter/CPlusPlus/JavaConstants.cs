/// <summary>
/// Java source text of an empty string literal: two double quotes.
/// </summary>
internal static class JavaConstants
{
	public const string EmptyString = "\"\"";
}
