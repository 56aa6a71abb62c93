using System;
using System.Globalization;

internal static class NumericLiterals
{
	public static bool IsNumericLiteral(string text)
	{
		return TryGetLiteralType(text, out BasicType type);
	}

	public static bool TryGetLiteralType(string text, out BasicType type)
	{
		type = BasicType.None;
		text = text.Trim().Replace("'", "");
		if (text.StartsWith("-") || text.StartsWith("+"))
		{
			text = text.Substring(1).TrimStart();
		}
		if (text.Length == 0 || !(char.IsDigit(text[0]) || (text[0] == '.' && text.Length > 1 && char.IsDigit(text[1]))))
		{
			return false;
		}
		string suffix = Suffix(text, out string digits);
		bool isHex = digits.StartsWith("0x", StringComparison.OrdinalIgnoreCase);
		bool isBinary = digits.StartsWith("0b", StringComparison.OrdinalIgnoreCase);
		if (isHex || isBinary)
		{
			string body = digits.Substring(2);
			if (body.Length == 0 || !IsAll(body, isHex ? "0123456789abcdefABCDEF" : "01"))
			{
				return false;
			}
			return IntegerType(suffix, out type);
		}
		bool isFloating = digits.IndexOf('.') > -1 || digits.IndexOfAny(new[] { 'e', 'E' }) > -1;
		if (isFloating)
		{
			if (!double.TryParse(digits, NumberStyles.Float, CultureInfo.InvariantCulture, out double value))
			{
				return false;
			}
			switch (suffix.ToLowerInvariant())
			{
				case "":
					type = BasicType.Double;
					return true;
				case "f":
					type = BasicType.Float;
					return true;
				case "l":
					type = BasicType.Double;
					return true;
				default:
					return false;
			}
		}
		if (!IsAll(digits, "0123456789"))
		{
			return false;
		}
		return IntegerType(suffix, out type);
	}

	public static long ParseInteger(string text)
	{
		text = text.Trim().Replace("'", "");
		bool negative = text.StartsWith("-");
		if (negative || text.StartsWith("+"))
		{
			text = text.Substring(1).TrimStart();
		}
		Suffix(text, out string digits);
		long value;
		if (digits.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
		{
			value = Convert.ToInt64(digits.Substring(2), 16);
		}
		else if (digits.StartsWith("0b", StringComparison.OrdinalIgnoreCase))
		{
			value = Convert.ToInt64(digits.Substring(2), 2);
		}
		else if (digits.Length > 1 && digits[0] == '0')
		{
			value = Convert.ToInt64(digits, 8);
		}
		else
		{
			value = long.Parse(digits, CultureInfo.InvariantCulture);
		}
		return negative ? -value : value;
	}

	public static int CountHexDigits(string text, int escapeLetterIndex)
	{
		int count = 0;
		while (count < 4 && escapeLetterIndex + 1 + count < text.Length && Uri.IsHexDigit(text[escapeLetterIndex + 1 + count]))
		{
			count++;
		}
		return count;
	}

	private static string Suffix(string text, out string digits)
	{
		bool isHex = text.StartsWith("0x", StringComparison.OrdinalIgnoreCase);
		int end = text.Length;
		while (end > 0 && "uUlLfF".IndexOf(text[end - 1]) > -1 && !(isHex && (text[end - 1] == 'f' || text[end - 1] == 'F')))
		{
			end--;
		}
		digits = text.Substring(0, end);
		return text.Substring(end);
	}

	private static bool IntegerType(string suffix, out BasicType type)
	{
		string normalized = suffix.ToLowerInvariant();
		bool isUnsigned = normalized.IndexOf('u') > -1;
		int longCount = normalized.Length - normalized.Replace("l", "").Length;
		if (normalized.Replace("u", "").Replace("l", "").Length > 0 || normalized.Length - normalized.Replace("u", "").Length > 1 || longCount > 2)
		{
			type = BasicType.None;
			return false;
		}
		if (longCount > 0)
		{
			type = isUnsigned ? BasicType.UnsignedLong : BasicType.Long;
		}
		else
		{
			type = isUnsigned ? BasicType.UnsignedInt : BasicType.Int;
		}
		return true;
	}

	private static bool IsAll(string text, string allowed)
	{
		foreach (char c in text)
		{
			if (allowed.IndexOf(c) == -1)
			{
				return false;
			}
		}
		return true;
	}
}
