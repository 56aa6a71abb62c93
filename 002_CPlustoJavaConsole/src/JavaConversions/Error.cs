/*
 * Routes conversion notes and logged errors to the two _g2553.Add_MESSAGE overloads.
 */
using System.Text;

internal static class Error
{
	public static void ConversionNote(StringBuilder output, ConversionError error) => _g2553.Add_MESSAGE(output, error);

	public static void LogError(ConversionError error, string parameter) => _g2553.Add_MESSAGE(error, parameter);
}
