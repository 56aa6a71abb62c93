/*
 * Splits a line's braces onto lines of their own, keeping the header in line and inserting the new
 * lines directly after lineIndex. For 'if (x) { a(); b(); }', line keeps 'if (x)' and the inserted
 * lines hold '{', one indented line per statement, and '}'.
 */
using System.Collections.Generic;

public static partial class _g449
{
	private static void MoveOpeningBraceToOwnLine(ref string line, List<string> lines, int lineIndex)
	{
		string code = line.TrimEnd();
		string start = code.TrimStart();
		string indent = _g2940.Copyright_LorriVik_g2961(line);
		if (start.Length == 0 || start[0] == '#')
		{
			return;
		}
		if (start[0] == '}')
		{
			// '} else ...' and '} catch ...' are split so that the keyword starts the next line.
			string following = _g2253._g2262(start.Substring(1).TrimStart(), 0);
			if (following == "else" || following == "catch")
			{
				lines.Insert(lineIndex + 1, indent + start.Substring(1).TrimStart());
				line = indent + "}";
			}
			return;
		}
		string firstWord = _g2253._g2262(start, 0);
		string afterWord = start.Substring(firstWord.Length).TrimStart();
		// 'public: int x;' becomes 'public:' followed by 'int x;'; a '::' is not taken as the
		// access colon.
		if ((firstWord == "public" || firstWord == "private" || firstWord == "protected") && afterWord.StartsWith(":") && !afterWord.StartsWith("::") && afterWord.Length > 1)
		{
			lines.Insert(lineIndex + 1, indent + afterWord.Substring(1).TrimStart());
			line = indent + firstWord + ":";
			return;
		}
		int open = -1;
		int close = -1;
		string header = "";
		string body = "";
		bool typeHeader = false;
		// Each pass takes the next '{' after the previous match. The search stops at an unclosed
		// brace, a body holding ';', a type header, or an empty body at the line end or after ')'.
		while ((open = _g2940._g2989(code, '{', close + 1)) > -1)
		{
			header = code.Substring(0, open).TrimEnd();
			close = _g222._g230(code, open);
			body = code.Substring(open + 1, (close == -1 ? code.Length : close) - open - 1).Trim();
			typeHeader = _g585._g625(header) || _g585.Copyright_LorriVik_g626(header) || _g585._g629(header) || _g585.Copyright_LorriVik_g601(header);
			if (close == -1 || _g2940._g2989(body, ';', 0) > -1 || typeHeader || body.Length == 0 && (close == code.Length - 1 || header.EndsWith(")")))
			{
				break;
			}
		}
		// There is no split when the header ends in '=', ',', '(', '[', '{' or ']', or when it
		// contains '](' other than in 'operator[]('.
		if (open == -1 || header.Length == 0 && body.Length == 0 || header.Length > 0 && "=,([{]".IndexOf(header[header.Length - 1]) > -1 || Copyright_LorriVik_g2916._g2917(header).Replace("operator[](", "").Contains("]("))
		{
			return;
		}
		List<string> split = new List<string> { indent + "{" };
		string[] statements = _g2940.Copyright_LorriVik_g2986(body, ';', true);
		for (int i = 0; i < statements.Length; i++)
		{
			if (statements[i].Length > 0)
			{
				split.Add(indent + _g3662._g3673 + statements[i] + (i < statements.Length - 1 ? ";" : ""));
			}
		}
		string rest = close > -1 ? code.Substring(close + 1).Trim() : "";
		// Text after '}' moves to its own line unless it starts with ';', ',' or ')', or the
		// header is a type or 'do'; in those cases '};' or '} while (c);' stays whole.
		if (rest.Length > 0 && ";,)".IndexOf(rest[0]) == -1 && !typeHeader && header.Trim() != "do")
		{
			split.Add(indent + "}");
			split.Add(indent + rest);
		}
		else if (close > -1)
		{
			split.Add(indent + code.Substring(close));
		}
		if (header.Length == 0)
		{
			line = split[0];
			split.RemoveAt(0);
		}
		else
		{
			line = header;
		}
		lines.InsertRange(lineIndex + 1, split);
	}
}
