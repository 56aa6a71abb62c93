#pragma warning disable IDE1006 // Naming Styles
#pragma warning disable IDE0018 // Inline variable declaration
#pragma warning disable IDE0059 // Unnecessary assignment of a value
#pragma warning disable IDE0060 // Remove unused parameter

using System;
using System.Collections.Generic;
using System.Text;

internal static partial class _g3105
{
/// <summary>
/// Walks backward from position to find where the expression that ends there begins, and puts that
/// index in start. Each pass finds the nearest delimiter before i. A ')' or ']' jumps to the index
/// _g222._g235 returns for it and the scan goes on, so whole bracket groups are stepped over. Any
/// other delimiter ends the scan, as does '=' when stopAtAssignment is set. Example with
/// stopAtAssignment true on "y = f(a) + b" from 12: ')' at 7 jumps to 5, then '=' at 2 is found,
/// and the space after it gives start 4, the 'f'.
/// </summary>
public static void _g3132(string line, int position, bool stopAtAssignment, out int start)
{
	// start stays -1 only when the App flag at the top of the loop makes the method return early.
	start = -1;
	int index = position;
	char[] delimiters;
	if(stopAtAssignment)
	{
		delimiters = new char[]
		{
			']', ')', '[', '(', ',', '?', ':', '{', '}', '='
		};
	}
	else
	{
		delimiters = new char[]
		{
			']', ')', '[', '(', ',', '?', ':', '{', '}'
		};
	}

	// LastIndexOfAny searches from i - 1 down to 0, so the delimiter at i itself is never found
	// again; the loop ends when nothing is found or i reaches 0.
	for(int i = index; i > 0 && (index = line.LastIndexOfAny(delimiters, i - 1)) > -1; i = index)
	{
		if(App.Copyright_LorriVik_g131)
		{
			return;
		}
		if(index >= i)
		{
			break;
		}
		if(App._g89)
		{
		//this condition handles a multi-line select statement that follows a return/if
			int selectIndex = _g2940.Copyright_LorriVik_g2991(line, "Select", index, true);
			// The "Select" word counts only if it lies before the current scan point i; start is
			// then set just after it, skipping one following space.
			if(selectIndex > -1 && selectIndex < i)
			{
				int afterSelect = selectIndex + "select".Length;
				if(line[afterSelect] == ' ')
				{
					start = afterSelect + 1;
				}
				else
				{
					start = afterSelect;
				}
				return;
			}
		}

		char delimiter = line[index];
		// When stopAtAssignment is false, '=' is not in the delimiter set and cannot reach this
		// branch.
		if (stopAtAssignment && delimiter == '=')
		{
			// A '=' preceded by '!', '=', '<' or '>' is part of a comparison such as != or >=.
			// Stepping index back one makes the next search begin before the two-character
			// operator, so it is not taken for an assignment.
			if(index > 0)
			{
			//eliminate variable comparison statement
				if (line[index - 1] == '!' || line[index - 1] == '=' || line[index - 1] == '<' || line[index - 1] == '>')
				{
					index--;
					i = index;
					continue;
				}
			}
			// The operand begins after the '='; a single space after it is skipped so start points
			// at the first character of the right-hand side.
			if(line[index + 1] == ' ')
			{
				start = index + 2;
			}
			else
			{
				start = index + 1;
			}
			return;
		}
		else if(delimiter == ')' || delimiter == ']')
		{
			if(delimiter == ')')
			{
				// The '(' index comes from _g222._g235; scanning resumes from there so the
				// arguments inside the group are never examined as delimiters.
				int openIndex = _g222._g235(line, index);
				if(App._g103)
				{
				//check for Function/Sub func() - indicating that we've hit the beginning of a multi-line statement
					string word = _g2253._g2259(line, openIndex - 1);
					// When the word before the '(' is Function or Sub, the bracket group is a
					// declaration's parameter list, so the expression starts right after the ')'.
					if(word == "Function" || word == "Sub")
					{
						start = index + 1;
						return;
					}
				}

				index = openIndex;
			}
			else if(delimiter == ']')
			{
				index = _g222._g235(line, index);
			}
			// A bracket group that opens at index 0 leaves nothing further to scan, so control
			// falls through to the keyword checks below.
			if(index == 0)
			{
				break;
			}
			i = index;
		}
		else
		{
			// Reaching this branch means an unmatched '(' or '[', or a ',', '?', ':', '{' or '}';
			// the expression starts immediately after it, with no space skipped.
			start = index + 1;
			return;
		}
	}

	// Fallback when no delimiter stops the scan: start is the end of leading indentation, moved
	// past a leading keyword and one space. Example: "    return x" gives 4 + 6 + 1 = 11, the
	// index of 'x'.
	if(App._g89 && _g2940._g2968(line, 0, "yield return", true, false))
	{
		start = line.Length - line.TrimStart().Length + "yield return".Length + 1;
	}
	else if(_g2940._g2968(line, 0, "if", true, true))
	{
		start = line.Length - line.TrimStart().Length + "if".Length + 1;
	}
	else if(_g2940._g2968(line, 0, "else if", true, true))
	{
		start = line.Length - line.TrimStart().Length + "else if".Length + 1;
	}
	else if(_g2940._g2968(line, 0, "return", true, true))
	{
		start = line.Length - line.TrimStart().Length + "return".Length + 1;
	}
	else if(_g2940._g2968(line, 0, "throw", true, true))
	{
		start = line.Length - line.TrimStart().Length + "throw".Length + 1;
	}
	else
	{
		start = line.Length - line.TrimStart().Length;
	}
}

/// <summary>
/// Returns the index of the next colon at or after startIndex, or -1.
/// </summary>
public static int _g3133(string text, int startIndex)
{
	// With App._g109 a "::" pair is skipped, so only a lone colon is returned. Example: "a::b:c"
	// from 0 finds 1, sees ':' at 2, jumps past it and then returns 4. This branch starts its
	// search at startIndex + 1, the other at startIndex.
	if(App._g109)
	{
	//account for cases with a single colon in the text
		int index = startIndex;
		while((index = _g2940._g2989(text, ':', index + 1)) > -1)
		{
			if(index + 1 >= text.Length || text[index + 1] != ':')
			{
				break;
			}
			index++;
		}
		return index;
	}
return _g2940._g2989(text, ':', startIndex);
}

/// <summary>
/// Scans forward from position to find the last index of the expression that starts there; end
/// receives it. Bracket groups and string literals are stepped over, and any other delimiter ends
/// the expression at the character before it. Example: "f(a, b), c" from 0 finds '(' at 1, jumps to
/// ')' at 6, then stops at ',' at 7, giving end 6.
/// </summary>
public static void _g3134(string line, int position, out int end)
{
	end = -1;
	int index = position;
	char[] delimiters = new char[]
	{
		'[', '(', ']', ')', ',', '"', '{', '}', ':'
	};

	int searchFrom = index;
	// Each search starts after searchFrom, and the result must lie past it; the loop ends when no
	// delimiter is found or the line is used up.
	while(line.Length > searchFrom + 1 && (index = line.IndexOfAny(delimiters, searchFrom + 1)) > searchFrom)
	{
		if(App.Copyright_LorriVik_g131)
		{
			return;
		}

		char delimiter = line[index];
		// With App._g109 a "::" pair is part of a qualified name, not a delimiter, so the search
		// resumes after its second colon.
		if(App._g109 && delimiter == ':' && index + 1 < line.Length && line[index + 1] == ':')
		{
			searchFrom = index + 1;
			continue;
		}

		// '{' is stepped over as a group only when App._g102 is set; otherwise it ends the
		// expression like ',' or ')'.
		if(delimiter == '(' || delimiter == '[' || delimiter == '"' || (delimiter == '{' && App._g102))
		{
			if(delimiter == '(')
			{
				index = _g222._g230(line, index);
			}
			else if(delimiter == '[')
			{
				index = _g222._g230(line, index);
			}
			else if(delimiter == '"')
			{
				// For a '"' the length of the literal text _g2940._g2978 extracts from there moves
				// index onto its last character.
				index = index + _g2940._g2978(line.Substring(index)).Length - 1;
			}
			else if(delimiter == '{')
			{
				index = _g222._g230(line, index);
			}

			// A jump that lands at or beyond the end of the line stops the loop and falls through
			// to the end-of-line result.
			if(index >= line.Length)
			{
				break;
			}
			searchFrom = index;
			continue;
		}

		// The delimiter itself is excluded; end is the last character of the expression.
		end = index - 1;
		return;
	}

	// No stopping delimiter was found, so the expression runs to the end of the line; with
	// App._g103 a trailing " Then" is excluded.
	if(App._g103)
	{
		if(_g2940._g2969(line, line.Length - 1, " Then", true, true))
		{
			end = line.Length - " Then".Length - 1;
		}
		else
		{
			end = line.Length - 1;
		}
	}
	else
	{
		end = line.Length - 1;
	}
}

/// <summary>
/// Removes redundant comparisons of a null test with a boolean, keeping or inverting the test.
/// Examples: "x == null == false" becomes "x != null"; with App._g103, "Is Nothing = False" becomes
/// "IsNot Nothing". The replacement calls run only when the line contains the null word, and in the
/// second branch also an '='.
/// </summary>
public static void _g3135(ref string line)
{
	if(App._g103)
	{
		if(Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(line, "Nothing") > -1)
		{
			line = _g2940._g2983(line, "IsNot Nothing = True", "IsNot Nothing", true, true);
			line = _g2940._g2983(line, "Is Nothing = True", "Is Nothing", true, true);
			line = _g2940._g2983(line, "IsNot Nothing = False", "Is Nothing", true, true);
			line = _g2940._g2983(line, "Is Nothing = False", "IsNot Nothing", true, true);
		}
	}
	else if(line.IndexOf('=') > -1 && Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(line, "null") > -1)
	{
		line = _g2940._g2983(line, "!= null == true", "!= null", true, true);
		line = _g2940._g2983(line, "== null == true", "== null", true, true);
		line = _g2940._g2983(line, "!= null == false", "== null", true, true);
		line = _g2940._g2983(line, "== null == false", "!= null", true, true);
	}
}

/// <summary>
/// Returns the index of the next '{' after position at the same nesting level that _g222._g245
/// reports for position, or -1 when there is none.
/// </summary>
public static int Copyright_LorriVik_g3136(string line, int position)
{
	int index = position;
	int level = _g222._g245(line, position);
	while((index = _g2940._g2989(line, '{', index + 1)) > -1)
	{
		// Braces at other nesting levels are passed over; the first brace at the starting level
		// ends the search.
		if(level == _g222._g245(line, index))
		{
			int newIndex = _g2940.Copyright_LorriVik_g2991(line, Copyright_LorriVik_g2436._g2472, position + 1, true);
			// If the keyword _g2472 appears between position and that brace at the same level, the
			// brace is treated as belonging to that expression and -1 is returned.
			if(newIndex > -1 && newIndex < index && _g222._g245(line, newIndex) == _g222._g245(line, index))
			{
				index = -1;
			}
			break;
		}
	}
	return index;
}

/// <summary>
/// Tells whether the '?' at questionMarkIndex starts a conditional expression. The operand after it
/// is read at BitwiseAndLogicalOrHigher precedence, so the scan stops at ':'. The result is true
/// only when the next character reported after that operand is ':'.
/// </summary>
public static bool _g3137(string line, int questionMarkIndex)
{
	string trueExpression = _g3165(line, questionMarkIndex, _g3103.BitwiseAndLogicalOrHigher);
	if(trueExpression.Length > 0)
	{
		int afterExpression = Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(line, trueExpression, questionMarkIndex + 1) + trueExpression.Length;
		if(afterExpression < line.Length && _g2940._g3005(line, afterExpression) == ':')
		{
			return true;
		}
	}

	return false;
}

/// <summary>
/// Splits a line of the form "condition ? a : b" whose condition begins the line. On success the
/// two branch texts and their start indexes are returned. On any failure all four outputs are -1 or
/// empty and false is returned. Example: "c ? x : y" gives trueStart 4 with "x" and falseStart 8
/// with "y".
/// </summary>
public static bool _g3138(string line, out int trueStart, out string trueExpression, out int falseStart, out string falseExpression)
{
	int questionMarkIndex = _g2940._g2989(line, '?', 0);
	string condition = _g3164(line, questionMarkIndex, _g3103.BitwiseAndLogicalOrHigher).Trim();
	// The condition must be non-empty and the line must begin with it, so a '?' deeper inside a
	// larger expression is rejected.
	if(condition.Length > 0 && _g2940._g2968(line, 0, condition, true, true))
	{
		string whenTrue = _g3165(line, questionMarkIndex, _g3103.BitwiseAndLogicalOrHigher).Trim();
		if(whenTrue.Length > 0)
		{
			int whenTrueStart = Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(line, whenTrue, questionMarkIndex + 1);
			int whenTrueEnd = whenTrueStart + whenTrue.Length;
			// The colon is located with IndexOf after the check, because spaces may lie between
			// the true branch and the ':'.
			if(whenTrueEnd < line.Length && _g2940._g3005(line, whenTrueEnd) == ':')
			{
				int colonIndex = line.IndexOf(':', whenTrueEnd);
				string whenFalse = _g3165(line, colonIndex, _g3103.BitwiseAndLogicalOrHigher).Trim();
				if(whenFalse.Length > 0)
				{
					trueStart = whenTrueStart;
					trueExpression = whenTrue;
					falseStart = Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(line, whenFalse, colonIndex + 1);
					falseExpression = whenFalse;
					return true;
				}
			}
		}
	}

	trueStart = -1;
	trueExpression = "";
	falseStart = -1;
	falseExpression = "";
	return false;
}

/// <summary>
/// Tells whether the text from start to end is wrapped in parentheses that are not a call or a
/// generic argument list. The character before the '(' must not be one _g2253._g2255 accepts, nor
/// ')' or '&gt;'. Because start - 1 must be greater than 0, a '(' at index 0 never qualifies.
/// </summary>
public static bool _g3139(string line, int start, int end)
{
	if(start - 1 > 0 && line[start - 1] == '(' && end < line.Length && line[end] == ')')
	{
		if(start - 1 == 0)
		{
			return true;
		}
		char c = _g2940._g3007(line, start - 2);
		if(!_g2253._g2255(c) && c != ')' && c != '>')
		{
			return true;
		}
	}
	return false;
}

/// <summary>
/// Tells whether the operator at position is the last thing in the line. That holds when position
/// is at the end, ignoring trailing ';' and spaces, or when the operand read after it covers all
/// remaining text. -1 returns false.
/// </summary>
public static bool _g3140(string line, int position)
{
	if(position == -1)
	{
		return false;
	}
	if(position == line.TrimEnd(';', ' ').Length)
	{
		return true;
	}
	if(_g3165(line, position, _g3103.None).Trim().Length == line.Substring(position + 1).TrimStart().TrimEnd(';', ' ').Length)
	{
		return true;
	}
	return false;
}

/// <summary>
/// Convenience overload that discards the type arguments.
/// </summary>
public static int Copyright_LorriVik_g3141(string line, int position, string name)
{
	string typeArguments;
	return Copyright_LorriVik_g3141(line, position, name, out typeArguments);
}

/// <summary>
/// Returns the index of the '(' that opens the argument list after name, which begins at position,
/// or -1. Generic arguments in angle brackets may come between; with App._g108 a parenthesised "(Of
/// ...)" group followed by a second '(' may too. That text goes to typeArguments. Example:
/// "Foo&lt;int&gt;(x)" at 0 gives typeArguments "&lt;int&gt;" and returns 8.
/// </summary>
public static int Copyright_LorriVik_g3141(string line, int position, string name, out string typeArguments)
{
	typeArguments = "";
	int afterName = position + name.Length;
	if(afterName < line.Length)
	{
		bool hasGenericArguments = false;
		char c = _g2940._g3005(line, afterName);
		if(c == '<')
		{
			int openIndex = line.IndexOf('<', afterName);
			int closeIndex = _g222._g252(line, openIndex);
			// An unclosed '<' or one whose '>' ends the line cannot be followed by an argument
			// list, so -1 is returned.
			if(closeIndex == -1)
			{
				return -1;
			}
			if(closeIndex == line.Length - 1)
			{
				return -1;
			}
			hasGenericArguments = true;
			typeArguments = line.Substring(openIndex, 1 + closeIndex - openIndex);
			c = _g2940._g3005(line, closeIndex + 1);
		}

		if(c == '(')
		{
			int parenIndex = line.IndexOf('(', afterName);
			// With App._g108 and no angle-bracket arguments, a "(Of " group is type arguments, not
			// call arguments; the call's '(' must follow directly after it.
			if(App._g108 && !hasGenericArguments)
			{
				if(_g2940._g2968(line, parenIndex, "(Of ", false, true))
				{
					int ofEnd = _g222._g230(line, parenIndex);
					if(ofEnd == -1)
					{
						return -1;
					}
					if(ofEnd + 1 < line.Length && _g2940._g3005(line, ofEnd + 1) == '(')
					{
						typeArguments = line.Substring(parenIndex, 1 + ofEnd - parenIndex);
						return line.IndexOf('(', ofEnd + 1);
					}
					return -1;
				}
				else
				{
					return parenIndex;
				}
			}
			return parenIndex;
		}
		return -1;
	}
	return -1;
}

/// <summary>
/// Splits a type name into its base name and the type-argument text. The split is at the first
/// '&lt;' when the name ends with '&gt;', or, with App._g108, at the first '(' when it ends with
/// ')'. Example: "Dictionary&lt;string, int&gt;" gives "Dictionary" and "&lt;string, int&gt;".
/// Otherwise typeArguments is empty.
/// </summary>
public static void _g3142(string typeName, out string baseType, out string typeArguments)
{
	if(App._g109)
	{
	//assume the * is an indirection symbol and not a multiply
		typeName = typeName.TrimEnd('*', ' ');
	}

	if(Copyright_LorriVik_g2916._g2923(typeName, '>'))
	{
		int openIndex = typeName.IndexOf('<');
		if(openIndex == -1)
		{
			baseType = typeName;
			typeArguments = "";
			return;
		}
		baseType = typeName.Substring(0, openIndex).TrimEnd();
		typeArguments = typeName.Substring(openIndex);
		return;
	}

	if (App._g108 && Copyright_LorriVik_g2916._g2923(typeName, ')'))
	{
		int parenIndex = typeName.IndexOf('(');
		if(parenIndex == -1)
		{
			baseType = typeName;
			typeArguments = "";
			return;
		}
		baseType = typeName.Substring(0, parenIndex).TrimEnd();
		typeArguments = typeName.Substring(parenIndex);
		return;
	}
baseType = typeName;
	typeArguments = "";
}

/// <summary>
/// Splits an expression into its name, type-argument text and argument or index text; each output
/// is empty when that part is absent. Examples: "list[i]" gives name "list" and arguments "[i]";
/// "Map&lt;K,V&gt;" gives name "Map" and typeArguments "&lt;K,V&gt;". Blank input gives all three
/// empty.
/// </summary>
public static void _g3143(string expression, out string name, out string typeArguments, out string arguments)
{
	typeArguments = "";
	arguments = "";
	expression = expression.Trim();
	if(expression.Length == 0)
	{
		name = "";
		return;
	}
	// This branch handles a trailing ')' that _g222._g240 pairs with an opener; a pair starting at
	// 0 leaves the whole expression as the name.
	if(App._g108 && expression[expression.Length - 1] == ')')
	{
		int openIndex = _g222._g240(expression, expression.Length - 1);
		if(openIndex > -1)
		{
			if(openIndex == 0)
			{
				name = expression;
			}
			else if(_g2940._g2968(expression, openIndex, "(Of ", true, true))
			{
				name = expression.Substring(0, openIndex).TrimEnd();
				int ofEnd = _g222._g230(expression, openIndex);
				typeArguments = expression.Substring(openIndex, 1 + ofEnd - openIndex);
				if(ofEnd < expression.Length - 1 && _g2940._g3005(expression, ofEnd + 1) == '(')
				{
					arguments = expression.Substring(ofEnd + 1).TrimStart();
				}
			}
			else
			{
				// An ordinary argument list: the text before it may itself end in angle-bracket
				// type arguments, which are split off.
				string beforeArguments = expression.Substring(0, openIndex).TrimEnd();
				if(Copyright_LorriVik_g2916._g2923(beforeArguments, '>'))
				{
					int genericStart = _g222._g253(beforeArguments, beforeArguments.Length - 1);
					if(genericStart > -1)
					{
						typeArguments = beforeArguments.Substring(genericStart);
						name = beforeArguments.Substring(0, genericStart).TrimEnd();
					}
					else
					{
						name = beforeArguments;
					}
				}
				else
				{
					name = beforeArguments;
				}
				arguments = expression.Substring(openIndex);
			}
		}
		else
		{
			name = expression;
		}
	}
	else
	{
		string withoutIndex;
		// A trailing index in square brackets is split off first so that the generic check looks
		// only at the name part.
		if(expression[expression.Length - 1] == ']')
		{
			int bracketIndex = _g222._g240(expression, expression.Length - 1);
			if(bracketIndex > -1)
			{
				arguments = expression.Substring(bracketIndex);
				withoutIndex = expression.Substring(0, bracketIndex).TrimEnd();
			}
			else
			{
				withoutIndex = expression;
			}
		}
		else
		{
			withoutIndex = expression;
		}
		int closeIndex = withoutIndex.LastIndexOf('>');
		if(closeIndex > 0)
		{
			// With App._g109 a '>' preceded by '-' is a "->" token, not the end of type arguments,
			// so no split is made.
			if(!App._g109 || withoutIndex[closeIndex - 1] != '-')
			{
			//look for a C++ generic
				int genericStart = _g222._g253(withoutIndex, closeIndex);
				if(genericStart > -1)
				{
					string baseName = withoutIndex.Substring(0, genericStart).TrimEnd();
					string genericPart = withoutIndex.Substring(genericStart);
					typeArguments = genericPart;
					name = baseName;
				}
				else
				{
					name = withoutIndex;
				}
			}
			else
			{
				name = withoutIndex;
			}
		}
		else
		{
			name = withoutIndex;
		}
	}
}

/// <summary>
/// Removes the space between a name and a following '(' unless the text before the '(' is a
/// statement keyword or ends with an operator-like word. The whole prefix up to the '(' is trimmed
/// and compared, so switch cases match only when the keyword is the entire prefix. Examples: "foo
/// (x)" becomes "foo(x)"; "if (x)" is kept.
/// </summary>
public static void _g3144(ref string line)
{
	int index = -1;
	// A '(' at index 0 or 1 ends the scan, since no space-plus-name can precede it.
	while((index = _g2940._g2989(line, '(', index + 1)) > 1)
	{
		if(line[index - 1] != ' ')
		{
			// With App._g99 and no space before the '(', a preceding "Of" word gets one inserted;
			// index moves so the same '(' is not found again.
			if(App._g99)
			{
			//handle case with no space before opening parentheses
				string before = line.Substring(0, index);
				if(_g2940._g2969(before, before.Length - 1, "Of", false, true))
				{
					line = line.Insert(index, " ");
					index++;
				}
			}
			continue;
		}
		// Only a space preceded by a letter, digit or '_' is a candidate; spaces after operators
		// or brackets are never removed.
		if(_g2253.Copyright_LorriVik_g2256(line[index - 2]) || char.IsDigit(line[index - 2]) || line[index - 2] == '_')
		{
			string preceding = line.Substring(0, index).Trim();
			bool keepSpace = false;
			if(App._g99)
			{
				// With App._g99, a name ending in '$' leaves keepSpace false, so the space is
				// removed.
				if(line[index - 2] != '$')
				{
					switch(preceding)
					{
						case "If":
						case "ElseIf":
						case "Select":
						case "Return":
						case "Do While":
						case "Do Until":
						case "For Each":
						case "While":
						case "Using":
						case "Throw":
						case "Yield":
						case "Loop Until":
						case "Loop While":
						case "For":
						case "Select Case":
						case "Case":
							keepSpace = true;
							break;
						default:
							keepSpace =
							   _g2940._g2969(preceding, preceding.Length - 1, "In", false, true) ||
							   _g2940._g2969(preceding, preceding.Length - 1, "To", false, true) ||
							   _g2940._g2969(preceding, preceding.Length - 1, "Step", false, true) ||
							   _g2940._g2969(preceding, preceding.Length - 1, "Not", false, true) ||
							   _g2940._g2969(preceding, preceding.Length - 1, "Is", false, true) ||
							   _g2940._g2969(preceding, preceding.Length - 1, "IsNot", false, true) ||
							   _g2940._g2969(preceding, preceding.Length - 1, "TypeOf", false, true) ||
							   _g2940._g2969(preceding, preceding.Length - 1, "As", false, true) ||
							   _g2940._g2969(preceding, preceding.Length - 1, "And", false, true) ||
							   _g2940._g2969(preceding, preceding.Length - 1, "AndAlso", false, true) ||
							   _g2940._g2969(preceding, preceding.Length - 1, "Or", false, true) ||
							   _g2940._g2969(preceding, preceding.Length - 1, "OrElse", false, true) ||
							   _g2940._g2969(preceding, preceding.Length - 1, "Xor", false, true) ||
							   _g2940._g2969(preceding, preceding.Length - 1, "Mod", false, true) ||
							   _g2940._g2969(preceding, preceding.Length - 1, "Of", false, true) ||
							   _g2940._g2969(preceding, preceding.Length - 1, "Where", false, false) ||
							   _g2940._g2969(preceding, preceding.Length - 1, "Select", false, true) ||
							   _g2940._g2969(preceding, preceding.Length - 1, "Group", false, false) ||
							   _g2940._g2969(preceding, preceding.Length - 1, "By", false, false) ||
							   _g2940._g2969(preceding, preceding.Length - 1, "On", false, true) ||
							   _g2940._g2969(preceding, preceding.Length - 1, "Equals", false, false);
							break;
					}
				}
			}
			else
			{
				switch(preceding)
				{
					case "if":
					case "else if":
					case "while":
					case "catch":
					case "throw":
					case "for":
					case "switch":
					case "return":
					case "case":
						keepSpace = true;
						break;
					default:
						// A prefix ending in "while" covers forms such as "do while" or "} while".
						if(Copyright_LorriVik_g2916._g2924(preceding, "while"))
						{
							keepSpace = true;
						}
						else if(App._g102)
						{
							switch(preceding)
							{
								case "using":
								case "fixed":
								case "yield":
								case "foreach":
								case "await foreach":
								case "lock":
								case "when":
								case "yield return":
									keepSpace = true;
									break;
								default:
									keepSpace =
									   Copyright_LorriVik_g2916._g2924(preceding, "public") ||
									   Copyright_LorriVik_g2916._g2924(preceding, "private") ||
									   Copyright_LorriVik_g2916._g2924(preceding, "protected") ||
									   Copyright_LorriVik_g2916._g2924(preceding, "internal") ||
									   Copyright_LorriVik_g2916._g2924(preceding, "static") ||
									   Copyright_LorriVik_g2916._g2924(preceding, "readonly") ||
									   Copyright_LorriVik_g2916._g2924(preceding, "virtual") ||
									   Copyright_LorriVik_g2916._g2924(preceding, "override") ||
									   Copyright_LorriVik_g2916._g2924(preceding, "abstract") ||
									   Copyright_LorriVik_g2916._g2924(preceding, "sealed") ||
									   Copyright_LorriVik_g2916._g2924(preceding, " in") ||
									   _g2940._g2969(preceding, preceding.Length - 1, " as", false, true) ||
									   _g2940._g2969(preceding, preceding.Length - 1, " is", false, true) ||
									   _g2940._g2969(preceding, preceding.Length - 1, " where", false, true) ||
									   _g2940._g2969(preceding, preceding.Length - 1, " select", false, true) ||
									   _g2940._g2969(preceding, preceding.Length - 1, " group", false, true) ||
									   _g2940._g2969(preceding, preceding.Length - 1, " by", false, true) ||
									   _g2940._g2969(preceding, preceding.Length - 1, " on", false, true) ||
									   _g2940._g2969(preceding, preceding.Length - 1, " equals", false, true);
									break;
							}
						}
						else if(App.Copyright_LorriVik_g101 && (preceding == "try" || preceding == "assert" || _g2940._g2969(preceding, preceding.Length - 1, " instanceof", false, true)))
						{
							keepSpace = true;
						}
						break;
				}
			}
			// After removal index steps back so that the next search starts right after the
			// shifted '('.
			if(!keepSpace)
			{
				line = line.Remove(index - 1, 1);
				index--;
			}
		}
	}
}

/// <summary>
/// When the text at position begins with variable followed by '=', rewrites that text as "= " +
/// operatorText + " " + variable + " ". A doubled space after the variable is then collapsed.
/// Returns false and leaves line unchanged otherwise.
/// </summary>
public static bool _g3145(ref string line, string operatorText, string variable, int position)
{
	if(_g2940._g2968(line, position, variable + "=", true, true))
	{
		int variableIndex = Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(line, variable, position);
		line = Copyright_LorriVik_g2916._g2918(line, variableIndex, variable.Length + 1, "= " + operatorText + " " + variable + " ");
		line = _g2940._g2983(line, " " + variable + "  ", " " + variable + " ", false, true);
		return true;
	}
	return false;
}

/// <summary>
/// Splits a one-line initializer with nested braces into indented lines, inserted into lines after
/// index; index is advanced past each one. A line containing "{}" or "{ }" is left alone. The
/// trigger is a '{' together with "}}", or "} }" on its own. Returns true only when the text
/// changed and lines were inserted.
/// </summary>
private static bool SplitNestedBraces(string line, List<string> lines, ref int index, string comment)
{
	if(_g2940._g2989(line, "{}", 0, true) > -1 || _g2940._g2989(line, "{ }", 0, true) > -1)
	{
		return false;
	}
	if(_g2940._g2989(line, '{', 0) > -1 && _g2940._g2989(line, "}}", 0, true) > -1 || _g2940._g2989(line, "} }", 0, true) > -1)
	{
		string original = line;
		List<int> insertedIndexes = new List<int>();
		try
		{
			string indent = _g2940.Copyright_LorriVik_g2961(line);
			int pos = -1;
			int depth = 0;
			int lastPos = -1;
			while((pos = line.IndexOfAny(new char[]
			{
				'{',
				'}'
			}, pos + 1)) > -1)
			{
				// Braces at the start of the trimmed line, and those at positions _g2940._g2997
				// reports, are not treated as structure.
				if(line.Substring(0, pos).TrimStart().Length != 0 && !_g2940._g2997(line, pos))
				{
					if(line[pos] == '{')
					{
						// A '{' whose next structural brace is '}' is an empty pair; it stays on
						// its line, and a comma after it starts a new line at the outer indent.
						bool isEmpty = false;
						int next = pos;
						while((next = line.IndexOfAny(new char[]
						{
							'{',
							'}'
						}, next + 1)) > -1)
						{
							if(!_g2940._g2997(line, next))
							{
								if(line[next] == '}')
								{
									isEmpty = true;
								}
								break;
							}
						}
						string outerIndent = _g2940._g3013(depth);
						if(isEmpty)
						{
							pos = next;
							lastPos = next;
							if(next + 1 < line.Length && _g2940._g3005(line, next + 1) == ',')
							{
								int commaIndex = line.IndexOf(',', next + 1);
								if(commaIndex + 1 < line.Length)
								{
									line = line.Substring(0, commaIndex + 1) + "\r\n" + indent + outerIndent + line.Substring(commaIndex + 1).TrimStart();
								}
							}
						}
						else
						{
							depth++;
							string innerIndent = _g2940._g3013(depth);
							// With App._g103 the '{' stays at the end of its line; otherwise it
							// moves to its own line at the outer indent, and the contents start on
							// the next line one level deeper.
							if(App._g103)
							{
								line = line.Substring(0, pos + 1) + "\r\n" + indent + innerIndent + line.Substring(pos + 1).TrimStart();
							}
							else
							{
								line = line.Substring(0, pos).TrimEnd() + "\r\n" + indent + outerIndent + "{\r\n" + indent + innerIndent + line.Substring(pos + 1).TrimStart();
							}
							// The line text has shifted after the insertion, so pos is found again
							// by searching from lastPos + 1.
							pos = _g2940._g2989(line, '{', lastPos + 1);
						}
					}
					else
					{
						depth--;
						string closeIndent;
						char following;
						if(pos + 1 < line.Length)
						{
							following = _g2940._g3005(line, pos + 1);
						}
						else
						{
							following = '\0';
						}
						// A '}' followed by ';', ')' or the end of the line is the outermost
						// closer; it goes on its own line one level out and the walk stops.
						if(following == ';' || following == ')' || following == '\0')
						{
							closeIndent = _g2940._g3013(depth - 1);
							line = line.Substring(0, pos).TrimEnd() + "\r\n" + indent + closeIndent + line.Substring(pos);
							break;
						}
						closeIndent = _g2940._g3013(depth);
						if(following == ',')
						{
							int commaIndex = line.IndexOf(',', pos + 1);
							if(commaIndex == line.Length - 1)
							{
								line = line.Substring(0, pos).TrimEnd() + "\r\n" + indent + closeIndent + "},";
							}
							else
							{
								line = line.Substring(0, pos).TrimEnd() + "\r\n" + indent + closeIndent + "},\r\n" + indent + closeIndent + line.Substring(commaIndex + 1).TrimStart();
							}
						}
						else if(pos == line.Length - 1)
						{
							line = line.Substring(0, pos).TrimEnd() + "\r\n" + indent + closeIndent + "}";
						}
						else
						{
							string rest = line.Substring(pos + 1).TrimStart();
							// When the rest after '}' starts with '.', a member access follows the
							// object, so it stays attached to the '}'.
							if(Copyright_LorriVik_g2916._g2920(rest, '.'))
							{
								line = line.Substring(0, pos).TrimEnd() + "\r\n" + indent + closeIndent + "}" + rest;
							}
							else
							{
								line = line.Substring(0, pos).TrimEnd() + "\r\n" + indent + closeIndent + "}\r\n" + indent + closeIndent + rest;
							}
						}
						pos = _g2940._g2989(line, '}', lastPos + 1);
					}
					lastPos = pos;
				}
			}
			// An unchanged length means no split happened, so nothing is inserted and false is
			// returned.
			if(line.Length != original.Length)
			{
				string[] newLines = _g2940._g2965(line);
				for(int i = 0; i < newLines.Length; i++)
				{
					index++;
					if(i == newLines.Length - 1)
					{
						// A trailing comment stripped by the caller is re-attached to the last new
						// line after the comment marker _g193.
						if(comment.Length > 0)
						{
							lines.Insert(index, newLines[i] + " " + Copyright_LorriVik_g191._g193 + comment);
						}
						else
						{
							lines.Insert(index, newLines[i]);
						}
					}
					else
					{
						lines.Insert(index, newLines[i]);
					}
					insertedIndexes.Add(index);
				}
				return true;
			}
		}
		catch
		{
			// On an exception, entries at the recorded insertion indexes are removed and the
			// method returns false.
			if(insertedIndexes.Count > 0)
			{
				foreach(int insertedIndex in insertedIndexes)
				{
					lines.RemoveAt(insertedIndex);
				}
			}
		}
	}

	return false;
}

/// <summary>
/// Splits a single-line brace initializer with more than one comma-separated item into a block of
/// lines inserted after index. The text before the '{' goes on one line, then "{", then each item
/// on its own line with the indent unit and a comma on all but the last, then the text from '}' on.
/// Example with App._g88: "p = new P { A = 1, B = 2 };" becomes "p = new P", "{", "A = 1,", "B =
/// 2", "};". Anything that does not fit this form is handed to SplitNestedBraces.
/// </summary>
public static bool _g3147(string line, List<string> lines, ref int index, string comment)
{
	int openIndex = _g2940._g2989(line, '{', 0);
	if(openIndex > -1)
	{
		int closeIndex = _g222._g230(line, openIndex);
		if(closeIndex > -1)
		{
			// A '{' after "is" with App._g102, or the query forms "on new", "equals new" and "}
			// into" with App._g88, are not initializer blocks, so false is returned.
			if(App._g102 && _g2940._g2969(line, openIndex - 1, "is", true, true))
			{
				return false;
			}
			if(App._g88)
			{
				string before = line.Substring(0, openIndex).TrimEnd();
				if(Copyright_LorriVik_g2916._g2924(before, "on new") || Copyright_LorriVik_g2916._g2924(before, "equals new"))
				{
					return false;
				}
				if(_g2940._g2968(line, closeIndex + 1, " into ", false, true))
				{
					return false;
				}
			}
			string contents = _g222._g228(line, openIndex);
			if(contents.Length > 0)
			{
				string[] items = _g2940.Copyright_LorriVik_g2986(contents, ',', false);
				if(items.Length > 1)
				{
					// Splitting needs the first item to start with the _g2472 keyword and a space,
					// or, with the App flags, an "=" in the first item or a "With" before the
					// brace.
					if(_g2940._g2968(items[0], 0, Copyright_LorriVik_g2436._g2472 + " ", true, true) || (App._g89 && (_g2940._g2969(line, openIndex - 1, "With", true, true) || _g2940._g2989(items[0], '=', 0) > -1) || App._g88 && _g2940._g2989(items[0], '=', 0) > -1))
					{
						string closing = line.Substring(closeIndex).TrimStart();
						string indent = _g2940.Copyright_LorriVik_g2961(line);
						index++;
						lines.Insert(index, line.Substring(0, openIndex).TrimEnd());
						index++;
						lines.Insert(index, indent + "{");
						for(int i = 0; i < items.Length; i++)
						{
							index++;
							if(i < items.Length - 1)
							{
								lines.Insert(index, indent + _g3662._g3673 + items[i].Trim() + ",");
							}
							else
							{
								lines.Insert(index, indent + _g3662._g3673 + items[i].Trim());
							}
						}
						index++;
						lines.Insert(index, indent + closing);
						return true;
					}
				}
			}
		}
	}
	return SplitNestedBraces(line, lines, ref index, comment);
}

/// <summary>
/// Searches forward from startIndex, over at most maxLines lines counting blank ones, for a line
/// matching searchText. Blank lines and lines starting with the comment marker _g194 are skipped.
/// Because count is raised before the test, maxLines 1 examines only startIndex. foundIndex is the
/// match or -1.
/// </summary>
public static bool _g3148(IReadOnlyList<string> lines, string searchText, int startIndex, int maxLines, bool exactMatch, bool startsWith, out int foundIndex)
{
	int count = 0;
	for(int i = startIndex; i < lines.Count; i++)
	{
		string line = lines[i].Trim();
		count++;
		if(count > maxLines)
		{
			break;
		}
		if(line.Length != 0 && !Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(line, Copyright_LorriVik_g191._g194))
		{
			// For exact and contains searches a trailing comment is stripped first; a starts-with
			// search checks the raw trimmed line.
			if(!startsWith)
			{
				string comment;
				Copyright_LorriVik_g191._g200(ref line, out comment);
			}
			if(App._g102 || App._g100)
			{
				// A leading attribute in square brackets is removed before comparing, unless
				// searchText itself starts with '['. A line that is only an attribute is skipped.
				if((exactMatch || startsWith) && Copyright_LorriVik_g2916._g2920(line, '[') && !Copyright_LorriVik_g2916._g2920(searchText, '['))
				{
					int attributeStart = line.IndexOf('[');
					int attributeEnd = _g222._g230(line, attributeStart);
					if(attributeEnd > -1)
					{
						if(attributeEnd == line.Length - 1)
						{
							line = "";
							continue;
						}
						line = line.Substring(attributeEnd + 1);
					}
				}
			}
			if(exactMatch)
			{
				// With App._g99 an exact match ignores case; otherwise it is ordinal.
				if(App._g99)
				{
					if(string.Equals(line, searchText, StringComparison.OrdinalIgnoreCase))
					{
						foundIndex = i;
						return true;
					}
					continue;
				}
				if(line.Length == searchText.Length && line == searchText)
				{
					foundIndex = i;
					return true;
				}
				continue;
			}
			else
			{
				if(startsWith)
				{
					if(_g2940._g2968(line, 0, searchText, false, !App._g99))
					{
						foundIndex = i;
						return true;
					}
					continue;
				}
				else if(_g2940._g2989(line, searchText, 0, !App._g99) > -1)
				{
					foundIndex = i;
					return true;
				}
			}
		}
	}

	foundIndex = -1;
	return false;
}

/// <summary>
/// Normalises spacing after name so that its '=' or '==' is surrounded by single spaces. The order
/// matters. Example: "x==1" first becomes "x = =1" at the second call, the fourth call restores "x
/// ==1", and the sixth gives "x == 1". The first call widens "x = 1" to "x =  1", which the third
/// collapses again.
/// </summary>
public static void _g3149(ref string line, string name)
{
	if(line.IndexOf('=') > -1 && Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(line, name) > -1)
	{
		line = _g2940._g2983(line, name + " =", name + " = ", true, true);
		line = _g2940._g2983(line, name + "=", name + " = ", true, true);
		line = _g2940._g2983(line, name + " =  ", name + " = ", true, true);
		line = _g2940._g2983(line, name + " = =", name + " ==", true, true);
		line = _g2940._g2983(line, name + " = >", name + " =>", true, true);
		line = _g2940._g2983(line, name + " ==", name + " == ", true, true);
		line = _g2940._g2983(line, name + " ==  ", name + " == ", true, true);
	}
}

/// <summary>
/// Reduces a type name to its last dotted segment with any type arguments removed. Example:
/// "System.Collections.Generic.List&lt;int&gt;" gives "List". With App._g109, "::" counts as a dot,
/// so "std::map" gives "map"; without it the name has no dot and comes back whole.
/// </summary>
public static string _g3150(string typeName)
{
	if(App._g109)
	{
		typeName = typeName.Replace("::", ".");
	}
	if(Copyright_LorriVik_g2916._g2923(typeName, '>'))
	{
		int genericStart = _g222._g253(typeName, typeName.Length - 1);
		if(genericStart > -1)
		{
			typeName = typeName.Substring(0, genericStart).TrimEnd();
		}
	}
	else if (App._g108 && Copyright_LorriVik_g2916._g2923(typeName, ')'))
	{
		int ofStart = _g222._g235(typeName, typeName.Length - 1);
		if(ofStart > -1)
		{
			typeName = typeName.Substring(0, ofStart).TrimEnd();
		}
	}
int lastDot = typeName.LastIndexOf('.');
	if(lastDot > -1)
	{
		return typeName.Substring(lastDot + 1);
	}
	return typeName;
}

/// <summary>
/// Tells whether the line, after one optional leading '(', is a simple assignment: a word that
/// _g2253._g2258 accepts, then '=', with the next character not another '='.
/// </summary>
public static bool Copyright_LorriVik_g3151(string line)
{
	if(line.Length > 0 && line[0] == '(')
	{
		line = line.Substring(1).TrimStart();
	}
	string word = _g2253._g2263(line, 0);
	if(_g2253._g2258(word))
	{
		int afterWord = Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(line, word) + word.Length;
		if(_g2940._g2968(line, afterWord, '=', true))
		{
			int equalsIndex = line.IndexOf('=', afterWord);
			if(line[equalsIndex + 1] != '=')
			{
				return true;
			}
		}
	}

	return false;
}

/// <summary>
/// Convenience overload that discards the found indexes.
/// </summary>
public static bool _g3152(IReadOnlyList<string> lines, int startIndex)
{
	int elseIndex;
	int elseIfIndex;
	return _g3152(lines, startIndex, out elseIndex, out elseIfIndex);
}

/// <summary>
/// Scans from startIndex for an else or elif directive belonging to the current conditional block,
/// and puts its index in elseIndex or elseIfIndex. Nested #if blocks raise depth so their branches
/// are ignored. Reaching the closing directive at depth 0, or the end of the list, returns false.
/// </summary>
public static bool _g3152(IReadOnlyList<string> lines, int startIndex, out int elseIndex, out int elseIfIndex)
{
	elseIndex = -1;
	elseIfIndex = -1;
	int depth = 0;
	// With App._g108 both directive spellings are accepted on trimmed lines. The "#ElseIf" test
	// must precede "#Else", because "#Else" is also the start of "#ElseIf".
	if(App._g108)
	{
		for(int i = startIndex; i < lines.Count; i++)
		{
			string line = lines[i].Trim();
			if(Copyright_LorriVik_g2916._g2920(line, '#'))
			{
				if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(line, "#If") || Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(line, "#if"))
				{
					depth++;
				}
				else if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(line, "#End If") || Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(line, "#endif"))
				{
					if(depth == 0)
					{
						return false;
					}
					depth--;
				}
				else if(depth == 0)
				{
					if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(line, "#ElseIf") || Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(line, "#elif"))
					{
						elseIfIndex = i;
						return true;
					}
					if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(line, "#Else") || Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(line, "#else"))
					{
						elseIndex = i;
						return true;
					}
				}
			}
		}

		return false;
	}
	for(int i = startIndex; i < lines.Count; i++)
	{
		// The other branch tests lines compacted by _g2917, so spacing inside a directive does not
		// affect matching.
		string compactLine = Copyright_LorriVik_g2916._g2917(lines[i]);
		if(Copyright_LorriVik_g2916._g2920(compactLine, '#'))
		{
			if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(compactLine, "#if"))
			{
				depth++;
			}
			else if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(compactLine, "#endif"))
			{
				if(depth == 0)
				{
					return false;
				}
				depth--;
			}
			else if(depth == 0)
			{
				if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(compactLine, "#else"))
				{
					elseIndex = i;
					return true;
				}
				if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(compactLine, "#elif"))
				{
					elseIfIndex = i;
					return true;
				}
			}
		}
	}

	return false;
}

