/*
 * Recognises C++ numeric literal text and derives text for the value one past a previous value.
 */
using System.Globalization;
using System.Text.RegularExpressions;

internal static class NumberHelper
{
	/// <summary>
	/// Accepts an optional sign, then hex, binary or decimal forms with ' separators and an
	/// optional exponent, then an integer suffix combination or f: "0x1F", "1'000UL" and ".5e-3f"
	/// all match.
	/// </summary>
	private static readonly Regex numericLiteral = new Regex(@"^[-+]?(0[xX][0-9a-fA-F']+|0[bB][01']+|(\d[\d']*\.?[\d']*|\.\d[\d']*)([eE][-+]?\d+)?)([uU]?[lL]{0,2}|[lL]{1,2}[uU]|[fF])$");

	public static bool IsNumericLiteral(string text) => numericLiteral.IsMatch(text.Trim());

	/// <summary>
	/// Suffixes and separators are dropped, and integers, hex included, come back one larger in
	/// decimal: "0x1F" gives "32". Otherwise a trailing " + n" is incremented ("A + 2" gives "A +
	/// 3"), and any other text gets " + 1" appended.
	/// </summary>
	public static string GetNumberValue(string previousValue)
	{
		string value = previousValue.Trim().TrimEnd('u', 'U', 'l', 'L').Replace("'", "");
		long number;
		bool parsed = value.StartsWith("0x") || value.StartsWith("0X")
			? long.TryParse(value.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out number)
			: long.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out number);
		if (parsed)
		{
			return (number + 1).ToString(CultureInfo.InvariantCulture);
		}
		int plusIndex = value.LastIndexOf(" + ");
		if (plusIndex > -1 && int.TryParse(value.Substring(plusIndex + 3), out int offset))
		{
			return value.Substring(0, plusIndex) + " + " + (offset + 1).ToString(CultureInfo.InvariantCulture);
		}
		return value + " + 1";
	}
}
