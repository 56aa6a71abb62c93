/// <summary>
/// Rewrites access to a C++ member within one source line into getter and setter calls, and renames
/// calls by argument count. An access after '.' or '-&gt;' is converted, with '-&gt;' becoming '.';
/// increments and compound assignments become a setter wrapping the getter, plain assignment
/// becomes a setter, and any other use becomes a getter. An assigned value ends at the first
/// top-level ';' or ',' or an unmatched closing bracket, skipping quoted literals. The rename
/// touches only unqualified calls whose argument count matches.
/// </summary>
internal static class _g2608
{
	private static readonly string[] CompoundAssignments = { "<<=", ">>=", "+=", "-=", "*=", "/=", "%=", "&=", "|=", "^=" };

	internal static void _g2612(ref string line, int accessStart, string propertyName, string getterPrefix, string setterPrefix)
	{
		int accessIndex = accessStart;
		while (accessIndex < line.Length && line[accessIndex] == ' ')
		{
			accessIndex++;
		}
		bool isArrow = string.CompareOrdinal(line, accessIndex, "->", 0, 2) == 0;
		if (!isArrow && (accessIndex >= line.Length || line[accessIndex] != '.'))
		{
			return;
		}
		int nameStart = accessIndex + (isArrow ? 2 : 1);
		while (nameStart < line.Length && line[nameStart] == ' ')
		{
			nameStart++;
		}
		// The name must match exactly and must not be the prefix of a longer identifier, so
		// "sizeX" does not match "size".
		if (string.CompareOrdinal(line, nameStart, propertyName, 0, propertyName.Length) != 0 || IsIdentifierChar(line, nameStart + propertyName.Length))
		{
			return;
		}
		if (isArrow)
		{
			line = line.Substring(0, accessIndex) + "." + line.Substring(accessIndex + 2);
			// Two characters became one, so the name start moves left by one.
			nameStart--;
		}
		_g2615(ref line, propertyName, getterPrefix + propertyName, setterPrefix + propertyName, nameStart);
	}

	internal static void _g2615(ref string line, string memberName, string getterName, string setterName, int position)
	{
		int afterName = position + memberName.Length;
		int operatorStart = afterName;
		while (operatorStart < line.Length && line[operatorStart] == ' ')
		{
			operatorStart++;
		}
		string rest = line.Substring(operatorStart);
		if (rest.StartsWith("++") || rest.StartsWith("--"))
		{
			string sign = rest.Substring(0, 1);
			// Example: "obj.Count++;" with prefixes "get" and "set" becomes
			// "obj.setCount(obj.getCount() + 1);".
			line = line.Substring(0, position) + setterName + "(" + LeadingQualifier(line, position) + getterName + "() " + sign + " 1)" + line.Substring(operatorStart + 2);
			return;
		}
		// "<<=" and ">>=" come first in the list, so a shorter operator cannot match their opening
		// characters.
		foreach (string compound in CompoundAssignments)
		{
			if (rest.StartsWith(compound))
			{
				int valueEnd = AssignedValueEnd(line, operatorStart + compound.Length);
				string value = line.Substring(operatorStart + compound.Length, valueEnd - operatorStart - compound.Length).Trim();
				string binaryOperator = compound.Substring(0, compound.Length - 1);
				// Example: "p.Total += x * 2;" becomes "p.setTotal(p.getTotal() + x * 2);".
				line = line.Substring(0, position) + setterName + "(" + LeadingQualifier(line, position) + getterName + "() " + binaryOperator + " " + value + ")" + line.Substring(valueEnd);
				return;
			}
		}
		// "==" is excluded so comparisons fall through to the getter form.
		if (rest.StartsWith("=") && !rest.StartsWith("=="))
		{
			int valueEnd = AssignedValueEnd(line, operatorStart + 1);
			string value = line.Substring(operatorStart + 1, valueEnd - operatorStart - 1).Trim();
			// Example: "a.Size = n;" becomes "a.setSize(n);".
			line = line.Substring(0, position) + setterName + "(" + value + ")" + line.Substring(valueEnd);
			return;
		}
		line = line.Substring(0, position) + getterName + "()" + line.Substring(afterName);
	}

	internal static void _g2619(ref string line, string methodName, string replacement, int argumentCount)
	{
		int position = -1;
		while ((position = _g2940.Copyright_LorriVik_g2991(line, methodName, position + 1, true)) > -1)
		{
			// Calls after '.', "::" or "->" belong to another object or scope and are left alone.
			if (IsQualified(line, position))
			{
				continue;
			}
			int openParen = position + methodName.Length;
			while (openParen < line.Length && line[openParen] == ' ')
			{
				openParen++;
			}
			if (openParen >= line.Length || line[openParen] != '(')
			{
				continue;
			}
			int closeParen = _g222._g250(line, openParen);
			if (closeParen == -1)
			{
				continue;
			}
			string arguments = _g222._g228(line, openParen, closeParen);
			// Empty parentheses count as zero arguments.
			int count = arguments.Length == 0 ? 0 : _g2940.Copyright_LorriVik_g2986(arguments, ',', true).Length;
			if (count != argumentCount)
			{
				continue;
			}
			line = line.Substring(0, position) + replacement + line.Substring(position + methodName.Length);
			// The loop adds one back, so the next search starts just past the inserted text.
			position += replacement.Length - 1;
		}
	}

	private static bool IsIdentifierChar(string text, int index)
	{
		return index < text.Length && (char.IsLetterOrDigit(text[index]) || text[index] == '_');
	}

	private static bool IsQualified(string text, int position)
	{
		int before = position - 1;
		while (before >= 0 && text[before] == ' ')
		{
			before--;
		}
		return before >= 0 && (text[before] == '.' || (text[before] == ':' && before > 0 && text[before - 1] == ':') || (text[before] == '>' && before > 0 && text[before - 1] == '-'));
	}

	/// <summary>
	/// Returns the dotted chain before the name, such as "a.b." for "a.b.Count", so the getter is
	/// called on the same object.
	/// </summary>
	private static string LeadingQualifier(string line, int position)
	{
		int start = position;
		while (start > 0 && (IsIdentifierChar(line, start - 1) || line[start - 1] == '.'))
		{
			start--;
		}
		return line.Substring(start, position - start);
	}

	private static int AssignedValueEnd(string line, int valueStart)
	{
		int depth = 0;
		for (int index = valueStart; index < line.Length; index++)
		{
			char c = line[index];
			if (c == '"' || c == '\'')
			{
				int literalEnd = _g2940._g3000(line, index);
				// If no literal end is found, scanning continues after the quote.
				if (literalEnd > -1)
				{
					index = literalEnd;
				}
			}
			else if (c == '(' || c == '[' || c == '{')
			{
				depth++;
			}
			else if (c == ')' || c == ']' || c == '}')
			{
				if (depth == 0)
				{
					return index;
				}
				depth--;
			}
			else if ((c == ';' || c == ',') && depth == 0)
			{
				return index;
			}
		}
		return line.Length;
	}
}