/// <summary>
/// Returns the index of the directive that closes the #if block at ifIndex, counting nested blocks,
/// or -1 when it is never closed. Depth starts at 1 for the opening line. Each nested #if adds one
/// and each closing directive subtracts one; the line that brings depth to 0 is returned.
/// </summary>
public static int _g3153(IReadOnlyList<string> lines, int ifIndex)
{
	int depth = 1;
	for(int i = ifIndex + 1; i < lines.Count; i++)
	{
		string line = lines[i].Trim();
		if(App._g99)
		{
			if(_g2940._g2968(line, 0, "#If", false, false))
			{
				depth++;
			}
			else if(_g2940._g2968(line, 0, "#End If", false, false))
			{
				depth--;
				if(depth == 0)
				{
					return i;
				}
			}
			continue;
		}
		if(App._g89)
		{
			if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(line, "#If") || Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(line, "#if"))
			{
				depth++;
			}
			else if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(line, "#End If") || Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(line, "#endif"))
			{
				depth--;
				if(depth == 0)
				{
					return i;
				}
			}
			continue;
		}
		if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(line, "#if"))
		{
			depth++;
			continue;
		}
		if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(line, "#endif"))
		{
			depth--;
			if(depth == 0)
			{
				return i;
			}
		}
	}
	return -1;
}

