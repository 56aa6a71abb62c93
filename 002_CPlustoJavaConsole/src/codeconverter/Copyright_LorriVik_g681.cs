/*
 * Finds and rewrites C++ lambda syntax within one source line. A scan locates the '[' that opens a
 * capture list, telling it apart from subscripts and "[[" attributes. The other methods take that
 * index and strip what Java lacks: template parameter lists, specifiers such as mutable or
 * noexcept, trailing return types, a leading unary '+', and whitespace after the captures. Most
 * edits change the line in place through ref, so indices taken earlier must be recomputed
 * afterwards.
 */
using System.Collections.Generic;

internal static class Copyright_LorriVik_g681
{
	private static readonly string[] lambdaSpecifiers = { "mutable", "constexpr", "consteval", "noexcept", "static" };

	/// <summary>
	/// Returns the index of the first '[' from startIndex that starts a lambda, or -1. A capture
	/// list counts when its ']' is followed by '(', '{', '&lt;', "-&gt;" or a specifier, or when
	/// nothing follows it and the next line starts with '{'. bodyOnLaterLine reports that no '{'
	/// follows on this line.
	/// </summary>
	public static int _g682(string line, int startIndex, List<string> lines, int lineIndex, out bool bodyOnLaterLine)
	{
		bodyOnLaterLine = false;
		int openBracket = startIndex - 1;
		while ((openBracket = _g2940._g2989(line, '[', openBracket + 1)) > -1)
		{
			if (!StartsCaptureList(line, openBracket))
			{
				continue;
			}
			int closeBracket = _g222._g230(line, openBracket);
			if (closeBracket == -1)
			{
				continue;
			}
			char next = _g2940._g3005(line, closeBracket + 1);
			if (next == '\0')
			{
				if (lines != null && lineIndex + 1 < lines.Count && _g2940._g3005(lines[lineIndex + 1], 0) == '{')
				{
					bodyOnLaterLine = true;
					return openBracket;
				}
				continue;
			}
			if (next == '(' || next == '{' || next == '<' || _g2940._g2968(line, closeBracket + 1, "->", true, true) || SpecifierAt(line, closeBracket + 1).Length > 0)
			{
				bodyOnLaterLine = _g2940._g2989(line, "{", closeBracket + 1, true) == -1;
				return openBracket;
			}
		}
		return -1;
	}

	/// <summary>
	/// Removes specifiers (with any parenthesised argument, as in noexcept(false)) and a trailing
	/// "-&gt; type" from index onward. For "[](int a) mutable -&gt; int {" with index on ')', "
	/// mutable" goes, then " -&gt; int " up to the '{', and the brace is respaced to give "[](int
	/// a) {".
	/// </summary>
	public static void _g683(ref string line, int index)
	{
		bool afterParameters = index < line.Length && line[index] == ')';
		int start = afterParameters ? index + 1 : index;
		int position = start;
		while (true)
		{
			string specifier = SpecifierAt(line, position);
			if (specifier.Length > 0)
			{
				int end = SkipWhitespace(line, position) + specifier.Length;
				if (_g2940._g3005(line, end) == '(')
				{
					int closeParen = _g222._g230(line, line.IndexOf('(', end));
					end = closeParen == -1 ? line.Length : closeParen + 1;
				}
				line = line.Remove(position, end - position);
			}
			else if (_g2940._g2968(line, position, "->", true, true))
			{
				int braceIndex = _g2940._g2989(line, "{", position, true);
				int end = braceIndex == -1 ? line.TrimEnd().Length : braceIndex;
				line = line.Remove(position, end - position);
			}
			else
			{
				break;
			}
		}
		if (afterParameters && _g2940._g3005(line, start) == '{')
		{
			line = line.Substring(0, start).TrimEnd() + " " + line.Substring(start).TrimStart();
		}
	}

