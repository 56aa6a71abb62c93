/// <summary>
/// Upper-cases the first character in place using invariant culture; an empty string stays as it
/// is.
/// </summary>
internal static class CaseHelper
{
	public static void InitCapital(ref string text)
	{
		if (text.Length > 0)
		{
			text = char.ToUpperInvariant(text[0]) + text.Substring(1);
		}
	}
}
