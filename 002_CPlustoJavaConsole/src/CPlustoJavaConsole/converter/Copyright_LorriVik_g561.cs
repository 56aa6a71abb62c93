/*
 * Rewrites a C++ stream output statement on cout, cerr or clog (with or without std:: and in the
 * wide forms) into a Java System.out or System.err print or println call. The statement may span
 * several lines, and the joined lines are removed from the list. fixed and setprecision are kept
 * in static fields between calls until _g573 resets them. Those fields decide whether later
 * floating operands are wrapped in String.format.
 */
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

internal static class Copyright_LorriVik_g561
{
	private static readonly Regex OutputStatement = new Regex(@"^(?<indent>\s*)(?:std::)?(?<stream>w?cout|w?cerr|w?clog)\s*<<(?<rest>.*);\s*$");
	private static readonly Regex Precision = new Regex(@"^(?:std::)?setprecision\s*\((?<digits>.+)\)$");
	private static int precision = -1;
	private static bool fixedNotation;

	public static void _g573()
	{
		precision = -1;
		fixedNotation = false;
	}

	public static void _g574(ref string line, StringBuilder output, List<string> lines, int lineIndex, bool endsDoWhile, out bool lineConsumed)
	{
		lineConsumed = false;
		// A line closing a do-while is never treated as output.
		if (endsDoWhile)
		{
			return;
		}
		string statement = line;
		int next = lineIndex + 1;
		// Continuation lines are appended only while the text still starts with a stream insertion
		// and lacks a closing ';'.
		while (!statement.TrimEnd().EndsWith(";") && next < lines.Count && Regex.IsMatch(statement, @"^\s*(?:std::)?w?(?:cout|cerr|clog)\s*<<"))
		{
			statement = statement.TrimEnd() + " " + lines[next].Trim();
			next++;
		}
		Match match = OutputStatement.Match(statement);
		if (!match.Success)
		{
			return;
		}
		// Joined lines are removed only after the whole statement matched; on no match, both the
		// list and line stay untouched.
		lines.RemoveRange(lineIndex + 1, next - lineIndex - 1);
		List<string> parts = new List<string>();
		bool newLine = false;
		foreach (string operand in SplitOperands(match.Groups["rest"].Value))
		{
			string item = operand.Trim();
			Match precisionMatch = Precision.Match(item);
			// endl or "\n" marks a pending newline. A second one in a row emits a literal "\n",
			// and any other operand first flushes the pending one, so only a final newline turns
			// into println. "a" << endl << x << endl gives println("a" + "\n" + x).
			if (item == "endl" || item == "std::endl" || item == "\"\\n\"" || item == "std::\"\\n\"")
			{
				if (newLine)
				{
					parts.Add("\"\\n\"");
				}
				newLine = true;
				continue;
			}
			if (item == "fixed" || item == "std::fixed")
			{
				fixedNotation = true;
			}
			else if (precisionMatch.Success)
			{
				int digits;
				// A non-numeric setprecision argument turns precision off by setting it to -1.
				precision = int.TryParse(precisionMatch.Groups["digits"].Value.Trim(), out digits) ? digits : -1;
			}
			else if (item == "flush" || item == "std::flush")
			{
			}
			else
			{
				if (newLine)
				{
					parts.Add("\"\\n\"");
					newLine = false;
				}
				parts.Add(FormatOperand(item));
			}
		}
		// Stripping a leading w maps wcout to cout; cerr and clog both go to System.err.
		string stream = match.Groups["stream"].Value.TrimStart('w') == "cout" ? "System.out" : "System.err";
		string indent = match.Groups["indent"].Value;
		// A statement made only of manipulators, such as cout << fixed << setprecision(2);,
		// produces no output and empties the line.
		if (parts.Count == 0 && !newLine)
		{
			line = "";
			lineConsumed = true;
			return;
		}
		// If neither of the first two parts is a string, the first is wrapped in String.valueOf so
		// that Java concatenates rather than adds: a << b becomes String.valueOf(a) + b.
		if (parts.Count > 0 && !IsText(parts[0]) && (parts.Count == 1 || !IsText(parts[1])))
		{
			parts[0] = "String.valueOf(" + parts[0] + ")";
		}
		string text = string.Join(" + ", parts);
		line = indent + stream + (newLine ? ".println(" : ".print(") + text + ");";
	}

	private static bool IsText(string operand)
	{
		return operand.StartsWith("\"") || operand.StartsWith("String.format");
	}

	private static string FormatOperand(string operand)
	{
		// Wrapping happens only when fixed is set and precision is non-negative. It applies to
		// non-literal operands whose inferred type is none, double, float or decimal: x becomes
		// String.format("%.2f", x) at precision 2.
		_g270 operandType = Copyright_LorriVik_g3406._g3477(operand);
		if (!fixedNotation || precision < 0 || operand.StartsWith("\"") || operand.StartsWith("'") || operandType != _g270.None && operandType != _g270.Double && operandType != _g270.Float && operandType != _g270.Decimal)
		{
			return operand;
		}
		return "String.format(\"%." + precision + "f\", " + operand + ")";
	}

	/// <summary>
	/// Splits on top-level &lt;&lt; only, skipping quoted literals with their escapes and anything
	/// inside parentheses or brackets, so "(a &lt;&lt; 1)" stays one operand.
	/// </summary>
	private static List<string> SplitOperands(string text)
	{
		List<string> operands = new List<string>();
		int depth = 0;
		int start = 0;
		for (int index = 0; index < text.Length; index++)
		{
			char current = text[index];
			if (current == '"' || current == '\'')
			{
				for (index++; index < text.Length && text[index] != current; index++)
				{
					if (text[index] == '\\')
					{
						index++;
					}
				}
			}
			else if (current == '(' || current == '[')
			{
				depth++;
			}
			else if (current == ')' || current == ']')
			{
				depth--;
			}
			else if (depth == 0 && current == '<' && index + 1 < text.Length && text[index + 1] == '<')
			{
				operands.Add(text.Substring(start, index - start));
				index++;
				start = index + 1;
			}
		}
		operands.Add(text.Substring(start));
		return operands;
	}
}