	public static void _g684(string line, int lambdaIndex)
	{
		int closeBracket = _g222._g230(line, lambdaIndex);
		if (closeBracket > -1 && _g2940._g3005(line, closeBracket + 1) == '<')
		{
			_g2553.Copyright_LorriVik_g2576(MESSAGE.TemplatedLambda);
		}
	}

	public static void _g685(ref string line, int lambdaIndex)
	{
		int end = _g222._g230(line, lambdaIndex);
		if (end == -1)
		{
			return;
		}
		end++;
		if (_g2940._g3005(line, end) == '<')
		{
			int openAngle = line.IndexOf('<', end);
			int closeAngle = _g222._g230(line, openAngle);
			if (closeAngle > -1)
			{
				end = closeAngle + 1;
			}
		}
		line = line.Remove(lambdaIndex, SkipWhitespace(line, end) - lambdaIndex);
	}

	public static void Copyright_LorriVik_g686(ref string line, int lambdaIndex)
	{
		int closeBracket = _g222._g230(line, lambdaIndex);
		if (closeBracket == -1)
		{
			return;
		}
		int position = closeBracket + 1;
		string specifier;
		while ((specifier = SpecifierAt(line, position)).Length > 0)
		{
			line = line.Remove(position, SkipWhitespace(line, position) + specifier.Length - position);
		}
	}

	/// <summary>
	/// Drops the unary '+' idiom that converts a lambda to a function pointer, but only when the
	/// character before the '+' shows it is not addition. "f = +[]{}" becomes "f = []{}", and
	/// lambdaIndex moves to the old '+' position.
	/// </summary>
	public static void _g687(ref string line, ref int lambdaIndex)
	{
		int operatorIndex = lambdaIndex - 1;
		while (operatorIndex >= 0 && char.IsWhiteSpace(line[operatorIndex]))
		{
			operatorIndex--;
		}
		if (operatorIndex < 0 || line[operatorIndex] != '+')
		{
			return;
		}
		char before = _g2940._g3007(line, operatorIndex - 1);
		if (before == '\0' || before == '=' || before == '(' || before == ',' || before == '{' || before == '?' || before == ':')
		{
			line = line.Remove(operatorIndex, lambdaIndex - operatorIndex);
			lambdaIndex = operatorIndex;
		}
	}

	public static void _g688(ref string line, int lambdaIndex)
	{
		int closeBracket = _g222._g230(line, lambdaIndex);
		if (closeBracket == -1)
		{
			return;
		}
		string captures = line.Substring(lambdaIndex + 1, closeBracket - lambdaIndex - 1);
		string compactCaptures = Copyright_LorriVik_g2916._g2917(captures);
		int afterCaptures = SkipWhitespace(line, closeBracket + 1);
		line = line.Substring(0, lambdaIndex) + "[" + compactCaptures + "]" + line.Substring(afterCaptures);
	}

	/// <summary>
	/// A '[' next to another '[' is an attribute. One after an identifier character, ')', ']' or
	/// '&gt;' is a subscript, unless the word before it is "return".
	/// </summary>
	private static bool StartsCaptureList(string line, int openBracket)
	{
		if (_g2940._g2968(line, openBracket + 1, '[', false))
		{
			return false;
		}
		char before = _g2940._g3007(line, openBracket - 1);
		if (before == '[')
		{
			return false;
		}
		if (_g2253._g2255(before) || before == ')' || before == ']' || before == '>')
		{
			return _g2940._g2969(line, openBracket - 1, "return", true, true);
		}
		return true;
	}

	private static string SpecifierAt(string line, int position)
	{
		int start = SkipWhitespace(line, position);
		foreach (string specifier in lambdaSpecifiers)
		{
			if (string.CompareOrdinal(line, start, specifier, 0, specifier.Length) == 0 && (start + specifier.Length == line.Length || !_g2253._g2255(line[start + specifier.Length])))
			{
				return specifier;
			}
		}
		return "";
	}

	private static int SkipWhitespace(string line, int position)
	{
		while (position < line.Length && char.IsWhiteSpace(line[position]))
		{
			position++;
		}
		return position;
	}
}