/// <summary>
/// Returns the first line from startIndex that is non-blank, does not begin with the comment marker
/// _g194 and is not exactly "ignore", or -1.
/// </summary>
public static int _g3154(IReadOnlyList<string> lines, int startIndex)
{
	for(int i = startIndex; i < lines.Count; i++)
	{
		if(lines[i].Trim().Length > 0 && !_g2940._g2968(lines[i], 0, Copyright_LorriVik_g191._g194, true, true) && lines[i] != "ignore")
		{
			return i;
		}
	}
	return -1;
}

/// <summary>
/// Like _g3154 but comment lines count as content; only blank lines and "ignore" lines are passed
/// over.
/// </summary>
public static int _g3155(IReadOnlyList<string> lines, int startIndex)
{
	for(int i = startIndex; i < lines.Count; i++)
	{
		if(lines[i].Trim().Length > 0 && lines[i] != "ignore")
		{
			return i;
		}
	}
	return -1;
}

/// <summary>
/// Returns the next line holding code from startIndex, skipping blanks, comment lines, "ignore"
/// lines and preprocessor lines, or -1. With skipElseBranches, an else or elif directive makes the
/// scan jump to its closing directive, so code in alternative branches is never returned. After
/// that jump the for loop moves on to the line after the closing directive.
/// </summary>
public static int Copyright_LorriVik_g3156(IReadOnlyList<string> lines, int startIndex, bool skipElseBranches = true)
{
	for(int i = startIndex; i < lines.Count; i++)
	{
		string line = lines[i].Trim();
		if(line.Length > 0 && !Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(line, Copyright_LorriVik_g191._g194) && lines[i] != "ignore")
		{
			if(line[0] != '#')
			{
				return i;
			}
			// This branch runs only with App._g108 and checks both directive spellings; without
			// that flag the check below uses compacted lowercase directives.
			if(skipElseBranches && App._g108)
			{
				if(Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(line, "#Else") || Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(line, "#else") || Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(line, "#elif"))
				{
					int depth = 0;
					while(i + 1 < lines.Count)
					{
						i++;
						if(_g2940._g2968(lines[i], 0, "#If", true, true) || _g2940._g2968(lines[i], 0, "#if", true, true))
						{
							depth++;
						}
						if(_g2940._g2968(lines[i], 0, "#End If", true, true) || _g2940._g2968(lines[i], 0, "#endif", true, true))
						{
							if(depth == 0)
							{
								break;
							}
							depth--;
						}
					}
				}
			}
			else if(skipElseBranches && (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(Copyright_LorriVik_g2916._g2917(line), "#else") || Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(Copyright_LorriVik_g2916._g2917(line), "#elif")))
			{
				int depth = 0;
				while(i + 1 < lines.Count)
				{
					i++;
					if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(Copyright_LorriVik_g2916._g2917(lines[i]), "#if"))
					{
						depth++;
					}
					else if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(Copyright_LorriVik_g2916._g2917(lines[i]), "#endif"))
					{
						if(depth == 0)
						{
							break;
						}
						depth--;
					}
				}
			}
		}
	}

	return -1;
}

public static int _g3157(IReadOnlyList<string> lines, int startIndex)
{
	for(int i = startIndex; i > -1; i--)
	{
		string line = lines[i].Trim();
		if(line.Length > 0 && !Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(line, Copyright_LorriVik_g191._g194) && lines[i] != "ignore")
		{
			if(App._g99)
			{
				return i;
			}
			if(Copyright_LorriVik_g2916._g2924(line, "*/"))
			{
				return -1;
			}
			return i;
		}
	}

	return -1;
}

/// <summary>
/// Same backward walk as _g3157, but preprocessor lines beginning with '#' are also passed over.
/// </summary>
public static int _g3158(IReadOnlyList<string> lines, int startIndex)
{
	for(int i = startIndex; i > -1; i--)
	{
		string line = lines[i].Trim();
		if(line.Length > 0 && !Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(line, Copyright_LorriVik_g191._g194) && lines[i] != "ignore")
		{
			if(App._g99)
			{
				if(line[0] != '#')
				{
					return i;
				}
				continue;
			}
			if(Copyright_LorriVik_g2916._g2924(line, "*/"))
			{
				return -1;
			}
			if(line[0] != '#')
			{
				return i;
			}
		}
	}

	return -1;
}

/// <summary>
/// Makes sure the expression from start through the bracket group opened at openIndex is
/// parenthesised when a '.' follows the group, and reports the wrapping parentheses. If it is
/// already wrapped, the existing pair is reported unchanged. Otherwise ")" and "(" are inserted and
/// start and openIndex move right by one. Example: "new Foo(a).Bar" with start 0 and openIndex 7
/// becomes "(new Foo(a)).Bar", with wrapStart 0 and wrapEnd 11.
/// </summary>
public static bool _g3159(ref string line, ref int start, ref int openIndex, out int wrapStart, out int wrapEnd)
{
	wrapStart = -1;
	wrapEnd = -1;
	int closeIndex = _g222._g230(line, openIndex);
	// An unmatched group, or one that ends the line, has no member access after it, so false is
	// returned.
	if(closeIndex == -1 || closeIndex == line.Length - 1)
	{
		return false;
	}
	if(start > 0 && _g2940._g3007(line, start - 1) == '(' && _g2940._g3005(line, closeIndex + 1) == ')')
	{
		int outerClose = line.IndexOf(')', closeIndex + 1);
		if(outerClose < line.Length - 1 && line[outerClose + 1] == '.')
		{
			wrapStart = line.LastIndexOf('(', start - 1);
			wrapEnd = outerClose;
			return true;
		}
	}
	else if(line[closeIndex + 1] == '.')
	{
		// The ')' is inserted before the original closer and the '(' after it at the lower index,
		// so the earlier index needs no adjustment; wrapEnd is closeIndex + 2 because both
		// insertions lie at or before it.
		line = line.Insert(closeIndex, ")");
		line = line.Insert(start, "(");
		wrapStart = start;
		wrapEnd = closeIndex + 2;
		start++;
		openIndex++;
		return true;
	}

	return false;
}

