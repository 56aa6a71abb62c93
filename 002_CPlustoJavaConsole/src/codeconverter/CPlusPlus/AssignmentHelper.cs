/// <summary>
/// Rewrites parts of a C++ assignment line for Java, given the assigned expression's span. A value
/// is read only when nothing but whitespace precedes start and the next non-space after end is "="
/// but not "==". ConvertArrayAssignment adds ".clone()" to a qualified-identifier source.
/// ConvertReferenceAssignment drops a leading "&amp;" or turns NULL, nullptr, or 0 for strings and
/// arrays into null, and reports whether it changed the line. ConvertCopyAssignment turns a copy
/// call whose first argument is the expression into "expression = source", or turns a
/// three-argument memcpy into System.arraycopy, and moves start and end to the expression's new
/// place.
/// </summary>
internal static class AssignmentHelper
{
	public static void ConvertArrayAssignment(ref string line, string expression, ref int start, ref int end)
	{
		string source = GetAssignedValue(line, start, end, out int valueStart);
		if (source.Length > 0 && IdentifierHelper.IsQualifiedIdentifier(source) && source != "null" && source != "nullptr" && source != "NULL")
		{
			line = line.Substring(0, valueStart) + " " + source + ".clone();";
		}
	}

	public static bool ConvertReferenceAssignment(ref string line, string expression, bool isStringOrArray, ref int start, ref int end)
	{
		string value = GetAssignedValue(line, start, end, out int valueStart);
		if (value.Length == 0)
		{
			return false;
		}
		string converted = value;
		if (value.StartsWith("&") && !value.StartsWith("&&"))
		{
			converted = value.Substring(1).TrimStart();
		}
		else if (value == "NULL" || value == "nullptr" || (isStringOrArray && value == "0"))
		{
			converted = "null";
		}
		if (converted == value)
		{
			return false;
		}
		line = line.Substring(0, valueStart) + " " + converted + ";";
		return true;
	}

	public static void ConvertCopyAssignment(ref string line, string expression, ref int start, ref int end)
	{
		string before = line.Substring(0, start).TrimEnd();
		string call = "";
		foreach (string copyFunction in new[] { "strcpy(", "wcscpy(", "std::strcpy(", "memcpy(", "std::memcpy(" })
		{
			if (before.EndsWith(copyFunction))
			{
				call = copyFunction;
			}
		}
		if (call.Length == 0)
		{
			return;
		}
		int openIndex = before.Length - 1;
		int closeIndex = ParenthesesHelper.IndexOfMatchingCloseBracket(line, openIndex);
		if (closeIndex < 0)
		{
			return;
		}
		string[] arguments = StringHelperCPlus.GetCommaSeparatedListFromParenthesesQuoteOrTemplateArgumentSeparator(line.Substring(openIndex + 1, closeIndex - openIndex - 1), ',', true);
		if (arguments.Length < 2 || arguments[0] != expression)
		{
			return;
		}
		int callStart = before.Length - call.Length;
		string replacement = call.EndsWith("memcpy(") && arguments.Length == 3
			? "System.arraycopy(" + arguments[1] + ", 0, " + expression + ", 0, " + arguments[2] + ")"
			: expression + " = " + arguments[1];
		line = line.Substring(0, callStart) + replacement + line.Substring(closeIndex + 1);
		start = replacement.StartsWith(expression) ? callStart : callStart + ("System.arraycopy(" + arguments[1] + ", 0, ").Length;
		end = start + expression.Length;
	}

	private static string GetAssignedValue(string line, int start, int end, out int valueStart)
	{
		valueStart = -1;
		if (end >= line.Length || StringHelperCPlus.NextNonSpaceChar(line, end) != '=' || line.Substring(0, start).Trim().Length > 0)
		{
			return "";
		}
		int equalsIndex = line.IndexOf('=', end);
		if (equalsIndex + 1 < line.Length && line[equalsIndex + 1] == '=')
		{
			return "";
		}
		valueStart = equalsIndex + 1;
		return line.Substring(valueStart).Trim().TrimEnd(';').TrimEnd();
	}
}
