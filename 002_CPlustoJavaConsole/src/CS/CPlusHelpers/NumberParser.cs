/*
 * Parses C-style integer literals: decimal, "0x" hexadecimal and leading-zero octal. Trailing u,
 * U, l and L suffixes are dropped first.
 */
using System.Globalization;

internal static class NumberParser {

	public static bool IsInteger(string text) {
		long value;
		return TryParse(text, out value);
	}

	/// <summary>
	/// A failed parse leaves value at 0, so the result is then 0.
	/// </summary>
	public static int ParseInteger(string text) {
		long value;
		TryParse(text, out value);
		return (int)value;
	}

	private static bool TryParse(string text, out long value) {
		string digits = text.Trim().TrimEnd('u', 'U', 'l', 'L');
		if (digits.StartsWith("0x") || digits.StartsWith("0X")) {
			return long.TryParse(digits.Substring(2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out value);
		}
		if (!long.TryParse(digits, NumberStyles.None, CultureInfo.InvariantCulture, out value)) {
			return false;
		}
		// The decimal parse has only checked the digits. A leading zero means octal, so "017" is
		// recomputed as 1*8+7 = 15, and "08" is rejected.
		if (digits.Length > 1 && digits[0] == '0') {
			value = 0;
			foreach (char digit in digits) {
				if (digit > '7') {
					return false;
				}
				value = value * 8 + (digit - '0');
			}
		}
		return true;
	}
}
