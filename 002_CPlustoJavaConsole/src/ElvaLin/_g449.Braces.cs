using System.Collections.Generic;

public static partial class _g449
{
	private static void MoveOpeningBraceToOwnLine(ref string line, List<string> lines, int lineIndex)
	{
		string code = line.TrimEnd();
		bool emptyBody = code.EndsWith("}") && code.Substring(0, code.Length - 1).TrimEnd().EndsWith("{");
		if (emptyBody)
		{
			code = code.Substring(0, code.Length - 1).TrimEnd();
		}
		if (code.Length < 2 || code[code.Length - 1] != '{' || _g2940._g2997(code, code.Length - 1))
		{
			return;
		}
		string header = code.Substring(0, code.Length - 1).TrimEnd();
		string start = header.TrimStart();
		if (start.Length == 0 || start[0] == '#' || start[0] == '}' || "=,([{".IndexOf(header[header.Length - 1]) > -1)
		{
			return;
		}
		string indent = _g2940.Copyright_LorriVik_g2961(line);
		if (emptyBody)
		{
			lines.Insert(lineIndex + 1, indent + "}");
		}
		lines.Insert(lineIndex + 1, indent + "{");
		line = header;
	}
}
