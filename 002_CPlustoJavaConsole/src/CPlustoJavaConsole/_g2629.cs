/*
 * Recognises and classifies numeric and boolean literals: hexadecimal, octal, binary and decimal
 * forms with their suffixes, plus &H, &O and &B forms. _g2690 is the classifier. It rules out the
 * prefixed integer forms before the decimal scan of _g2698, then reads the suffix letters to pick
 * a _g270 value. Most other predicates trim the text and test for one form. CountDigits, which
 * counts a run of characters drawn from a set, measures both digit runs and suffix runs.
 */
using System.Globalization;

internal static partial class _g2629
{
	public static string _g2673 => "0123456789ABCDEFabcdef";

	/// <summary>
	/// Parses an optionally signed integer and returns 0 for anything else.
	/// </summary>
	public static int Copyright_LorriVik_g2656(string text)
	{
		int value;
		if(int.TryParse(text.Trim(), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out value))
		{
			return value;
		}
		return 0;
	}

	/// <summary>
	/// True when the numeric prefix from _g2698 covers the whole trimmed text and contains a digit,
	/// so "1.5f" passes while "-" or "'" alone do not.
	/// </summary>
	public static bool _g2632(string text)
	{
		text = text.Trim();
		return text.Length > 0 && _g2698(text).Length == text.Length && text.IndexOfAny("0123456789".ToCharArray()) > -1;
	}

	/// <summary>
	/// A Double without a d/D suffix: "1.5" passes and "1.5d" fails.
	/// </summary>
	public static bool Copyright_LorriVik_g2631(string text)
	{
		text = text.Trim();
		return _g2690(text, out _) == _g270.Double && text.IndexOfAny(new char[] { 'd', 'D' }) == -1;
	}

	public static bool _g2669(string text)
	{
		text = text.Trim();
		int length = Copyright_LorriVik_g2691(text);
		return length > 2 && length == text.Length;
	}

	/// <summary>
	/// Octal form: a leading 0, one or more octal digits, then only u/U/l/L letters. "017UL"
	/// passes, while "0" and "08" fail.
	/// </summary>
	public static bool _g2670(string text)
	{
		text = text.Trim();
		int digits = CountDigits(text, 1, "01234567");
		return text.Length > 1 && text[0] == '0' && digits > 0 && SuffixLength(text, 1 + digits, "uUlL") == text.Length - 1 - digits;
	}

	public static bool Copyright_LorriVik_g2671(string text)
	{
		text = text.Trim();
		if(text.Length < 3 || text[0] != '0' || (text[1] != 'b' && text[1] != 'B'))
		{
			return false;
		}
		int digits = CountDigits(text, 2, "01");
		return digits > 0 && SuffixLength(text, 2 + digits, "uUlL") == text.Length - 2 - digits;
	}

	/// <summary>
	/// Returns the length of a leading 0x or 0X hexadecimal literal with its u/l suffix letters, or
	/// 0; the text is not trimmed. "0x1FuL+2" gives 6.
	/// </summary>
	public static int Copyright_LorriVik_g2691(string text)
	{
		if(text.Length < 3 || text[0] != '0' || (text[1] != 'x' && text[1] != 'X'))
		{
			return 0;
		}
		int digits = CountDigits(text, 2, _g2673);
		if(digits == 0)
		{
			return 0;
		}
		return 2 + digits + SuffixLength(text, 2 + digits, "uUlL");
	}

	public static int _g2692(string text)
	{
		return VBLiteralLength(text, 'H', _g2673);
	}

	public static int _g2693(string text)
	{
		return VBLiteralLength(text, 'O', "01234567");
	}

	public static int _g2694(string text)
	{
		return VBLiteralLength(text, 'B', "01");
	}

	/// <summary>
	/// Returns the longest leading decimal literal: an optional sign, digits with ' separators, an
	/// optional fraction, an exponent only if it has digits, then suffix letters. "1'000.5e-3f;"
	/// yields "1'000.5e-3f". "1e" yields "1", because the bare e is neither an exponent nor a
	/// suffix, and "-x" yields "-".
	/// </summary>
	public static string _g2698(string text)
	{
		int signLength = text.Length > 0 && (text[0] == '-' || text[0] == '+') ? 1 : 0;
		int index = signLength;
		int digits = CountDigits(text, index, "0123456789'");
		index += digits;
		if(index < text.Length && text[index] == '.')
		{
			int fraction = CountDigits(text, index + 1, "0123456789'");
			if(digits == 0 && fraction == 0)
			{
				return text.Substring(0, signLength);
			}
			index += 1 + fraction;
		}
		else if(digits == 0)
		{
			return text.Substring(0, signLength);
		}
		if(index < text.Length && (text[index] == 'e' || text[index] == 'E'))
		{
			int exponentStart = index + 1;
			if(exponentStart < text.Length && (text[exponentStart] == '-' || text[exponentStart] == '+'))
			{
				exponentStart++;
			}
			int exponentDigits = CountDigits(text, exponentStart, "0123456789");
			if(exponentDigits > 0)
			{
				index = exponentStart + exponentDigits;
			}
		}
		index += SuffixLength(text, index, "fFdDlLuUmM");
		return text.Substring(0, index);
	}

