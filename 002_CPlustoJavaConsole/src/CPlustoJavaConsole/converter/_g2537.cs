/*
 * Performs two line rewrites. Backslash-continued lines are joined into one, and C++ digit
 * separators become Java underscores while string and character literals are left intact.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

internal static class _g2537
{
	private static readonly Regex DigitSeparator = new Regex(@"(?<=\b(?:0[xXbB])?[0-9A-Fa-f]+)'(?=[0-9A-Fa-f])");

	/// <summary>
	/// While line ends with '\', the backslash is dropped and the next line is appended after a
	/// space. Consumed lines become "ignore", so the list keeps its length.
	/// </summary>
	public static void _g2547(ref string line, List<string> lines, int lineIndex)
	{
		int next = lineIndex + 1;
		while (line.EndsWith("\\") && next < lines.Count)
		{
			line = line.Substring(0, line.Length - 1).TrimEnd() + " " + lines[next].Trim();
			lines[next] = "ignore";
			next++;
		}
	}

	public static void Copyright_LorriVik_g2546(ref string line)
	{
		if (line.IndexOf('\'') == -1)
		{
			return;
		}
		string result = "";
		int position = 0;
		while (position < line.Length)
		{
			char current = line[position];
			// A double quote, or a single quote not sitting between two letters or digits, starts
			// a literal that is copied verbatim. A quote between alphanumerics, as in 1'000, stays
			// in the code run.
			if (current == '"' || (current == '\'' && !(position > 0 && char.IsLetterOrDigit(line[position - 1]) && position + 1 < line.Length && char.IsLetterOrDigit(line[position + 1]))))
			{
				int end = LiteralEnd(line, position);
				result += line.Substring(position, end + 1 - position);
				position = end + 1;
				continue;
			}
			int codeEnd = position;
			while (codeEnd < line.Length && line[codeEnd] != '"' && !(line[codeEnd] == '\'' && !(codeEnd > 0 && char.IsLetterOrDigit(line[codeEnd - 1]) && codeEnd + 1 < line.Length && char.IsLetterOrDigit(line[codeEnd + 1]))))
			{
				codeEnd++;
			}
			// Only code runs are rewritten: 1'000'000 becomes 1_000_000, and 0xFF'FF becomes
			// 0xFF_FF.
			result += DigitSeparator.Replace(line.Substring(position, codeEnd - position), "_");
			position = codeEnd;
		}
		line = result;
	}

	private static int LiteralEnd(string line, int start)
	{
		char quote = line[start];
		for (int index = start + 1; index < line.Length; index++)
		{
			if (line[index] == '\\')
			{
				index++;
			}
			else if (line[index] == quote)
			{
				return index;
			}
		}
		// An unterminated literal runs to the end of the line.
		return line.Length - 1;
	}
}