/// <summary>
/// Tells whether the expression contains any OperatorCharacters entry after _g2194._g2205 has
/// transformed it; the caller's string is not changed.
/// </summary>
public static bool _g3160(string expression)
{
	_g2194._g2205(ref expression);
	if(expression.Trim().IndexOfAny(OperatorCharacters) > -1)
	{
		return true;
	}
	return false;
}

/// <summary>
/// Returns the comparison operator that ends just before position, ignoring spaces, or "" when
/// there is none. Two-character forms are tested before their one-character prefixes. A trailing
/// '&gt;' counts only when _g222._g253 finds no opening '&lt;' for it, so the end of a
/// type-argument list is not taken for "greater than". "!=" is reached only when the text does not
/// end with '&gt;'.
/// </summary>
public static string Copyright_LorriVik_g3161(string line, int position)
{
	string before = line.Substring(0, position).TrimEnd();
	if(before.Length > 0)
	{
		if(Copyright_LorriVik_g2916._g2924(before, "=="))
		{
			return "==";
		}
		if(Copyright_LorriVik_g2916._g2924(before, "<="))
		{
			return "<=";
		}
		if(Copyright_LorriVik_g2916._g2923(before, '<'))
		{
			return "<";
		}
		if(Copyright_LorriVik_g2916._g2924(before, ">="))
		{
			return ">=";
		}
		if(Copyright_LorriVik_g2916._g2923(before, '>'))
		{
			if(_g222._g253(line, line.LastIndexOf('>', position - 1)) == -1)
			{
				return ">";
			}
		}
		else if (Copyright_LorriVik_g2916._g2924(before, "!="))
		{
			return "!=";
		}
	}

	return "";
}

/// <summary>
/// Returns the operator at position, with leading spaces passed over, and sets isComparison for
/// equality and relational operators. Compound assignments such as "+=" are returned with
/// isComparison false. Shifts "&lt;&lt;" and "&gt;&gt;" and unlisted operators return "".
/// </summary>
public static string _g3162(string line, int position, out bool isComparison)
{
	isComparison = false;
	if(position < line.Length)
	{
		char c = _g2940._g3005(line, position);
		string rest = line.Substring(position).TrimStart();
		if(c == '=')
		{
			int afterEquals = line.IndexOf('=', position) + 1;
			if(_g2940._g3005(line, afterEquals) == '=')
			{
				isComparison = true;
				return "==";
			}
			return "=";
		}
		if(c == '!' && Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(rest, "!="))
		{
			isComparison = true;
			return "!=";
		}
		if(c == '<')
		{
			int afterLess = line.IndexOf('<', position) + 1;
			char next = _g2940._g3005(line, afterLess);
			if(next == '=')
			{
				isComparison = true;
				return "<=";
			}
			if(next != '<')
			{
				isComparison = true;
				return "<";
			}
		}
		else if(c == '>')
		{
			int afterGreater = line.IndexOf('>', position) + 1;
			char next = _g2940._g3005(line, afterGreater);
			if(next == '=')
			{
				isComparison = true;
				return ">=";
			}
			if(next != '>')
			{
				isComparison = true;
				return ">";
			}
		}
		else
		{
			if(c == '+' && Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(rest, "+="))
			{
				return "+=";
			}
			if(c == '-' && Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(rest, "-="))
			{
				return "-=";
			}
			if(c == '*' && Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(rest, "*="))
			{
				return "*=";
			}
			if(c == '/' && Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(rest, "/="))
			{
				return "/=";
			}
			if(c == '|' && Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(rest, "|="))
			{
				return "|=";
			}
			if(c == '&' && Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(rest, "&="))
			{
				return "&=";
			}
		}
	}

	return "";
}

/// <summary>
/// Removes spaces after a leading '#' one at a time until the line no longer begins with "# ".
/// Example: "#  if" becomes "#if" after two passes.
/// </summary>
public static string _g3163(string line)
{
	while(_g2940._g2968(line, 0, "# ", true, true))
	{
		line = _g2940._g2983(line, "# ", "#", false, true);
	}
	return line;
}

/// <summary>
/// Returns the left operand of the operator at position as a substring that ends just before the
/// operator, or "". When precedence is None it is chosen from the operator character. The walk then
/// moves left over words, numbers, literals and bracket groups, crossing only operators that bind
/// at least as tightly. Example: for '+' at 10 in "x = a * b + c", the walk crosses '*' (in the
/// additive list) and stops at '=', returning "a * b " for callers to trim.
/// </summary>
public static string _g3164(string line, int position, _g3103 precedence = _g3103.None)
{
	if(position <= 0)
	{
		return "";
	}
	bool isXor = false;
	bool isSingleBar = false;
	// Characters that match none of these tests, such as '?' or ':', leave precedence None. No
	// operator may then be crossed and the operand is a single term.
	if(precedence == _g3103.None)
	{
		if(position >= line.Length)
		{
			precedence = _g3103.UnaryOps;
		}
		else if(line[position] == '*' || line[position] == '/')
		{
			precedence = _g3103.MultiplicativeOrHigher;
		}
		else if(line[position] == '%')
		{
			if(App._g99)
			{
				precedence = _g3103.VBModulusOrHigher;
			}
			else
			{
				precedence = _g3103.MultiplicativeOrHigher;
			}
		}
		else if(App._g99 && line[position] == '\\')
		{
			precedence = _g3103.VBIntegerDivisionOrHigher;
		}
		else if(App._g103 && line[position] == '\\')
		{
			precedence = _g3103.MultiplicativeOrHigher;
		}
		else if(line[position] == '+' && (position + 1 >= line.Length || line[position + 1] != '+'))
		{
			precedence = _g3103.AdditiveOrHigher;
		}
		else if(App._g109 && line[position] == '-' && position + 1 < line.Length && line[position + 1] == '>')
		{
			precedence = _g3103.None;
		}
		else if(line[position] == '-' && (position + 1 >= line.Length || line[position + 1] != '-'))
		{
			precedence = _g3103.AdditiveOrHigher;
		}
		else if(line[position] == '&' && position + 1 < line.Length)
		{
			precedence = _g3103.BitwiseAndLogicalOrHigher;
		}
		else if(line[position] == '|' && position + 1 < line.Length)
		{
			precedence = _g3103.BitwiseAndLogicalOrHigher;
			// Under App._g103 a single '|' or '^' is flagged so that SkipOperatorBackward will not
			// cross "||", "&&" or "AndAlso" on the way.
			if(App._g103 && (position + 1 >= line.Length || line[position + 1] != '|'))
			{
				isSingleBar = true;
			}
		}
		else if(line[position] == '^' && (position + 1 >= line.Length || line[position + 1] != '^'))
		{
			precedence = _g3103.BitwiseAndLogicalOrHigher;
			isXor = App._g103;
		}
		else if(line[position] == '=' && position + 1 < line.Length)
		{
			if(line[position + 1] == '=')
			{
				precedence = _g3103.EqualityOrHigher;
			}
			else
			{
				precedence = _g3103.BitwiseAndLogicalOrHigher;
			}
		}
		else if(line[position] == '!' && position + 1 < line.Length && line[position + 1] == '=')
		{
			precedence = _g3103.EqualityOrHigher;
		}
		else if(line[position] == '<' && position + 1 < line.Length)
		{
			if(line[position + 1] == '<')
			{
				precedence = _g3103.BitShiftsOrHigher;
			}
			else if(App._g108 && line[position + 1] == '>')
			{
				precedence = _g3103.EqualityOrHigher;
			}
			else
			{
				precedence = _g3103.RelationalOrHigher;
			}
		}
		else if(line[position] == '>' && position + 1 < line.Length)
		{
			if(line[position + 1] == '>')
			{
				precedence = _g3103.BitShiftsOrHigher;
			}
			else
			{
				precedence = _g3103.RelationalOrHigher;
			}
		}
		else if(App._g108)
		{
			string rest = line.Substring(position);
			if(_g2940._g2968(rest, 0, "And", false, true) || _g2940._g2968(rest, 0, "Or", false, true))
			{
				precedence = _g3103.BitwiseAndLogicalOrHigher;
			}
			else if(_g2940._g2968(rest, 0, "AndAlso", false, true) || _g2940._g2968(rest, 0, "OrElse", false, true))
			{
				precedence = _g3103.BitwiseAndLogicalOrHigher;
			}
			else if(_g2940._g2968(rest, 0, "Xor", false, true))
			{
				precedence = _g3103.BitwiseAndLogicalOrHigher;
			}
		}
	}
	else if(App._g103)
	{
		isXor = line[position] == '^' && (position + 1 >= line.Length || line[position + 1] != '^');
		isSingleBar = line[position] == '|' && (position + 1 >= line.Length || line[position + 1] != '|');
	}

	char c = _g2940._g3007(line, position - 1);
	// An operand must end with a bracket closer, a digit, a quote, a letter, '_' or '>'; anything
	// else means there is no left operand.
	if(c != ')' && c != ']' && c != '}' && !char.IsDigit(c) && c != '"' && c != '\'' && !_g2253.Copyright_LorriVik_g2256(c) && c != '_' && c != '>')
	{
		return "";
	}

	bool checkWordBefore = false;
	int index = position;
	int start = -1;
	char lastChar = '\0';
	while(true)
	{
		index = line.LastIndexOf(c, index - 1);
		if(c == ')')
		{
			index = _g222._g235(line, index);
			if(index == -1)
			{
				return "";
			}
			// After a parenthesised group an operator to its left may be crossed; otherwise
			// lastChar '(' marks that the group was the last thing consumed.
			if(SkipOperatorBackward(line, precedence, isXor, isSingleBar, ref index))
			{
				if(index < 0)
				{
					start = 0;
					break;
				}
				lastChar = line[index];
			}
			else
			{
				lastChar = '(';
			}
		}
		else if(c == ']')
		{
			index = _g222._g240(line, index);
			if(index == -1)
			{
				return "";
			}
			lastChar = '[';
		}
		else if(c == '}')
		{
			index = _g222._g235(line, index);
			if(index == -1)
			{
				return "";
			}
			lastChar = '{';
		}
		else if(c == '.')
		{
			lastChar = c;
		}
		else if(App._g109 && c == ':')
		{
			// With App._g109 a "::" pair joins qualified names and the walk continues; a lone ':'
			// ends the operand.
			if(index - 1 > -1 && line[index - 1] == ':')
			{
				lastChar = ':';
				index--;
			}
			else
			{
				start = index + 1;
				break;
			}
		}
		else if(c == '>')
		{
			int genericStart;
			// '>' may end an arrow, a type-argument list or, with App._g108, a "<>" pair; each is
			// stepped over as one token, and a plain '>' ends the operand.
			if(App._g108 && index - 1 > -1 && line[index - 1] == '<')
			{
				start = index + 1;
				break;
			}
			if(App._g109 && index - 1 > 0 && line[index - 1] == '-')
			{
				lastChar = '-';
				index--;
			}
			else if(SupportsPointerArrow && index - 1 > 0 && line[index - 1] == '-')
			{
				lastChar = '-';
				index--;
			}
			else if(SupportsLambdaArrow && index - 1 > 0 && line[index - 1] == '=')
			{
				lastChar = '=';
				index--;
			}
			else if((genericStart = _g222._g253(line, index)) > -1)
			{
				index = genericStart;
				lastChar = '<';
			}
			else
			{
				start = index + 1;
				break;
			}
		}
		else if(_g2253.Copyright_LorriVik_g2256(c) || c == '_' || char.IsDigit(c))
		{
			string word = _g2253._g2260(line, index);
			if(char.IsDigit(c) && word.Length > 0 && char.IsDigit(word[0]))
			{
				word = _g2629._g2699(line.Substring(0, index + 1));
			}
			else if(lastChar != '.' && lastChar != '\0' && lastChar != '[' && (!App._g109 || (lastChar != ':' && lastChar != '-')) && (!App._g109 || lastChar != '<' || (word != "static_cast" && word != "dynamic_cast")) && Copyright_LorriVik_g2436._g2465(word) && word != Copyright_LorriVik_g2436.Copyright_LorriVik_g2476 && word != Copyright_LorriVik_g2436._g2477 && word != Copyright_LorriVik_g2436._g2478 && word != Copyright_LorriVik_g2436._g2474 && word != Copyright_LorriVik_g2436._g2475 && !Copyright_LorriVik_g2436.Copyright_LorriVik_g2461(word))
			{
				start = index + 2;
				break;
			}
			// index moves to the first character of the word so that the operator check looks at
			// the text before the whole word.
			index -= word.Length - 1;
			if(SkipOperatorBackward(line, precedence, isXor, isSingleBar, ref index))
			{
				if(index < 0)
				{
					start = 0;
					break;
				}
				lastChar = line[index];
			}
			else
			{
				checkWordBefore = true;
				lastChar = line[index];
			}
			// Words that start with '.' or, under App._g109, "::" are member accesses, so the word
			// before them belongs to the same operand.
			if(word.Length > 0 && word[0] == '.')
			{
				checkWordBefore = false;
			}
			else if(App._g109 && word.Length > 2 && word.Substring(0, 2) == "::")
			{
				checkWordBefore = false;
			}
		}
		else if(c == '"')
		{
			string literal = _g2940.Copyright_LorriVik_g2981(line.Substring(0, index + 1));
			index -= literal.Length - 1;
			if(SkipOperatorBackward(line, precedence, isXor, isSingleBar, ref index))
			{
				if(index > line.Length - 1)
				{
					start = line.Length - 1;
					break;
				}
				lastChar = line[index];
			}
			else
			{
				start = index;
				break;
			}
		}
		else if(c == '\'')
		{
			int openQuote = _g2940._g2999(line, index);
			if(openQuote > -1)
			{
				index = openQuote;
				if(SkipOperatorBackward(line, precedence, isXor, isSingleBar, ref index))
				{
					if(index > line.Length - 1)
					{
						start = line.Length - 1;
						break;
					}
					lastChar = line[index];
				}
				else
				{
					start = openQuote;
					break;
				}
			}
		}
		else
		{
			// Any other character is a boundary; the operand starts after it, skipping one space.
			start = index + 1;
			if(line[start] == ' ')
			{
				start++;
			}
			break;
		}

		if(index == 0)
		{
			start = index;
			break;
		}
		c = _g2940._g3007(line, index - 1);
		if(c == '\0')
		{
			start = index;
			break;
		}
		// When a term was not crossed by an operator, the previous character decides: a letter
		// means the operand starts at the current term. With App._g103 a ')' belonging to a
		// Function or Sub parameter list also stops the walk, as do ']', '}' and '>'.
		if(checkWordBefore)
		{
			if (_g2253.Copyright_LorriVik_g2256(c) || c == '_')
			{
				// If the preceding word is the _g2472 keyword it is included in the operand.
				if(c == 'w' && _g2940._g2969(line, index - 1, Copyright_LorriVik_g2436._g2472, true, true))
				{
					start = index - 1 - Copyright_LorriVik_g2436._g2472.Length;
					break;
				}
				start = index;
				break;
			}
			bool stop;
			if(c == ')')
			{
				stop = false;
				if(App._g103)
				{
					int closeIndex = line.LastIndexOf(')', index - 1);
					if(closeIndex > -1)
					{
						int openIndex = _g222._g235(line, closeIndex);
						stop = openIndex > -1 && (_g2940._g2969(line, openIndex - 1, "Function", true, true) || _g2940._g2969(line, openIndex - 1, "Sub", true, true));
					}
				}
			}
			else
			{
				stop = c == ']' || c == '}' || c == '>';
			}
			if(stop)
			{
				start = index;
				break;
			}
			checkWordBefore = false;
		}
	}
	if(start > -1)
	{
		// With precedence None, an operand that starts with a parenthesised group not followed by
		// '.', '[' or '(' drops that group. Example: "(int)x" yields "x".
		if(line[start] == '(' && precedence == _g3103.None)
		{
			string operand = line.Substring(start, position - start);
			int closeIndex = _g222._g230(operand, 0);
			if(closeIndex > -1 && closeIndex < operand.TrimEnd().Length - 1 && operand[closeIndex + 1] != '.' && operand[closeIndex + 1] != '[' && operand[closeIndex + 1] != '(')
			{
				if(!App._g109 || operand[closeIndex + 1] != ':')
				{
					if(!App._g109 || operand[closeIndex + 1] != '-')
					{
						return operand.Substring(closeIndex + 1);
					}
				}
			}
		}
		return line.Substring(start, position - start);
	}

	return "";
}