	/// <summary>
	/// Returns the trailing run of letters, digits, '.' and ''' at the end of text. It also steps
	/// over a sign that follows an e which itself follows a digit, so "x = 1.5e-3" gives "1.5e-3".
	/// </summary>
	public static string _g2699(string text)
	{
		int start = text.Length;
		while(start > 0 && (char.IsLetterOrDigit(text[start - 1]) || text[start - 1] == '.' || text[start - 1] == '\'' || ((text[start - 1] == '-' || text[start - 1] == '+') && start > 1 && (text[start - 2] == 'e' || text[start - 2] == 'E') && start - 2 > 0 && char.IsDigit(text[start - 3]))))
		{
			start--;
		}
		return text.Substring(start);
	}

	public static bool _g2634(string text, out _g270 literalType)
	{
		return _g2634(text, out literalType, out _);
	}

	public static bool _g2634(string text, out _g270 literalType, out bool isBoolLiteral)
	{
		literalType = _g2690(text, out isBoolLiteral);
		return literalType != _g270.None;
	}

	/// <summary>
	/// "true" and "false" are Boolean. Hexadecimal, octal and binary go straight to the integer
	/// suffix check, so a hexadecimal digit F is never read as a float suffix. Anything else must
	/// be a decimal number: f means Float, m means Decimal, and d, '.' or an exponent means Double.
	/// Integers become Long or Int, unsigned with u, so "10lu" is UnsignedLong and "0" is Int.
	/// </summary>
	public static _g270 _g2690(string text, out bool isBoolLiteral)
	{
		text = text.Trim();
		isBoolLiteral = text == "true" || text == "false";
		if(isBoolLiteral)
		{
			return _g270.Boolean;
		}
		if(!_g2669(text) && !_g2670(text) && !Copyright_LorriVik_g2671(text))
		{
			if(!_g2632(text))
			{
				return _g270.None;
			}
			string floatSuffix = text.Substring(text.TrimEnd('f', 'F', 'd', 'D', 'l', 'L', 'u', 'U', 'm', 'M').Length);
			if(floatSuffix.IndexOfAny(new char[] { 'f', 'F' }) > -1)
			{
				return _g270.Float;
			}
			if(floatSuffix.IndexOfAny(new char[] { 'm', 'M' }) > -1)
			{
				return _g270.Decimal;
			}
			if(floatSuffix.IndexOfAny(new char[] { 'd', 'D' }) > -1 || text.IndexOfAny(new char[] { '.', 'e', 'E' }) > -1)
			{
				return _g270.Double;
			}
		}
		string suffix = text.Substring(text.TrimEnd('u', 'U', 'l', 'L').Length);
		bool isUnsigned = suffix.IndexOfAny(new char[] { 'u', 'U' }) > -1;
		bool isLong = suffix.IndexOfAny(new char[] { 'l', 'L' }) > -1;
		if(isLong)
		{
			return isUnsigned ? _g270.UnsignedLong : _g270.Long;
		}
		return isUnsigned ? _g270.UnsignedInt : _g270.Int;
	}

	/// <summary>
	/// Returns the value after previousValue: "3" gives "4", and a non-integer such as "A" gives "A
	/// + 1".
	/// </summary>
	public static string _g2668(string previousValue)
	{
		int value;
		if(int.TryParse(previousValue.Trim(), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out value))
		{
			return (value + 1).ToString(CultureInfo.InvariantCulture);
		}
		return previousValue + " + 1";
	}

	/// <summary>
	/// Returns the length of a &amp;-prefixed literal whose second character, in either case, is
	/// kind, plus any S, I, L, U or &amp; suffix letters. "&amp;HFF" gives 4 for 'H'.
	/// </summary>
	private static int VBLiteralLength(string text, char kind, string validDigits)
	{
		if(text.Length < 3 || text[0] != '&' || char.ToUpper(text[1]) != kind)
		{
			return 0;
		}
		int digits = CountDigits(text, 2, validDigits);
		if(digits == 0)
		{
			return 0;
		}
		return 2 + digits + SuffixLength(text, 2 + digits, "SILUsilu&");
	}

	private static int CountDigits(string text, int start, string validDigits)
	{
		int count = 0;
		while(start + count < text.Length && validDigits.IndexOf(text[start + count]) > -1)
		{
			count++;
		}
		return count;
	}

	/// <summary>
	/// Suffix letters may repeat and come in any order, so "uuu" counts as three.
	/// </summary>
	private static int SuffixLength(string text, int start, string suffixCharacters)
	{
		return CountDigits(text, start, suffixCharacters);
	}
}
