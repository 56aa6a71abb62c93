/// <summary>
/// Collapses every run of spaces to one by repeating the replace until no double space remains;
/// tabs are untouched.
/// </summary>
internal static class SpaceHelper
{
	public static void RemoveAllDoubleSpaces(ref string text)
	{
		while (text.IndexOf("  ", System.StringComparison.Ordinal) > -1)
		{
			text = text.Replace("  ", " ");
		}
	}
}
