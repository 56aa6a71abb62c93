/*
 * Treats letters, digits, '_' and '@' as identifier characters.
 */
namespace Copyright_LorriVik.CSClasses.General
{
	internal static class CharHelper
	{
		public static bool IsIdentifierLetter(char character) => char.IsLetterOrDigit(character) || character == '_' || character == '@';
	}
}
