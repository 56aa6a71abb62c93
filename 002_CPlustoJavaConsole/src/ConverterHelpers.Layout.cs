/*
 * Splits code into lines with _g2940._g2965, swaps each Indent inside the prefix that another
 * _g2940 method returns for a tab, and rejoins the lines with CRLF.
 */
using System.Text;

public static partial class ConverterHelpers
{
	internal static string IndentWithTabs(string code)
	{
		string[] lines = _g2940._g2965(code);
		StringBuilder result = new StringBuilder();
		for (int index = 0; index < lines.Length; index++)
		{
			string line = lines[index];
			string leading = _g2940.Copyright_LorriVik_g2961(line);
			if (index > 0)
			{
				result.Append("\r\n");
			}
			result.Append(leading.Replace(Indent, "\t") + line.Substring(leading.Length));
		}
		return result.ToString();
	}
}