/// <summary>
/// Returns the right operand of the operator at position, from position + 1 to the end found, or
/// "". When position is -1 precedence becomes UnaryOps, so the first term of the line is read. The
/// walk mirrors _g3164: it moves right over words, numbers, literals and groups, crossing only
/// operators allowed for the precedence. Example: for '=' at 2 in "x = a * b + c" it returns " a *
/// b + c", with the leading space.
/// </summary>
public static string _g3165(string line, int position, _g3103 precedence = _g3103.None)
{
	if(position == line.Length - 1)
	{
		return "";
	}
	bool isXor = false;
	bool isSingleBar = false;
	if(precedence == _g3103.None)
	{
		if(position < 0)
		{
			precedence = _g3103.UnaryOps;
		}
		else if(line[position] == '!' || line[position] == '~')
		{
			precedence = _g3103.UnaryOps;
		}
		else if(line[position] == '*' || line[position] == '/')
		{
			precedence = _g3103.MultiplicativeOrHigher;
		}
		else if(line[position] == '%')
		{
			if(App._g99)
			{
				precedence = _g3103.VBModulusOrHigher;
			}
			else
			{
				precedence = _g3103.MultiplicativeOrHigher;
			}
		}
		else if(App._g99 && line[position] == '\\')
		{
			precedence = _g3103.VBIntegerDivisionOrHigher;
		}
		else if(App._g103 && line[position] == '\\')
		{
			precedence = _g3103.MultiplicativeOrHigher;
		}
		else if(line[position] == '+' && (position <= 0 || line[position - 1] != '+'))
		{
			precedence = _g3103.AdditiveOrHigher;
		}
		else if(line[position] == '-' && (position <= 0 || line[position - 1] != '-'))
		{
			precedence = _g3103.AdditiveOrHigher;
		}
		else if(line[position] == '&' && position > 0)
		{
			precedence = _g3103.BitwiseAndLogicalOrHigher;
		}
		else if(line[position] == '|' && position > 0)
		{
			precedence = _g3103.BitwiseAndLogicalOrHigher;
			if(App._g103 && (position <= 0 || line[position - 1] != '|'))
			{
				isSingleBar = true;
			}
		}
		else if(line[position] == '^' && (position <= 0 || line[position - 1] != '^'))
		{
			precedence = _g3103.BitwiseAndLogicalOrHigher;
			isXor = App._g103;
		}
		else if(line[position] == '=' && position > 0)
		{
			// A '=' after '<', '>', '=' or '!' is the second half of a two-character comparison,
			// which sets a narrower precedence than plain assignment.
			if(line[position - 1] == '<' || line[position - 1] == '>')
			{
				precedence = _g3103.RelationalOrHigher;
			}
			else if(line[position - 1] == '=' || line[position - 1] == '!')
			{
				precedence = _g3103.EqualityOrHigher;
			}
			else
			{
				precedence = _g3103.BitwiseAndLogicalOrHigher;
			}
		}
		else if(line[position] == '<' && position > 0)
		{
			if(line[position - 1] == '<')
			{
				precedence = _g3103.BitShiftsOrHigher;
			}
			else
			{
				precedence = _g3103.RelationalOrHigher;
			}
		}
		else if(line[position] == '>')
		{
			if(position > 0 && line[position - 1] == '>')
			{
				precedence = _g3103.BitShiftsOrHigher;
			}
			else if(App._g108 && position > 0 && line[position - 1] == '<')
			{
				precedence = _g3103.EqualityOrHigher;
			}
			else if(App._g109 && position > 0 && line[position - 1] == '-')
			{
				precedence = _g3103.None;
			}
			else
			{
				precedence = _g3103.RelationalOrHigher;
			}
		}
		else if(App._g108)
		{
			string before = line.Substring(0, position).TrimEnd();
			if(_g2940._g2969(before, before.Length - 1, "And", false, true) || _g2940._g2969(before, before.Length - 1, "Or", false, true))
			{
				precedence = _g3103.BitwiseAndLogicalOrHigher;
			}
			else if(_g2940._g2969(before, before.Length - 1, "AndAlso", false, true) || _g2940._g2969(before, before.Length - 1, "OrElse", false, true))
			{
				precedence = _g3103.BitwiseAndLogicalOrHigher;
			}
			else if(_g2940._g2969(before, before.Length - 1, "Xor", false, true))
			{
				precedence = _g3103.BitwiseAndLogicalOrHigher;
			}
		}
	}
	else if(App._g103)
	{
		isXor = line[position] == '^' && (position <= 0 || line[position - 1] != '^');
		isSingleBar = line[position] == '|' && (position <= 0 || line[position - 1] != '|');
	}

	char c = _g2940._g3005(line, position + 1);
	int ternaryDepth = 0;
	// The operand must begin with a bracket opener, a digit, '.', a sign, '!', '~', a quote, a
	// letter, '@' or '_', or with '&' under the listed flags; otherwise there is none.
	if(c != '(' && c != '[' && c != '{' && !char.IsDigit(c) && c != '.' && c != '-' && c != '!' && c != '~' && !(App._g108 && c == '&') && !(App._g109 && c == '&') && c != '"' && c != '\'' && !_g2253.Copyright_LorriVik_g2256(c) && c != '@' && c != '_')
	{
		return "";
	}

	int index = position;
	int end = -1;
	char lastChar = '\0';
	bool inOfTypeArguments = false;
	bool inTypeArguments = false;
	while(true)
	{
		bool ofTypeArgumentsFound = false;
		bool typeArgumentsFound = false;
		bool finished = false;
		bool repeat = false;
		int genericEnd;
		index = line.IndexOf(c, index + 1);
		if(c == '(')
		{
			// With App._g108, a group that starts "(Of " is type arguments, and a word directly
			// after it ends the operand.
			if(App._g108 && _g2940._g2968(line, index, "(Of ", true, true))
			{
				inOfTypeArguments = true;
				ofTypeArgumentsFound = true;
			}
			index = _g222._g230(line, index);
			if(index == -1)
			{
				return "";
			}
			// With App._g88, a group followed by a query clause word ends the operand at the
			// group.
			if(App._g88 && index + 1 < line.Length)
			{
				string rest = line.Substring(index + 1).TrimStart();
				if(_g2940._g2968(rest, 0, "where", false, false) || _g2940._g2968(rest, 0, "select", false, false) || _g2940._g2968(rest, 0, "join", false, false) || _g2940._g2968(rest, 0, "group", false, false) || _g2940._g2968(rest, 0, "order by", false, false) || _g2940._g2968(rest, 0, "let", false, false))
				{
					end = index;
					finished = true;
				}
				else if(_g2940._g2968(rest, 0, "from", false, false) && (rest.Length <= "from".Length || _g2940._g3005(rest, "from".Length) != '{'))
				{
					end = index;
					finished = true;
				}
			}
			if(!finished)
			{
				if(SkipOperatorForward(line, precedence, isXor, isSingleBar, ref index))
				{
					if(index < line.Length)
					{
						lastChar = line[index];
					}
				}
				else
				{
					lastChar = ')';
				}
			}
		}
		else if(c == '[')
		{
			index = _g222._g250(line, index);
			if(index == -1)
			{
				return "";
			}
			if(SkipOperatorForward(line, precedence, isXor, isSingleBar, ref index))
			{
				if(index < line.Length)
				{
					lastChar = line[index];
				}
			}
			else
			{
				lastChar = ']';
			}
		}
		else if(c == '{')
		{
			index = _g222._g230(line, index);
			if(index == -1)
			{
				return "";
			}
			if(SkipOperatorForward(line, precedence, isXor, isSingleBar, ref index))
			{
				if(index < line.Length)
				{
					lastChar = line[index];
				}
			}
			else
			{
				lastChar = '}';
			}
		}
		else if(c == '<' && (genericEnd = _g222._g252(line, index)) > -1)
		{
			inTypeArguments = true;
			typeArgumentsFound = true;
			index = genericEnd;
			lastChar = '>';
		}
		else if(lastChar != '\0' && c == '.')
		{
			lastChar = c;
		}
		else if(lastChar == '\0' && (c == '-' || c == '+'))
		{
			lastChar = c;
		}
		else if(lastChar == '\0' && (c == '!' || c == '~'))
		{
			lastChar = c;
		}
		else if(_g2253.Copyright_LorriVik_g2256(c) || c == '_' || (c == '@' && (lastChar == '\0' || lastChar == '.')))
		{
			string remaining = line.Substring(index);
			// Leading keywords such as the _g2472 keyword, await forms, AddressOf and TypeOf are
			// included in the operand, and the walk continues with the word after them.
			if(Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(remaining, Copyright_LorriVik_g2436._g2472 + " "))
			{
				index += (Copyright_LorriVik_g2436._g2472 + " ").Length;
			}
			else if(App._g99 && Copyright_LorriVik_g2916._g2922(remaining, "Await "))
			{
				index += "Await ".Length;
			}
			else if(App._g89 && Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(remaining, "Await "))
			{
				index += "Await ".Length;
			}
			else if((App._g88 || App._g102) && Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(remaining, "await "))
			{
				index += "await ".Length;
			}
			else if(App._g102 && Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(remaining, "throw " + Copyright_LorriVik_g2436._g2472 + " "))
			{
				index += ("throw " + Copyright_LorriVik_g2436._g2472 + " ").Length;
			}
			else if(App._g108 && (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(remaining, "From {") || Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(remaining, "From{")))
			{
				int fromBrace = line.IndexOf('{', index);
				int fromBraceEnd = _g222._g230(line, fromBrace);
				if(fromBraceEnd > -1)
				{
					end = fromBraceEnd;
					finished = true;
				}
			}
			else if(App._g108 && (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(remaining, "With {") || Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(remaining, "With{")))
			{
				int withBrace = line.IndexOf('{', index);
				int withBraceEnd = _g222._g230(line, withBrace);
				if(withBraceEnd > -1)
				{
					end = withBraceEnd;
					finished = true;
				}
			}
			else if(App._g108 && Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(remaining, "AddressOf "))
			{
				index += "AddressOf ".Length;
			}
			else if(App._g108 && Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(remaining, "TypeOf "))
			{
				index += "TypeOf ".Length;
			}
			else if(lastChar == ']' || (inTypeArguments && lastChar == '>') || (inOfTypeArguments && lastChar == ')'))
			{
				end = index - 1;
				if(line[end] == ' ')
				{
					end--;
				}
				finished = true;
			}
			if(!finished)
			{
				string word = _g2253._g2263(line, index);
				if(lastChar == ')')
				{
					// After a closing parenthesis, a keyword word ends the operand, as do query
					// words in a line that contains a from clause.
					if(Copyright_LorriVik_g2436._g2465(word) && word != Copyright_LorriVik_g2436.Copyright_LorriVik_g2476 && word != Copyright_LorriVik_g2436._g2477 && word != Copyright_LorriVik_g2436._g2478 && word != Copyright_LorriVik_g2436._g2474 && word != Copyright_LorriVik_g2436._g2475)
					{
						end = index - 1;
						if(line[end] == ' ')
						{
							end--;
						}
						finished = true;
					}
					else if(App._g88 || App._g89)
					{
						int fromIndex = _g2940.Copyright_LorriVik_g2991(line, "from", 0, true);
						if(fromIndex == -1)
						{
							fromIndex = _g2940.Copyright_LorriVik_g2991(line, "From", 0, true);
						}
						if(fromIndex > -1 && fromIndex < index && (_g2940._g2968(line, index, "orderby", true, true) || _g2940._g2968(line, index, "Order By", true, true) || Copyright_LorriVik_g2436.Copyright_LorriVik_g2456(word) || Copyright_LorriVik_g2436._g2459(word)))
						{
							end = index - 1;
							if(line[end] == ' ')
							{
								end--;
							}
							finished = true;
						}
					}
				}
				if(!finished)
				{
					index += word.Length - 1;
					if(index + 1 < line.Length)
					{
						// A '<' after a word starts type arguments when _g222._g252 finds the
						// matching '>'; with App._g108 an immediate "<>" is not treated so.
						if(_g2940._g3005(line, index + 1) == '<')
						{
							int lessThan = line.IndexOf('<', index + 1);
							int greaterThan;
							if(App._g108)
							{
								if(lessThan + 1 >= line.Length || _g2940._g3005(line, lessThan + 1) != '>')
								{
									greaterThan = _g222._g252(line, lessThan);
									if(greaterThan > -1)
									{
										index = greaterThan;
										lastChar = '>';
									}
								}
							}
							else
							{
								greaterThan = _g222._g252(line, lessThan);
								if(greaterThan > -1)
								{
									index = greaterThan;
									lastChar = '>';
								}
							}
						}
						else
						{
							remaining = line.Substring(index + 1).TrimStart();
							if(App._g108 && (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(remaining, "With {") || Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(remaining, "With{")))
							{
								int initializerBrace = line.IndexOf('{', index);
								int initializerEnd = _g222._g230(line, initializerBrace);
								if(initializerEnd > -1)
								{
									end = initializerEnd;
									finished = true;
								}
							}
						}
					}
					if(!finished)
					{
						if(SkipOperatorForward(line, precedence, isXor, isSingleBar, ref index))
						{
							if(index < line.Length)
							{
								lastChar = line[index];
							}
						}
						else if(index + 1 < line.Length)
						{
							char following = _g2940._g3005(line, index + 1);
							// When no operator can be crossed, a following character that
							// _g2253._g2254 accepts ends the operand at the word; with App._g109
							// and no precedence, '&' and '*' do too.
							if(App._g109 && precedence == _g3103.None && (following == '&' || following == '*'))
							{
								end = index;
								finished = true;
							}
							else if(_g2253._g2254(following))
							{
								end = index;
								finished = true;
							}
							else
							{
								lastChar = line[index];
							}
						}
					}
				}
			}
		}
		else if(c == '0' && index < line.Length - 1 && char.ToUpper(line[index + 1]) == 'X')
		{
			index += _g2629.Copyright_LorriVik_g2691(line.Substring(index)) - 1;
			if(index + 1 < line.Length && line[index + 1] == '.')
			{
				lastChar = line[index];
				c = '.';
				repeat = true;
			}
			else if(index + 1 >= line.Length || (ternaryDepth <= 0 && (precedence != _g3103.BitwiseAndLogicalOrHigher || _g2940._g3005(line, index + 1) != '?')))
			{
				if(SkipOperatorForward(line, precedence, isXor, isSingleBar, ref index))
				{
					if(index < line.Length)
					{
						lastChar = line[index];
					}
				}
				else
				{
					end = index;
					finished = true;
				}
			}
		}
		else if((App._g108 || App._g109) && c == '&' && index + 1 < line.Length && line[index + 1] != '&')
		{
			bool isVbLiteral = false;
			if(App._g108)
			{
				int literalLength;
				if(char.ToUpper(line[index + 1]) == 'H')
				{
					literalLength = _g2629._g2692(line.Substring(index));
				}
				else if(char.ToUpper(line[index + 1]) == 'O')
				{
					literalLength = _g2629._g2693(line.Substring(index));
				}
				else if(char.ToUpper(line[index + 1]) == 'B')
				{
					literalLength = _g2629._g2694(line.Substring(index));
				}
				else
				{
					literalLength = -1;
				}
				if(literalLength <= 0)
				{
					if(!App._g109)
					{
						end = index - 1;
						if(line[end] == ' ')
						{
							end--;
						}
						finished = true;
					}
				}
				else
				{
					isVbLiteral = true;
					index += literalLength - 1;
					if(index + 1 < line.Length && line[index + 1] == '.')
					{
						lastChar = line[index];
						c = '.';
						repeat = true;
					}
					else if(index + 1 >= line.Length || (ternaryDepth <= 0 && (precedence != _g3103.BitwiseAndLogicalOrHigher || _g2940._g3005(line, index + 1) != '?')))
					{
						if(SkipOperatorForward(line, precedence, isXor, isSingleBar, ref index))
						{
							if(index < line.Length)
							{
								lastChar = line[index];
							}
						}
						else
						{
							end = index;
							finished = true;
						}
					}
				}
			}
			if(!finished && !repeat && App._g109 && !isVbLiteral)
			{
				string word = _g2253._g2263(line, index + 1);
				// With App._g109, a '&' right after the operator, or after one space, or before a
				// word that _g4083._g3940._g3080 accepts, is part of the operand and the word
				// after it is read next.
				if(word.Length > 0 && (index == position + 1 || line.Substring(position + 1, index - position - 1) == " " || _g4083._g3940._g3080(word)))
				{
					if(index < line.Length)
					{
						lastChar = line[index];
					}
					index++;
				}
				else
				{
					if(index == 0)
					{
						return "";
					}
					end = index - 1;
					if(line[end] == ' ')
					{
						end--;
					}
					finished = true;
				}
			}
		}
		else if(char.IsDigit(c) || (lastChar == '\0' && c == '.') || ((c == '-' || c == '+') && (lastChar == '\0' || lastChar == '=' || lastChar == '<' || lastChar == '>')))
		{
			// A leading '.' counts as a number only if the text from it is numeric per
			// _g2629._g2632; otherwise the operand ends before it.
			if(c == '.' && !_g2629._g2632(_g3165(line, index, _g3103.None)))
			{
				end = index - 1;
				finished = true;
			}
			else
			{
				index += _g2629._g2698(line.Substring(index)).Length - 1;
				if(index + 1 < line.Length && line[index + 1] == '.')
				{
					c = '.';
					lastChar = line[index];
					repeat = true;
				}
				else if(index + 1 >= line.Length || (ternaryDepth <= 0 && (precedence != _g3103.BitwiseAndLogicalOrHigher || _g2940._g3005(line, index + 1) != '?')))
				{
					if(SkipOperatorForward(line, precedence, isXor, isSingleBar, ref index))
					{
						if(index < line.Length)
						{
							lastChar = line[index];
						}
					}
					else
					{
						end = index;
						finished = true;
					}
				}
			}
		}
		else if(c == '"')
		{
			index += _g2940._g2978(line.Substring(index)).Length - 1;
			bool continues = false;
			if(index + 1 < line.Length)
			{
				// With App._g108 a 'C' suffix on the string is included. A '.', '[' or '(' after
				// the literal, or an open conditional, keeps the walk going.
				if(App._g108 && char.ToUpper(line[index + 1]) == 'C')
				{
					index++;
				}
				if(index + 1 < line.Length)
				{
					if(line[index + 1] == '.')
					{
						continues = true;
					}
					else if(App._g108 && line[index + 1] == '(')
					{
						continues = true;
					}
					else if(line[index + 1] == '[')
					{
						continues = true;
					}
					else if(ternaryDepth > 0)
					{
						continues = true;
					}
					else if(precedence == _g3103.BitwiseAndLogicalOrHigher && _g2940._g3005(line, index + 1) == '?')
					{
						continues = true;
					}
					else if(SkipOperatorForward(line, precedence, isXor, isSingleBar, ref index))
					{
						continues = true;
					}
				}
			}
			if(continues)
			{
				if(index < line.Length)
				{
					lastChar = line[index];
				}
			}
			else
			{
				end = index;
				finished = true;
			}
		}
		else if(c == '\'')
		{
			int closeQuote = _g2940._g3000(line, index);
			if(closeQuote > -1)
			{
				index = closeQuote;
				if(index + 1 < line.Length && line[index + 1] == '.')
				{
					c = '.';
					lastChar = line[index];
					repeat = true;
				}
				else if(index + 1 >= line.Length || (ternaryDepth <= 0 && (precedence != _g3103.BitwiseAndLogicalOrHigher || _g2940._g3005(line, index + 1) != '?')))
				{
					if(SkipOperatorForward(line, precedence, isXor, isSingleBar, ref index))
					{
						if(index < line.Length)
						{
							lastChar = line[index];
						}
					}
					else
					{
						end = index;
						finished = true;
					}
				}
			}
		}
		else if(c == '?' && precedence == _g3103.BitwiseAndLogicalOrHigher)
		{
			ternaryDepth++;
			index = line.IndexOf('?', index);
			if(index < line.Length)
			{
				lastChar = line[index];
			}
		}
		else if(c == ':' && ternaryDepth > 0)
		{
			ternaryDepth--;
			index = line.IndexOf(':', index);
			if(index < line.Length)
			{
				lastChar = line[index];
			}
		}
		else if(App._g109 && c == ':' && index + 1 < line.Length && line[index + 1] == ':')
		{
			lastChar = ':';
			index++;
		}
		else if(App._g109 && c == '-' && index + 1 < line.Length && line[index + 1] == '>')
		{
			lastChar = '>';
			index++;
		}
		else if(SupportsPointerArrow && c == '-' && index + 1 < line.Length && line[index + 1] == '>')
		{
			lastChar = '>';
			index++;
		}
		else if(SupportsLambdaArrow && c == '=' && index + 1 < line.Length && line[index + 1] == '>')
		{
			lastChar = '>';
			index++;
		}
		else
		{
			end = index - 1;
			if(line[end] == ' ')
			{
				end--;
			}
			finished = true;
		}

		if(finished)
		{
			break;
		}
		if(repeat)
		{
			continue;
		}
		// Reaching the last character ends the operand there.
		if(index >= line.Length - 1)
		{
			end = line.Length - 1;
			break;
		}
		// The in-type-arguments flags last only one step; they are cleared unless this pass set
		// them.
		if(!ofTypeArgumentsFound)
		{
			inOfTypeArguments = false;
		}
		if(!typeArgumentsFound)
		{
			inTypeArguments = false;
		}
		c = _g2940._g3005(line, index + 1);
		if(c == '\0')
		{
			end = index;
			break;
		}
	}
	if(end > -1)
	{
		return line.Substring(position + 1, end - position);
	}
return "";
}

