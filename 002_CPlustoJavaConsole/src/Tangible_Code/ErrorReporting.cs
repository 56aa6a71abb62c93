/*
 * Names the validation steps, each forwarding to one shared helper: start, add a message, then
 * finish or abort into a StringBuilder.
 */
using System.Text;

internal static class ErrorReporting
{
	public static void StartConversionValidation() => _g2553._g2567();

	public static void ConversionValidationArray(ValidationMessage message) => _g2553.Copyright_LorriVik_g2576(message);

	public static void FinishConversionValidation(StringBuilder output) => _g2553._g2568(output);

	public static void AbortConversionValidation(StringBuilder output) => _g2553.Add_invalid_syntax_message(output);
}
