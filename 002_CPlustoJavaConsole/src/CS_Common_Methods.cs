/*
 * Replaces each non-breaking space in the text with a plain space.
 */
namespace JavaCPlusConsole
{
	internal static class CS_Common_Methods
	{
		internal static void remove_optional_non_breaking_spaces(ref string text)
		{
			text = text.Replace('\u00A0', ' ');
		}
	}
}