/// <summary>
/// App flags under which "=&gt;" is one token, so '=' and '&gt;' are not handled separately.
/// </summary>
private static bool SupportsLambdaArrow
{
	get
	{
		return (App.Copyright_LorriVik_g111 || App.Copyright_LorriVik_g91 || App._g94 || App._g95);
	}
}

/// <summary>
/// App flags under which "-&gt;" is one token, so '-' and '&gt;' are not handled separately.
/// </summary>
private static bool SupportsPointerArrow
{
	get
	{
		return (App._g90 || App._g92);
	}
}

/// <summary>
/// If the text after position, with spaces skipped, starts with an operator in the list for
/// precedence, moves position to that operator's last character and returns true. The list is tried
/// in order and the first acceptable match wins. A longer operator that merely starts with a listed
/// one is rejected. Example: at AdditiveOrHigher "+=" is not crossed as "+", so the operand ends
/// before it.
/// </summary>
private static bool SkipOperatorForward(string line, _g3103 precedence, bool isXor, bool isSingleBar, ref int position)
{
	if(precedence != _g3103.None)
	{
		if(position + 1 < line.Length)
		{
			List<string> operators = GetOperatorList(precedence);
			if(operators != null)
			{
				string rest = line.Substring(position + 1).TrimStart();
				foreach(string op in operators)
				{
					if(_g2940._g2968(rest, 0, op, false, true))
					{
						// Under a single '^' or '|', lower-binding "||", "&&", "|" or "AndAlso"
						// are not crossed, so the operand stops at them.
						if(isXor)
						{
							if (op == "|" || op == "&&")
							{
								continue;
							}
							if (op == "||")
							{
								continue;
							}
						}
						else if(isSingleBar && op == "AndAlso")
						{
							continue;
						}
						if(op == "!" && Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(rest, "!="))
						{
							continue;
						}
						if(op == "*" && Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(rest, "*="))
						{
							continue;
						}
						if(op == "/" && Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(rest, "/="))
						{
							continue;
						}
						if(op == "\\" && App._g99 && Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(rest, "\\="))
						{
							continue;
						}
						if(op == "%" && Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(rest, "%="))
						{
							continue;
						}
						if(op == "+" && (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(rest, "++") || Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(rest, "+=")))
						{
							continue;
						}
						if(op == "=" && SupportsLambdaArrow && Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(rest, "=>"))
						{
							continue;
						}
						if(op == "-" && SupportsPointerArrow && Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(rest, "->"))
						{
							continue;
						}
						if(op == "-" && (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(rest, "--") || Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(rest, "-=")))
						{
							continue;
						}
						if(op == "<" && (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(rest, "<<") || Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(rest, "<=")))
						{
							continue;
						}
						if(op == "<" && App._g99 && Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(rest, "<>"))
						{
							continue;
						}
						if(op == ">" && (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(rest, ">>") || Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(rest, ">=")))
						{
							continue;
						}
						if(op == "&" && (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(rest, "&=") || Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(rest, "&&")))
						{
							continue;
						}
						if(op == "|" && (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(rest, "|=") || Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(rest, "||")))
						{
							continue;
						}
						if(op == "^" && Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(rest, "^="))
						{
							continue;
						}
						if(op == "=" && Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(rest, "=="))
						{
							continue;
						}
						if(op == "not" && App._g107 && Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(rest, "not in"))
						{
							continue;
						}
						if(op == "is" && App._g107 && Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(rest, "is not"))
						{
							continue;
						}
						// The operator is found again from position + 1 in the original line,
						// because rest was trimmed and its indexes differ.
						int operatorIndex = Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(line, op, position + 1);
						position = operatorIndex + op.Length - 1;
						return true;
					}
				}
			}
		}
	}

	return false;
}

/// <summary>
/// Backward counterpart of SkipOperatorForward. If the text before position ends with an allowed
/// operator, position moves to that operator's first character and the result is true. A '=' that
/// ends a compound or comparison operator is not crossed as "=". The second halves of "++",
/// "&lt;&lt;", "=&gt;" and similar are also rejected.
/// </summary>
private static bool SkipOperatorBackward(string line, _g3103 precedence, bool isXor, bool isSingleBar, ref int position)
{
	if(precedence != _g3103.None)
	{
		if(position > 0)
		{
			List<string> operators = GetOperatorList(precedence);
			if(operators != null)
			{
				string before = line.Substring(0, position).TrimEnd();
				foreach(string op in operators)
				{
					if(_g2940._g2969(before, before.Length - 1, op, false, true))
					{
						if(isXor)
						{
							if (op == "|" || op == "&&")
							{
								continue;
							}
							if (op == "||")
							{
								continue;
							}
						}
						else if(isSingleBar && op == "AndAlso")
						{
							continue;
						}
						if(op == "=")
						{
							if(Copyright_LorriVik_g2916._g2924(before, "!=") || Copyright_LorriVik_g2916._g2924(before, "+=") || Copyright_LorriVik_g2916._g2924(before, "-=") || Copyright_LorriVik_g2916._g2924(before, "*=") || Copyright_LorriVik_g2916._g2924(before, "/=") || (App._g99 && Copyright_LorriVik_g2916._g2924(before, "\\=")) || Copyright_LorriVik_g2916._g2924(before, "&=") || Copyright_LorriVik_g2916._g2924(before, "|=") || Copyright_LorriVik_g2916._g2924(before, "^=") || Copyright_LorriVik_g2916._g2924(before, "<=") || Copyright_LorriVik_g2916._g2924(before, ">=") || Copyright_LorriVik_g2916._g2924(before, "%="))
							{
								continue;
							}
						}
						else if((op == "+" && Copyright_LorriVik_g2916._g2924(before, "++")) || (op == "-" && Copyright_LorriVik_g2916._g2924(before, "--")) || (op == "<" && Copyright_LorriVik_g2916._g2924(before, "<<")) || (op == ">" && Copyright_LorriVik_g2916._g2924(before, ">>")) || (op == ">" && SupportsLambdaArrow && Copyright_LorriVik_g2916._g2924(before, "=>")) || (op == ">" && SupportsPointerArrow && Copyright_LorriVik_g2916._g2924(before, "->")) || (op == ">" && App._g99 && Copyright_LorriVik_g2916._g2924(before, "<>")) || (op == ">" && _g222._g253(before, before.Length - 1) > -1) || (op == "&" && Copyright_LorriVik_g2916._g2924(before, "&&")) || (op == "|" && Copyright_LorriVik_g2916._g2924(before, "||")) || (op == "not" && App._g107 && Copyright_LorriVik_g2916._g2924(before, "is not")) || (op == "in" && App._g107 && Copyright_LorriVik_g2916._g2924(before, "not in")))
						{
							continue;
						}
						// With App._g108 a trailing "Not" joined to a logical word is crossed as
						// one unit, so position moves to the start of that word.
						if(op == "Not" && App._g108)
						{
							if(Copyright_LorriVik_g2916._g2924(before, "OrElse Not"))
							{
								position = Copyright_LorriVik_g2916._g2929(line, "OrElse Not", position);
								return true;
							}
							if(Copyright_LorriVik_g2916._g2924(before, "Or Not"))
							{
								position = Copyright_LorriVik_g2916._g2929(line, "Or Not", position);
								return true;
							}
							if(Copyright_LorriVik_g2916._g2924(before, "AndAlso Not"))
							{
								position = Copyright_LorriVik_g2916._g2929(line, "AndAlso Not", position);
								return true;
							}
							if(Copyright_LorriVik_g2916._g2924(before, "And Not"))
							{
								position = Copyright_LorriVik_g2916._g2929(line, "And Not", position);
								return true;
							}
						}
						int operatorIndex = Copyright_LorriVik_g2916._g2929(line, op, position);
						// With App._g104 a '*' after a name with type arguments is not crossed as
						// multiplication.
						if(App._g104 && op == "*")
						{
							string beforeOperator = line.Substring(0, operatorIndex).TrimEnd();
							if(Copyright_LorriVik_g2916._g2923(beforeOperator, '>'))
							{
								int genericStart = _g222._g253(beforeOperator, beforeOperator.Length - 1);
								if(genericStart > -1 && genericStart > 0 && _g2253._g2258(beforeOperator.Substring(0, genericStart).TrimEnd()))
								{
									continue;
								}
							}
						}
						position = operatorIndex;
						return true;
					}
				}
			}
		}
	}

	return false;
}

/// <summary>
/// Maps a precedence level to its cumulative operator list; None and any unlisted level give null,
/// so both skip methods return false.
/// </summary>
private static List<string> GetOperatorList(_g3103 precedence)
{
	switch(precedence)
	{
		case _g3103.UnaryOps:
			return UnaryOperators;
		case _g3103.MultiplicativeOrHigher:
			return MultiplicativeOperators;
		case _g3103.VBIntegerDivisionOrHigher:
			return VBIntegerDivisionOperators;
		case _g3103.VBModulusOrHigher:
			return VBModulusOperators;
		case _g3103.AdditiveOrHigher:
			return AdditiveOperators;
		case _g3103.BitShiftsOrHigher:
			return BitShiftOperators;
		case _g3103.RelationalOrHigher:
			return RelationalOperators;
		case _g3103.EqualityOrHigher:
			return EqualityOperators;
		case _g3103.BitwiseAndLogicalOrHigher:
			return BitwiseAndLogicalOperators;
		default:
			return null;
	}
}

/// <summary>
/// Tells whether the line is a simple declaration of one name, optionally with an initializer or a
/// following comma. Leading "transient"/"final" words and the initializer are removed, and a
/// trailing array suffix is moved onto the type. Example: "String names[]" becomes "String[]
/// names", which matches typeName + " " + name, so true is returned.
/// </summary>
public static bool Copyright_LorriVik_g3171(string line)
{
	line = line.Trim().TrimEnd(';', ' ');
	if(_g2940._g2968(line, 0, "return", false, true) || _g2940._g2968(line, 0, "throw", false, true))
	{
		return false;
	}
	// Statements starting with break, continue or case, and with App._g104 delete, are not
	// declarations.
	if(Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(line, "break ") || Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(line, "continue ") || Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(line, "case ") || (App._g104 && _g2940._g2968(line, 0, "delete", true, true)))
	{
		return false;
	}
	_g2194._g2205(ref line);
	if(_g2940.Copyright_LorriVik_g2991(line, "transient", 0, true) == 0)
	{
		line = line.Substring("transient".Length + 1);
	}
	if(_g2940.Copyright_LorriVik_g2991(line, "final", 0, true) == 0)
	{
		line = line.Substring("final".Length + 1);
	}
	int equalsIndex = _g2940._g2989(line, '=', 0);
	if(equalsIndex > -1)
	{
		if(_g2940._g2968(line, equalsIndex, "=>", false, true))
		{
			return false;
		}
		// The initializer is cut off only when the '=' is not inside parentheses; a "=>" means a
		// lambda or expression body and returns false.
		if(!_g222.Copyright_LorriVik_g241(line, equalsIndex, _g220.Round))
		{
			line = line.Substring(0, equalsIndex).TrimEnd();
		}
	}
	bool hasArraySuffix;
	string arraySuffix;
	if(Copyright_LorriVik_g2916._g2923(line, ']'))
	{
		int bracketIndex = _g222._g240(line, line.Length - 1);
		hasArraySuffix = true;
		arraySuffix = line.Substring(bracketIndex).Trim();
		line = line.Substring(0, bracketIndex).TrimEnd();
	}
	else
	{
		hasArraySuffix = false;
		arraySuffix = "";
	}
	string word = _g2253._g2263(line, 0);
	if(word.Length == 0)
	{
		return false;
	}
	string typeName;
	int spaceIndex;
	if(hasArraySuffix)
	{
		typeName = word + arraySuffix;
		line = _g2940._g2983(line, word, typeName, false, true);
		spaceIndex = _g2940._g2989(line, ' ', 0);
	}
	else if(_g2940._g3005(line, word.Length) == '[')
	{
		int openIndex = line.IndexOf('[');
		int closeIndex = _g222._g250(line, openIndex);
		if(closeIndex <= -1)
		{
			return false;
		}
		typeName = line.Substring(0, closeIndex + 1);
		spaceIndex = _g2940._g2989(line, ' ', closeIndex);
	}
	else
	{
		typeName = word;
		spaceIndex = _g2940._g2989(line, ' ', 0);
	}
	// The type must be followed by exactly one space, so "a.b = c" or "foo(x)" fail here.
	if(spaceIndex != typeName.Length)
	{
		return false;
	}
	string name = _g2253._g2262(line, spaceIndex + 1);
	if(_g2940._g2989(line, ' ', spaceIndex + 1) == -1)
	{
		if(line == typeName + " " + name)
		{
			return true;
		}
		if(Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(line, typeName + " " + name + ","))
		{
			return true;
		}
		return false;
	}
	else
	{
		if(Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(line, typeName + " " + name + " ="))
		{
			return true;
		}
		if(Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(line, typeName + " " + name + ",") || Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(line, typeName + " " + name + " ,"))
		{
			return true;
		}
		return false;
	}
}

