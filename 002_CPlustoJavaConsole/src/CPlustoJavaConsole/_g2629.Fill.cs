/*
 * Adds a check for doubles written with an exponent and rewrites octal literals in a line as
 * decimal, keeping their suffix letters.
 */
using System;
using System.Globalization;

internal static partial class _g2629
{
	/// <summary>
	/// True for a Double written with an exponent, such as "1e5" or "2.5E-3".
	/// </summary>
	public static bool _g2633(string text)
	{
		text = text.Trim();
		return _g2690(text, out _) == _g270.Double && text.IndexOfAny(new char[] { 'e', 'E' }) > -1;
	}

	public static void _g2682(ref string line)
	{
		int index = 0;
		while (index < line.Length)
		{
			char previous = index > 0 ? line[index - 1] : ' ';
			if (line[index] != '0' || _g2253._g2255(previous) || previous == '.' || _g2940._g2997(line, index))
			{
				index++;
				continue;
			}
			int end = index;
			while (end < line.Length && _g2253._g2255(line[end]))
			{
				end++;
			}
			string literal = line.Substring(index, end - index);
			if (_g2670(literal) && (end == line.Length || line[end] != '.'))
			{
				// The suffix is split off before conversion. "017u" has 3 digit characters, and
				// "17" in base 8 is 15, so it becomes "15u". A following '.' leaves the number
				// alone, and too many digits make Convert.ToInt64 throw.
				int digitsLength = literal.TrimEnd('u', 'U', 'l', 'L').Length;
				string value = Convert.ToInt64(literal.Substring(1, digitsLength - 1), 8).ToString(CultureInfo.InvariantCulture) + literal.Substring(digitsLength);
				line = line.Substring(0, index) + value + line.Substring(end);
				end = index + value.Length;
			}
			index = end;
		}
	}
}