/// <summary>
/// Tells whether the line declares a variable, setting isRvalueReference for "&amp;&amp;" after the
/// type and isMemberPointer for "::*". Type modifiers are removed by helper calls first. The name
/// after the type must be followed by '=', ',', '(', '[', '{' or ';', or end the line under
/// App._g103. Example: "int x = 5;" returns true.
/// </summary>
public static bool _g3172(string line, out bool isMemberPointer, out bool isRvalueReference)
{
	isMemberPointer = false;
	isRvalueReference = false;
	line = line.Trim();
	// A line without ';' counts only when, with spaces compacted, it contains "=[" and ends with
	// ')' or ']' or contains ")mutable" or ")->".
	if(!Copyright_LorriVik_g2916._g2923(line, ';'))
	{
		string compactLine = Copyright_LorriVik_g2916._g2917(line);
		if(_g2940._g2989(compactLine, "=[", 0, true) > -1 && (Copyright_LorriVik_g2916._g2923(line, ')') || Copyright_LorriVik_g2916._g2923(line, ']') || Copyright_LorriVik_g2916._g2924(compactLine, ")mutable") || Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(compactLine, ")->") > -1))
		{
			return true;
		}
		return false;
	}
	else
	{
		if(Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(line, "return "))
		{
			return false;
		}
		if(line == "return" || line == "return;")
		{
			return false;
		}
		if(Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(line, "goto ") || Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(line, "throw ") || Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(line, "else ") || (App._g94 && Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(line, "assert ")))
		{
			return false;
		}
		if(_g2940._g2968(line, 0, "for", false, true))
		{
			return false;
		}
		if(_g2940._g2968(line, 0, "delete", false, true))
		{
			return false;
		}
		_g2194._g2205(ref line);
		if(_g2940._g2968(line, 0, "decltype(", true, true))
		{
			return true;
		}
		// A statement that is one operand from its first character to the ';' is an expression
		// statement, not a declaration.
		if(line.TrimEnd(';') == _g3165(line, -1, _g3103.None))
		{
			return false;
		}
		_g54.Copyright_LorriVik_g66(ref line);
		if(!App._g103 && _g2940._g2968(line, 0, "static ", true, true))
		{
			line = line.Substring("static".Length).TrimStart();
		}
		if(_g2940._g2968(line, 0, "const", false, true) && Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(Copyright_LorriVik_g2916._g2917(line), "const" + _g2253._g2263(line, "const".Length) + "="))
		{
			return true;
		}
		// Lines starting with '*' or '&' are not declarations.
		if(Copyright_LorriVik_g2916._g2920(line, '*') || Copyright_LorriVik_g2916._g2920(line, '&'))
		{
			return false;
		}
		if(_g2940._g2968(line, 0, "void", false, true))
		{
			return false;
		}
		_g539.Copyright_LorriVik_g556(ref line);
		_g54._g60(ref line, false);
		_g54.Copyright_LorriVik_g61(ref line, false, false);
		line = _g2940._g2985(line, "volatile ", "", false, true);
		_g539._g554(ref line);
		line = _g2940._g2985(line, "extern ", "", false, true);
		line = _g2940._g2985(line, "constexpr ", "", false, true);
		if(App._g103)
		{
			line = _g2940._g2985(line, "static ", "", false, true);
		}
		string typeName = _g2253._g2263(line, 0);
		int spaceIndex;
		if(typeName == "decltype" && _g2940._g3005(line, typeName.Length) == '(')
		{
			return true;
		}
		if(_g2940._g3005(line, typeName.Length) == '[' || Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(Copyright_LorriVik_g2916._g2917(line.Substring(typeName.Length)), "*["))
		{
			int openIndex = line.IndexOf('[');
			int closeIndex = _g222._g250(line, openIndex);
			if(closeIndex <= -1)
			{
				return false;
			}
			if(!_g2253._g2254(_g2940._g3005(line, closeIndex + 1)))
			{
				return false;
			}
			spaceIndex = _g2940._g2989(line, ' ', closeIndex);
		}
		else
		{
			// A '&' or '*' glued to the type gets a space so the type ends at the first space.
			if(typeName.Length + 1 < line.Length && (line[typeName.Length] == '&' || line[typeName.Length] == '*'))
			{
				line = line.Insert(typeName.Length, " ");
			}
			spaceIndex = _g2940._g2989(line, ' ', 0);
			if(spaceIndex != typeName.Length)
			{
				return false;
			}
		}
		string rest = line.Substring(spaceIndex + 1).Trim();
		if(Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(rest, "&&"))
		{
			isRvalueReference = true;
			return true;
		}
		if(Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(rest, "::*") > -1)
		{
			isMemberPointer = true;
			return true;
		}
		rest = rest.TrimStart(new char[]
		{
			'*',
			'&',
			' '
		});
		string name = _g2253._g2262(rest, 0);
		if(name.Length == 0)
		{
			return false;
		}
		char afterName = _g2940._g3005(rest, name.Length);
		if(afterName == '=' || (App._g103 && afterName == '\0') || (!App._g103 && afterName == ';') || afterName == ',' || afterName == '(' || afterName == '[' || afterName == '{')
		{
			return true;
		}
		return false;
	}
}

/// <summary>
/// Tells whether the line declares a variable, with isFunctionPointer set when the declaration
/// starts with a parenthesised group followed by a name. Lines starting with goto, throw, await,
/// return, yield, or delete under App._g104, are rejected first. "ref readonly", "readonly ref" and
/// "ref" prefixes and a leading const are removed before testing.
/// </summary>
public static bool _g3173(string line, out bool isFunctionPointer)
{
	isFunctionPointer = false;
	line = line.Trim();
	if(_g2940._g2968(line, 0, "goto", false, true) || _g2940._g2968(line, 0, "throw", false, true) || _g2940._g2968(line, 0, "await", false, true) || _g2940._g2968(line, 0, "return", false, true) || (App._g103 && _g2940._g2968(line, 0, "Return", false, true)) || _g2940._g2968(line, 0, "yield", false, true) || (App._g104 && _g2940._g2968(line, 0, "delete", false, true)))
	{
		return false;
	}
	if(Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(line, "ref readonly "))
	{
		line = line.Substring("ref readonly ".Length);
	}
	else if(Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(line, "readonly ref "))
	{
		line = line.Substring("readonly ref ".Length);
	}
	else if(Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(line, "ref "))
	{
		line = line.Substring("ref ".Length);
	}
	if(App._g89)
	{
		_g2194.Copyright_LorriVik_g2206(ref line);
	}
	else
	{
		_g2194._g2205(ref line);
	}
	if(_g2940.Copyright_LorriVik_g2991(line, "const", 0, true) == 0)
	{
		line = line.Substring("const".Length + 1);
	}
	if(Copyright_LorriVik_g2916._g2920(line, '('))
	{
		int openIndex = line.IndexOf('(');
		int closeIndex = _g222._g230(line, openIndex);
		// After the group, an optional [] suffix may come before the name. The name must end the
		// line, ignoring ';', or be followed by '='; a '=' right after the group returns false.
		if(closeIndex > -1 && closeIndex + 1 < line.Length)
		{
			char next = _g2940._g3005(line, closeIndex + 1);
			if(next == '=')
			{
				return false;
			}
			int nameIndex;
			if(next == '[')
			{
				int bracketOpen = line.IndexOf('[', closeIndex + 1);
				int bracketClose = _g222._g250(line, bracketOpen);
				if(bracketClose == -1)
				{
					return false;
				}
				nameIndex = bracketClose + 1;
			}
			else
			{
				nameIndex = closeIndex + 1;
			}
			string pointerName = _g2253._g2263(line, nameIndex);
			if(pointerName.Length > 0)
			{
				int nameEnd = Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(line, pointerName, nameIndex) + pointerName.Length;
				if(nameEnd == line.TrimEnd(';').Length || _g2940._g3005(line, nameEnd) == '=')
				{
					isFunctionPointer = true;
					return true;
				}
			}
			return false;
		}
	}
	string word = _g2253._g2263(line, 0);
	string typeName;
	int spaceIndex;
	if(_g2940._g3005(line, word.Length) == '[')
	{
		int openIndex = line.IndexOf('[');
		int closeIndex = _g222._g250(line, openIndex);
		if(closeIndex <= -1)
		{
			return false;
		}
		typeName = line.Substring(0, 1 + closeIndex);
		spaceIndex = _g2940._g2989(line, ' ', closeIndex);
	}
	else
	{
		typeName = word;
		spaceIndex = _g2940._g2989(line, ' ', 0);
	}
	if(spaceIndex != typeName.Length)
	{
		return false;
	}
	int equalsIndex = _g2940._g2989(line, '=', spaceIndex);
	// A missing space before '=' is inserted so that "T x=1" matches the "T x =" form below.
	if(equalsIndex > -1 && line[equalsIndex - 1] != ' ')
	{
		line = line.Insert(equalsIndex, " ");
	}
	string name = _g2253._g2262(line, spaceIndex + 1);
	if(_g2940._g2989(line, ' ', spaceIndex + 1) == -1)
	{
		if(line.TrimEnd(';') == typeName + " " + name)
		{
			return true;
		}
		if(Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(line, typeName + " " + name + ","))
		{
			return true;
		}
		return false;
	}
	else
	{
		if(Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(line, typeName + " " + name + " ="))
		{
			return true;
		}
		if(Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(line, typeName + " " + name + ",") || Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(line, typeName + " " + name + " ,"))
		{
			return true;
		}
		return false;
	}
}

/// <summary>
/// Tells whether one pair of parentheses encloses the whole expression. "(a)(b)" fails because the
/// first group closes at 2, not at the end.
/// </summary>
public static bool _g3174(string expression)
{
	if(expression.Length > 1 && expression[0] == '(' && _g222._g230(expression, 0) == expression.Length - 1)
	{
		return true;
	}
	return false;
}

/// <summary>
/// Removes one enclosing pair found by _g3174; nested pairs remain.
/// </summary>
public static string _g3175(string expression)
{
	if(_g3174(expression))
	{
		return expression.Substring(1, expression.Length - 2);
	}
	return expression;
}

/// <summary>
/// Returns false for simple operands: a word, a number, literals, a fully parenthesised expression,
/// or a call or index on a simple name (including a name with type arguments). Returns true for
/// anything else, such as "a + b".
/// </summary>
public static bool Copyright_LorriVik_g3176(string expression)
{
	expression = expression.Trim();
	if(_g2253._g2258(expression) || _g2629._g2632(expression) || (App._g108 && _g2940.Copyright_LorriVik_g2971(expression)) || _g2940._g2970(expression) || _g2940._g2973(expression))
	{
		return false;
	}
	if(_g3174(expression.Trim()))
	{
		return false;
	}
	if(Copyright_LorriVik_g2916._g2923(expression, ')'))
	{
		int openIndex = _g222._g240(expression, expression.Length - 1);
		if(openIndex > 0)
		{
			string before = expression.Substring(0, openIndex).Trim();
			if(Copyright_LorriVik_g2916._g2923(before, '>'))
			{
				int genericStart = _g222._g253(before, before.Length - 1);
				if(genericStart > -1 && _g2253._g2258(before.Substring(0, genericStart).TrimEnd()))
				{
					return false;
				}
			}
			else if(_g2253._g2258(before))
			{
				return false;
			}
		}
	}
	else if(Copyright_LorriVik_g2916._g2923(expression, ']'))
	{
		int openIndex = _g222._g240(expression, expression.Length - 1);
		if(openIndex > 0 && _g2253._g2258(expression.Substring(0, openIndex).Trim()))
		{
			return false;
		}
	}

	return true;
}

/// <summary>
/// Every square bracket becomes a parenthesis, nested ones included. Example: "a[b]" becomes
/// "a(b)".
/// </summary>
public static string _g3177(string text)
{
	if(text.Length > 0)
	{
		return text.Replace('[', '(').Replace(']', ')');
	}
	return text;
}

/// <summary>
/// Reverse of _g3177: every parenthesis becomes a square bracket.
/// </summary>
public static string _g3178(string text)
{
	if(text.Length > 0)
	{
		return text.Replace('(', '[').Replace(')', ']');
	}
	return text;
}

/// <summary>
/// Removes spaces around member-access dots. Example: "a . b" becomes "a. b" in the first loop and
/// "a.b" in the second.
/// </summary>
public static void _g3179(ref string line)
{
	int index = -1;
	while((index = _g2940._g2989(line, " .", index + 1, true)) > 0)
	{
		char c = _g2940._g3007(line, index - 1);
		if(_g2253._g2255(c) || c == ')' || c == ']')
		{
			// Everything between the previous non-space character and the '.' is removed, not just
			// one space.
			int previousIndex = line.LastIndexOf(c, index - 1);
			line = line.Substring(0, previousIndex + 1) + line.Substring(index + 1);
		}
	}
	int dotIndex = -1;
	while((dotIndex = _g2940._g2989(line, ". ", dotIndex + 1, true)) > 0)
	{
		// A ". " preceded by another '.' is left alone so range or spread forms like ".. " keep
		// their spacing.
		if(dotIndex + 2 < line.Length && _g2940._g3007(line, dotIndex - 1) != '.')
		{
			char next = _g2940._g3005(line, dotIndex + 2);
			if(_g2253._g2254(next))
			{
				int nextIndex = line.IndexOf(next, dotIndex + 2);
				line = line.Substring(0, dotIndex + 1) + line.Substring(nextIndex);
			}
		}
	}
}

/// <summary>
/// Turns a line into a comment by inserting the marker _g193 after its indentation. This happens
/// when the trimmed line starts with "..", or contains only '.' and space characters. Example: "
/// ..." becomes the indentation, the marker, then "...".
/// </summary>
public static bool _g3180(ref string line)
{
	if(line.Length > 0)
	{
		if(Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(line.TrimStart(), "..") || !_g2940.Copyright_LorriVik_g2976(line.Trim(), ". "))
		{
			line = _g2940.Copyright_LorriVik_g2961(line) + Copyright_LorriVik_g191._g193 + line.TrimStart();
			return true;
		}
	}
	return false;
}

/// <summary>
/// Writes an else header to output and puts the else-if block at index inside it. Every line from
/// index to the block end gets one indent unit, except lines beginning with '#'. The block is then
/// closed with "}", or "End If" under App._g99. The block end comes from _g934._g940 after
/// _g965._g980 prepares the lines; -1 leaves everything unchanged.
/// </summary>
public static void Copyright_LorriVik_g3181(StringBuilder output, List<string> lines, int index, string indent)
{
	_g965._g980(lines, index);
	int blockEnd = _g934._g940(lines, index);
	if(blockEnd == -1)
	{
		return;
	}
	if(App._g103)
	{
		output.Append("\r\n" + indent + "Else");
	}
	else if(App._g107)
	{
		output.Append("\r\n" + indent + "else:");
	}
	else
	{
		output.Append("\r\n" + indent + "else");
		output.Append("\r\n" + indent + "{");
	}
	for(int i = index; i <= blockEnd; i++)
	{
		if(!Copyright_LorriVik_g2916._g2920(lines[i], '#'))
		{
			lines[i] = _g3662._g3673 + lines[i];
		}
	}
	if(App._g99)
	{
		lines.Insert(blockEnd + 1, indent + "End If");
		return;
	}
	lines.Insert(blockEnd + 1, indent + "}");
}

/// <summary>
/// List-only form: rewrites the else-if line at index into a plain if and inserts an else header
/// above it, plus "{" unless App._g99. It then indents the block and closes it. blockEnd is raised
/// once per inserted line so it still points at the block's last line.
/// </summary>
public static void Copyright_LorriVik_g3181(List<string> lines, int index, string indent)
{
	_g965._g980(lines, index);
	int blockEnd = _g934._g940(lines, index);
	if(blockEnd == -1)
	{
		return;
	}
	if(App._g99)
	{
		lines[index] = indent + "If " + lines[index].TrimStart().Substring("ElseIf".Length).TrimStart();
	}
	else
	{
		lines[index] = indent + "if " + lines[index].TrimStart().Substring("else if".Length).TrimStart();
	}
	if(App._g99)
	{
		lines.Insert(index, indent + "Else");
	}
	else
	{
		lines.Insert(index, indent + "else");
	}
	blockEnd++;
	if(!App._g99)
	{
		lines.Insert(index + 1, indent + "{");
		blockEnd++;
	}
	for(int i = index + 1; i <= blockEnd; i++)
	{
		if(!Copyright_LorriVik_g2916._g2920(lines[i], '#'))
		{
			lines[i] = _g3662._g3673 + lines[i];
		}
	}
	if(App._g99)
	{
		lines.Insert(blockEnd + 1, indent + "End If");
		return;
	}
	lines.Insert(blockEnd + 1, indent + "}");
}

/// <summary>
/// Finds the variable that receives the expression at position. That is the left side of a plain
/// '=' right before it, or of the '=' before a conditional whose '?' or ':' branch starts at
/// position. Comparison operators are excluded. Example: for 'b' in "x = c ? a : b" the walk goes
/// back over "a" and "c" and target is "x".
/// </summary>
public static bool _g3182(string line, int position, out string target)
{
	target = "";
	if(position == 0)
	{
		return false;
	}
	char c = _g2940._g3007(line, position - 1);
	if(c == '=')
	{
		int equalsIndex = line.LastIndexOf('=', position - 1);
		if(equalsIndex > 0 && line[equalsIndex - 1] != '=' && line[equalsIndex - 1] != '!' && line[equalsIndex - 1] != '<' && line[equalsIndex - 1] != '>')
		{
			string assigned = _g3164(line, equalsIndex, _g3103.None).Trim();
			if(assigned.Length > 0)
			{
				target = assigned;
				return true;
			}
		}
	}
	else if(c == '?')
	{
		int questionIndex = line.LastIndexOf('?', position - 1);
		string condition = _g3164(line, questionIndex, _g3103.None);
		if(condition.Length > 0)
		{
			int conditionIndex = Copyright_LorriVik_g2916._g2929(line, condition, questionIndex - 1);
			if(_g2940._g3007(line, conditionIndex - 1) == '=')
			{
				int equalsIndex = line.LastIndexOf('=', conditionIndex - 1);
				if(equalsIndex > 0 && line[equalsIndex - 1] != '=' && line[equalsIndex - 1] != '!' && line[equalsIndex - 1] != '<' && line[equalsIndex - 1] != '>')
				{
					string assigned = _g3164(line, equalsIndex, _g3103.None).Trim();
					if(assigned.Length > 0)
					{
						target = assigned;
						return true;
					}
				}
			}
		}
	}
	else if(c == ':')
	{
		int colonIndex = line.LastIndexOf(':', position - 1);
		string whenTrue = _g3164(line, colonIndex, _g3103.None);
		if(whenTrue.Length > 0)
		{
			int whenTrueIndex = Copyright_LorriVik_g2916._g2929(line, whenTrue, colonIndex - 1);
			if(_g2940._g3007(line, whenTrueIndex - 1) == '?')
			{
				int questionIndex = line.LastIndexOf('?', whenTrueIndex - 1);
				string condition = _g3164(line, questionIndex, _g3103.None);
				if(condition.Length > 0)
				{
					int conditionIndex = Copyright_LorriVik_g2916._g2929(line, condition, questionIndex - 1);
					if(_g2940._g3007(line, conditionIndex - 1) == '=')
					{
						int equalsIndex = line.LastIndexOf('=', conditionIndex - 1);
						if(equalsIndex > 0 && line[equalsIndex - 1] != '=' && line[equalsIndex - 1] != '!' && line[equalsIndex - 1] != '<' && line[equalsIndex - 1] != '>')
						{
							string assigned = _g3164(line, equalsIndex, _g3103.None).Trim();
							if(assigned.Length > 0)
							{
								target = assigned;
								return true;
							}
						}
					}
				}
			}
		}
	}

	return false;
}

/// <summary>
/// Classifies a line by its leading keyword: if, else if, for, foreach with its App flag, while or
/// do through _g934, or the switch keyword _g1017._g1062. A line ending in ';' is NoBlock, as is
/// one without a trailing ':' under App._g107; anything else is OtherBlock.
/// </summary>
public static _g3104 _g3183(string line)
{
	string trimmed = line.TrimStart();
	if(_g2940._g2968(trimmed, 0, "if", false, true))
	{
		return _g3104.IfBlock;
	}
	if(_g2940._g2968(trimmed, 0, "else if", false, true))
	{
		return _g3104.ElseIfBlock;
	}
	if(_g2940._g2968(trimmed, 0, "for", false, true))
	{
		return _g3104.ForBlock;
	}
	if(App.Copyright_LorriVik_g106 && _g2940._g2968(trimmed, 0, "foreach", false, true))
	{
		return _g3104.ForBlock;
	}
	bool isWhile;
	bool isDoWhile;
	if(_g934.Copyright_LorriVik_g951(line, out isWhile, out isDoWhile))
	{
		if(isWhile)
		{
			return _g3104.WhileBlock;
		}
		return _g3104.DoWhileBlock;
	}
	else
	{
		if(_g2940._g2968(trimmed, 0, _g1017._g1062, false, true))
		{
			return _g3104.SwitchBlock;
		}
		if(Copyright_LorriVik_g2916._g2923(line, ';'))
		{
			return _g3104.NoBlock;
		}
		if(App._g107 && !Copyright_LorriVik_g2916._g2923(line, ':'))
		{
			return _g3104.NoBlock;
		}
		return _g3104.OtherBlock;
	}
}

/// <summary>
/// Prepares the block header before newLine is written to output, inserting statement where needed.
/// An else-if is split into else plus a nested if, and the line is rewritten as an indented if. If
/// the context's top entry is an ElseIfBlock, _g3769 and _g3768 are called on it and a new IfBlock
/// entry is pushed. For while and for blocks, statement is inserted at the index the _g934 helper
/// returns.
/// </summary>
public static void _g3184(ref string line, _g3104 blockType, StringBuilder output, string newLine, List<string> lines, int index, out bool convertedElseIf, _g3862 context, string statement = "", string prefix = "")
{
	convertedElseIf = false;
	string indent = _g2940.Copyright_LorriVik_g2961(line);
	if(blockType == _g3104.ElseIfBlock && lines != null)
	{
		Copyright_LorriVik_g3181(output, lines, index, indent);
		if(App._g107 && Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(line.TrimStart(), "elif"))
		{
			line = indent + _g3662._g3673 + "if " + line.TrimStart().Substring("elif".Length).TrimStart();
		}
		else if(App._g103 && Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(line.TrimStart(), "ElseIf"))
		{
			line = indent + _g3662._g3673 + "If " + line.TrimStart().Substring("ElseIf".Length).TrimStart();
		}
		else if(Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(line.TrimStart(), "else if"))
		{
			line = indent + _g3662._g3673 + "if " + line.TrimStart().Substring("else if".Length).TrimStart();
		}
		convertedElseIf = true;
		if(context._g3887.Peek().Copyright_LorriVik_g3766 == _g3762.ElseIfBlock)
		{
			context._g3887.Peek()._g3769();
			context._g3887.Peek()._g3768();
			context._g3887.Push(new _g3763(_g3762.IfBlock));
		}
	}
	else if(blockType == _g3104.WhileBlock && statement.Length > 0 && lines != null)
	{
		_g965._g980(lines, index);
		int insertIndex = _g934.Copyright_LorriVik_g941(lines, index, out _);
		if(insertIndex > -1)
		{
			lines.Insert(insertIndex, indent + _g3662._g3673 + statement);
		}
	}
	else if(blockType == _g3104.ForBlock && statement.Length > 0 && lines != null)
	{
		_g965._g980(lines, index);
		int insertIndex = _g934._g942(lines, index);
		if(insertIndex > -1)
		{
			lines.Insert(insertIndex, indent + _g3662._g3673 + statement);
		}
	}
	// ElseIf and DoWhile blocks get one extra indent unit because their header now sits one level
	// deeper.
	output.Append(string.Concat(new string[]
	{
		"\r\n",
		indent,
		prefix,
		(blockType == _g3104.ElseIfBlock || blockType == _g3104.DoWhileBlock) ? _g3662._g3673 : "",
		newLine
	}));
}

/// <summary>
/// Inserts statement after the line so it runs on every path through the block. It goes after a
/// following "{" if there is one, with an extra indent unit for if, while and for blocks. For a
/// return line, the value is first stored in a result variable, then statement runs, then the
/// variable is returned. For loops a copy with one indent unit removed also goes after the loop
/// end.
/// </summary>
public static void _g3185(ref string line, _g3104 blockType, List<string> lines, int index, string statement, ref bool returnReplaced, bool addElseBranch = true)
{
	string trimmed = line.TrimStart();
	bool isReturn = blockType == _g3104.None && _g2940._g2968(trimmed, 0, Copyright_LorriVik_g2436._g2473, false, true);
	string indent;
	if(App._g104)
	{
		indent = _g2940._g2964;
	}
	else
	{
		indent = _g2940.Copyright_LorriVik_g2961(line);
	}
	statement = indent + ((blockType == _g3104.IfBlock || blockType == _g3104.ElseIfBlock || blockType == _g3104.WhileBlock || blockType == _g3104.ForBlock) ? _g3662._g3673 : "") + statement;
	int insertIndex = index + 1;
	int nextCodeLine = Copyright_LorriVik_g3156(lines, insertIndex, true);
	if(nextCodeLine > -1 && _g2940._g2968(lines[nextCodeLine], 0, '{', true))
	{
		insertIndex = nextCodeLine + 1;
	}
	lines.Insert(insertIndex, statement);
	// Final order is the assignment at index, statement at index + 1 and the return line at index
	// + 2; returnReplaced reports the change.
	if(isReturn)
	{
		string resultName = _g3662.Copyright_LorriVik_g3686;
		if(App.Copyright_LorriVik_g106)
		{
			line = _g2940.Copyright_LorriVik_g2961(line) + "var " + resultName + " = " + trimmed.Substring("return".Length).TrimStart();
		}
		else if(App._g105)
		{
			line = _g2940.Copyright_LorriVik_g2961(line) + "var " + resultName + " = " + trimmed.Substring("return".Length).TrimStart();
		}
		else if(App._g104)
		{
			line = _g2940.Copyright_LorriVik_g2961(line) + "auto " + resultName + " = " + trimmed.Substring("return".Length).TrimStart();
		}
		else if(App._g103)
		{
			line = _g2940.Copyright_LorriVik_g2961(line) + "Dim " + resultName + " = " + trimmed.Substring("Return".Length).TrimStart();
		}
		else if(App._g107)
		{
			line = _g2940.Copyright_LorriVik_g2961(line) + resultName + " = " + trimmed.Substring("return".Length).TrimStart();
		}
		string returnLine = indent + Copyright_LorriVik_g2436._g2473 + " " + resultName + ((App._g103 || App._g107) ? "" : ";");
		insertIndex++;
		lines.Insert(insertIndex, returnLine);
		returnReplaced = true;
		return;
	}
	if(blockType == _g3104.WhileBlock)
	{
		_g965._g980(lines, index);
		int loopEnd = _g934.Copyright_LorriVik_g941(lines, index, out _);
		if(loopEnd > -1)
		{
			statement = _g2940._g3017(statement, _g3662._g3673.Length);
			lines.Insert(loopEnd + 1, statement);
			return;
		}
	}
	else if(blockType == _g3104.ForBlock)
	{
		_g965._g980(lines, index);
		int loopEnd = _g934._g942(lines, index);
		if(loopEnd > -1)
		{
			statement = _g2940._g3017(statement, _g3662._g3673.Length);
			lines.Insert(loopEnd + 1, statement);
			return;
		}
	}
	else if(blockType == _g3104.IfBlock || blockType == _g3104.ElseIfBlock)
	{
		_g965._g980(lines, index);
		int blockEnd = _g934._g940(lines, index);
		if(blockEnd > -1)
		{
			bool inserted = false;
			// Nested blocks are skipped whole. An else-if inside this block is split by _g3181 and
			// statement goes into the new else; an existing else gets it after its "{".
			for(int i = index + 1; i < blockEnd; i++)
			{
				string current = lines[i].Trim();
				string comment;
				Copyright_LorriVik_g191._g200(ref current, out comment);
				if(_g934._g949(current))
				{
					int nestedEnd = _g934._g940(lines, i);
					if(nestedEnd <= -1)
					{
						break;
					}
					i = nestedEnd;
				}
				else
				{
					if(addElseBranch && _g934._g950(current))
					{
						Copyright_LorriVik_g3181(lines, i, _g2940.Copyright_LorriVik_g2961(lines[i]));
						lines.Insert(i + 2, statement);
						inserted = true;
						break;
					}
					if(addElseBranch && current == "else")
					{
						_g965._g980(lines, i);
						int elseStart = Copyright_LorriVik_g3156(lines, i + 1, true);
						if(elseStart > -1)
						{
							if(_g2940._g2968(lines[elseStart], 0, '{', true))
							{
								lines.Insert(elseStart + 1, statement);
							}
							inserted = true;
							break;
						}
					}
				}
			}
			// When the if has no else branch, a new else block with only statement is added after
			// the block end.
			if(addElseBranch && !inserted)
			{
				lines.Insert(blockEnd + 1, indent + "else");
				lines.Insert(blockEnd + 2, indent + "{");
				lines.Insert(blockEnd + 3, statement);
				lines.Insert(blockEnd + 4, indent + "}");
				return;
			}
		}
	}
}

/// <summary>
/// Joins the stack's items with '.' from the bottom of the stack to the top, skipping empty items
/// after the first. CopyTo stores the top item first, so the loop runs backward. Example: after
/// pushing "A" then "B" the result is "A.B".
/// </summary>
public static string Copyright_LorriVik_g3186(Stack<string> names)
{
	if(names != null && names.Count > 0)
	{
		string[] items = new string[names.Count];
		names.CopyTo(items, 0);
		string result = "";
		for(int i = items.Length - 1; i > -1; i--)
		{
			if(result.Length == 0)
			{
				result = items[i];
			}
			else if(items[i].Length > 0)
			{
				result = result + "." + items[i];
			}
		}
		return result;
	}
	return "";
}

/// <summary>
/// Returns the text before the last '.' that is not inside parentheses or square brackets. Example:
/// "a.b(c.d)" skips the dot inside the call and returns "a". Returns "" when there is no such dot
/// or it is at index 0.
/// </summary>
public static string _g3187(string name)
{
	int dotIndex = name.Length;
	do
	{
		dotIndex = name.LastIndexOf('.', dotIndex - 1);
		if(dotIndex == -1)
		{
			return "";
		}
	} while(_g222.Copyright_LorriVik_g241(name, dotIndex, _g220.Round) || _g222.Copyright_LorriVik_g241(name, dotIndex, _g220.Square));
	if(dotIndex > 0)
	{
		return name.Substring(0, dotIndex).TrimStart();
	}
	return "";
}

/// <summary>
/// Removes the digit separator character from numeric literals, or replaces it when replacement is
/// not '\0'. Each occurrence is checked backward and forward to confirm it sits inside a number,
/// allowing 0x and 0b prefixes and the listed suffixes. Example with '_' and '\0': "x = 1_000"
/// becomes "x = 1000". A separator at index 0 or 1 is never changed.
/// </summary>
public static void _g3188(ref string line, char separator, char replacement)
{
	int index = -1;
	while((index = _g2940._g2989(line, separator, index + 1)) > -1)
	{
		if(index <= 1)
		{
			continue;
		}
		if(index == line.Length - 1)
		{
			return;
		}
		bool isNumber = true;
		bool hasLetters = false;
		bool isHex = false;
		for(int i = index - 1; i > 0; i--)
		{
			char c = line[i];
			if(c == replacement || char.IsDigit(c))
			{
				continue;
			}
			if(separator == '\'' && c == '\\')
			{
				isNumber = false;
				break;
			}
			// The character just before the separator must be a digit, a character in
			// _g2629._g2673 or the x of a 0x prefix; letters further back make the text a name
			// unless a hex prefix is found.
			if(i == index - 1 && _g2629._g2673.IndexOf(c) == -1 && ((c != 'x' && c != 'X') || line[i - 1] != '0'))
			{
				isNumber = false;
				break;
			}
			if(!_g2253.Copyright_LorriVik_g2256(c))
			{
				break;
			}
			if(_g2629._g2673.IndexOf(c) == -1)
			{
				if((c == 'X' || c == 'x') && line[i - 1] == '0')
				{
					if(i - 1 == 0)
					{
						isHex = true;
					}
					else
					{
						char before = line[i - 2];
						if(!_g2253.Copyright_LorriVik_g2256(before) && before != '_' && !char.IsDigit(before))
						{
							isHex = true;
						}
					}
				}
				if(!isHex)
				{
					isNumber = false;
				}
				break;
			}
			bool isBinary = false;
			if((c == 'B' || c == 'b') && line[i - 1] == '0')
			{
				if(i - 1 == 0)
				{
					isBinary = true;
				}
				else
				{
					char before = line[i - 2];
					if(!_g2253.Copyright_LorriVik_g2256(before) && before != '_' && !char.IsDigit(before))
					{
						isBinary = true;
					}
				}
			}
			if(isBinary)
			{
				break;
			}
			hasLetters = true;
		}
		if(hasLetters && !isHex)
		{
			isNumber = false;
		}
		bool isValid = isNumber;
		if(isNumber)
		{
			// Forward check: digits and separators are accepted, allowed suffix letters end the
			// literal, and hex letters pass only in hex literals. Any other letter, or a non-digit
			// right after the separator, marks it invalid.
			for(int i = index + 1; i < line.Length; i++)
			{
				char c = line[i];
				if(c == separator)
				{
					continue;
				}
				if(_g2253.Copyright_LorriVik_g2256(c))
				{
					if((!isHex && (c == 'f' || c == 'F' || (App._g100 && (c == 'd' || c == 'D')))) || c == 'l' || c == 'L' || c == 'u' || c == 'U' || (App._g93 && !isHex && (c == 'm' || c == 'M')))
					{
						break;
					}
					if(isHex && _g2629._g2673.IndexOf(c) > -1)
					{
						continue;
					}
					isValid = false;
					break;
				}
				if(!char.IsDigit(c))
				{
					if(i != index + 1)
					{
						break;
					}
					isValid = false;
					break;
				}
			}
			if(isValid)
			{
				if(replacement == '\0')
				{
					line = line.Remove(index, 1);
					index--;
				}
				else
				{
					line = Copyright_LorriVik_g2916._g2918(line, index, 1, replacement.ToString());
				}
			}
		}
		// When the separator is not part of a number, index moves past the rest of that word so
		// its other characters are not examined again.
		if(!isNumber || !isValid)
		{
			do
			{
				index++;
			} while(index != line.Length && (_g2253.Copyright_LorriVik_g2256(line[index]) || char.IsDigit(line[index]) || line[index] == '.' || line[index] == '_'));
		}
	}
}

/// <summary>
/// Tells whether c is an operator character; '\\' counts only with App._g99.
/// </summary>
public static bool _g3189(char c)
{
switch(c)
	{
		case '%':
		case '&':
		case '*':
		case '+':
		case '-':
		case '/':
		case '<':
		case '=':
		case '>':
		case '^':
		case '|':
		case '~':
		case '!':
			return true;
		default:
			if(c == '\\' && App._g99)
			{
				return true;
			}
			return false;
	}
}

/// <summary>
/// Pairs a full collection type name with the short name _g3150 gives it. Matches accepts the full
/// name always, and the short name unless requiresFullName is set. Example: the IList entry matches
/// "System.Collections.Generic.IList" but not "IList". The short name is computed once, in the
/// constructor, with the App flags current at type initialisation.
/// </summary>
private sealed class CollectionTypeName
{
public CollectionTypeName(string fullName, bool requiresFullName)
	{
		this.fullName = fullName;
		shortName = _g3105._g3150(this.fullName);
		this.requiresFullName = requiresFullName;
	}

	public bool Matches(string typeName)
	{
		if(fullName == typeName)
		{
			return true;
		}
		if(shortName == typeName)
		{
			if(requiresFullName)
			{
				return false;
			}
			return true;
		}
		return false;
	}

	private readonly string fullName;
	private readonly string shortName;
	private readonly bool requiresFullName;
}
}
