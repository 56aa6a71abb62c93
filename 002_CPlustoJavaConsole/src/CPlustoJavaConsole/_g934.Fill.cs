/*
 * Line-level helpers that reshape C++ source held as a list of strings. They join continued or
 * multi-line condition headers, move one-line control bodies onto their own indented line, parse a
 * single declarator into name, type and initializer, and spot C-style casts. Methods edit the
 * shared lines list in place. Consumed lines are blanked or set to "ignore" rather than removed;
 * _g957 is the exception and inserts new entries, so indexes after it shift.
 */
using System.Collections.Generic;

internal static partial class _g934
{
	/// <summary>
	/// Appends lines lineIndex+1 through continueLineIndex, bounded by the list end, onto line.
	/// Whatever _g200 separates out as each line's comment is added to convertedLineComment with
	/// single spaces between pieces. Each consumed line is set to empty and counted in skipLines.
	/// </summary>
	public static void Copyright_LorriVik_g936(ref string line, int continueLineIndex, List<string> lines, int lineIndex, ref int skipLines, ref string convertedLineComment, Stack<string> namespaceLineNumbers)
	{
		for(int i = lineIndex + 1; i <= continueLineIndex && i < lines.Count; i++)
		{
			string following = lines[i].Trim();
			Copyright_LorriVik_g191._g200(ref following, out string followingComment);
			if(followingComment.Length > 0)
			{
				convertedLineComment = convertedLineComment.Length > 0 ? convertedLineComment + " " + followingComment : followingComment;
			}
			if(following.Length > 0)
			{
				// No space goes after an opening parenthesis or before a closing one: "f(" + "a,"
				// + "b" + ")" builds "f(a, b)".
				line = line.TrimEnd() + (line.EndsWith("(") || following.StartsWith(")") ? "" : " ") + following.Trim();
			}
			lines[i] = "";
			skipLines++;
		}
	}

	/// <summary>
	/// Joins a condition header whose opening parenthesis is not matched on its own line with the
	/// following lines until it is, treating -1 from _g222._g230 as not matched yet.
	/// </summary>
	public static void _g938(List<string> lines)
	{
		for(int i = 0; i < lines.Count; i++)
		{
			string line = lines[i];
			if(!IsConditionHeader(line) || line.IndexOf("//") > -1 || line.IndexOf("/*") > -1)
			{
				continue;
			}
			int open = line.IndexOf('(');
			if(open == -1 || _g222._g230(line, open) > -1)
			{
				continue;
			}
			string joined = line.TrimEnd();
			int last = i;
			while(last + 1 < lines.Count && _g222._g230(joined, open) == -1)
			{
				string next = lines[last + 1].Trim();
				// Joining stops at a blank line, a '#' line or a comment line. If the parentheses
				// still do not balance, the header is left unchanged.
				if(next.Length == 0 || next[0] == '#' || next.IndexOf("//") > -1 || next.IndexOf("/*") > -1)
				{
					break;
				}
				joined = joined + " " + next;
				last++;
			}
			if(_g222._g230(joined, open) == -1)
			{
				continue;
			}
			// Consumed lines become "ignore" instead of being removed, so the list keeps its
			// length; i then jumps to the last consumed line.
			lines[i] = joined;
			for(int consumed = i + 1; consumed <= last; consumed++)
			{
				lines[consumed] = "ignore";
			}
			i = last;
		}
	}

	/// <summary>
	/// Parses one comma-separated declarator. Only the first declarator of a statement reports a
	/// type; later ones leave variableType empty and count as pointers only when sharesFirstType is
	/// set.
	/// </summary>
	public static void _g945(string declaration, bool isFirstDeclaration, bool sharesFirstType, out string variableName, out string variableType, out string initialValue, out bool isPointer, out bool needsRewrite)
	{
		variableName = "";
		variableType = "";
		initialValue = "";
		needsRewrite = false;
		string declarator = declaration.Trim();
		// An assignment '=' takes priority: "int *p = 0" yields initialValue "0" and declarator
		// "int *p".
		int equalsIndex = AssignmentIndex(declarator);
		if(equalsIndex > -1)
		{
			initialValue = declarator.Substring(equalsIndex + 1).Trim();
			declarator = declarator.Substring(0, equalsIndex).TrimEnd();
		}
		else if(declarator.EndsWith(")") || declarator.EndsWith("}"))
		{
			// Without '=', a trailing (...) or {...} counts as constructor-style initialization
			// when a type precedes the name or this declarator shares the first type. "int x(5)"
			// gives initialValue "5" and sets needsRewrite; "foo(5)" has no type before it and is
			// left as is.
			int open = _g222._g235(declarator, declarator.Length - 1);
			string beforeOpen = open > 0 ? declarator.Substring(0, open).TrimEnd() : "";
			if((beforeOpen.IndexOfAny(new char[] { ' ', '*', '&' }) > -1 || !isFirstDeclaration && sharesFirstType) && beforeOpen.Length > 0 && _g2253._g2255(beforeOpen[beforeOpen.Length - 1]))
			{
				initialValue = declarator.Substring(open + 1, declarator.Length - open - 2).Trim();
				declarator = declarator.Substring(0, open).TrimEnd();
				needsRewrite = true;
			}
		}
		// The name is the trailing run of characters passing _g2253._g2255, and everything before
		// it is the type part: "int *p" splits into "int *" and "p".
		int nameStart = declarator.Length;
		while(nameStart > 0 && _g2253._g2255(declarator[nameStart - 1]))
		{
			nameStart--;
		}
		variableName = declarator.Substring(nameStart);
		string typePart = declarator.Substring(0, nameStart).Trim();
		// The pointer flag and the type come from the type part; trailing '*', '&' and spaces are
		// trimmed from the type, so "int *" becomes "int".
		isPointer = typePart.IndexOf('*') > -1 && (isFirstDeclaration || sharesFirstType);
		if(isFirstDeclaration)
		{
			variableType = typePart.TrimEnd('*', '&', ' ');
		}
	}

	/// <summary>
	/// Reports whether name at index sits alone inside parentheses, optionally with spaces, '*' or
	/// '&amp;', as a C-style cast. "x = (Foo *) y" qualifies; "f(Foo) y" does not, because an
	/// identifier precedes '('.
	/// </summary>
	public static bool _g948(string line, string name, int index)
	{
		int open = index - 1;
		while(open > -1 && (line[open] == ' ' || line[open] == '*' || line[open] == '&'))
		{
			open--;
		}
		if(open == -1 || line[open] != '(')
		{
			return false;
		}
		int close = line.IndexOf(')', index + name.Length);
		if(close == -1 || line.Substring(index + name.Length, close - index - name.Length).Trim(' ', '*', '&').Length > 0)
		{
			return false;
		}
		char before = _g2940._g3007(line, open - 1);
		// A preceding name, ']', ')' or '>' marks the parentheses as a call or parameter list
		// rather than a cast.
		if(_g2253._g2255(before) || before == ']' || before == ')' || before == '>')
		{
			return false;
		}
		return StartsOperand(line, close + 1);
	}

	public static void _g954(ref string line, out bool closedWithSemicolon)
	{
		closedWithSemicolon = line.Trim() == "};";
		if(closedWithSemicolon)
		{
			line = _g2940.Copyright_LorriVik_g2961(line) + "}";
		}
	}

	/// <summary>
	/// Moves a body written on the same line as an if, else if, for, while or else header onto a
	/// new line one tab deeper, advancing currentIndex to that new line. "if (a) b(); else c();"
	/// becomes "if (a)", a tabbed "b();", and "else c();" prefixed like the header.
	/// </summary>
	public static void _g957(ref string line, List<string> lines, ref int currentIndex)
	{
		string trimmed = line.TrimStart();
		int bodyStart;
		if(_g949(line) || _g950(line) || _g952(line) || Copyright_LorriVik_g951(line, out bool isWhile, out _) && isWhile)
		{
			int close = _g222._g230(line, line.IndexOf('('));
			if(close == -1)
			{
				return;
			}
			bodyStart = close + 1;
		}
		else if(_g2940._g2968(trimmed, 0, "else", false, true) && !_g950(line))
		{
			// For a bare else, the body starts after the leading whitespace plus the four letters
			// of else.
			bodyStart = line.Length - trimmed.Length + "else".Length;
		}
		else
		{
			return;
		}
		string body = line.Substring(bodyStart).Trim();
		// Nothing moves when the body is empty, a lone ';', an opening brace or a comment.
		if(body.Length == 0 || body == ";" || body[0] == '{' || body.StartsWith("//"))
		{
			return;
		}
		string indent = _g2940.Copyright_LorriVik_g2961(line);
		int elseIndex = _g2940.Copyright_LorriVik_g2991(body, "else", 0, true);
		// A trailing else is split off only when the text before it ends in ';' and the body is
		// not itself a condition header, so a nested "if (b) x; else y;" stays together.
		if(elseIndex > 0 && body.Substring(0, elseIndex).TrimEnd().EndsWith(";") && !IsConditionHeader(body))
		{
			lines.Insert(currentIndex + 1, indent + body.Substring(elseIndex));
			body = body.Substring(0, elseIndex).TrimEnd();
		}
		// The header keeps only its text up to bodyStart. The body is inserted right after it,
		// ahead of any else line inserted just before.
		line = line.Substring(0, bodyStart).TrimEnd();
		currentIndex++;
		lines.Insert(currentIndex, indent + "\t" + body);
	}

	/// <summary>
	/// Tests for a C-style cast opening at openPos. On success, the spaces between ')' and the
	/// operand are removed from statement, castType holds the trimmed text inside the parentheses,
	/// and rest holds everything after ')'. "(int)  x + 1" gives castType "int" and rest "x + 1".
	/// </summary>
	public static bool Copyright_LorriVik_g961(ref string statement, int openPos, out int closePos, out string castType, out string rest)
	{
		castType = "";
		rest = "";
		closePos = _g222._g230(statement, openPos);
		if(closePos == -1)
		{
			return false;
		}
		castType = statement.Substring(openPos + 1, closePos - openPos - 1).Trim();
		if(castType.Length == 0 || !_g2253._g2254(castType[0]) || _g2940.Copyright_LorriVik_g2976(castType, "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789_:<>,*& "))
		{
			return false;
		}
		int operand = closePos + 1;
		while(operand < statement.Length && statement[operand] == ' ')
		{
			operand++;
		}
		if(!StartsOperand(statement, operand))
		{
			return false;
		}
		statement = statement.Remove(closePos + 1, operand - closePos - 1);
		rest = statement.Substring(closePos + 1);
		return true;
	}

	/// <summary>
	/// Condition headers here are if, else if, for (or foreach when enabled), while other than a
	/// do-while end, and switch.
	/// </summary>
	private static bool IsConditionHeader(string line)
	{
		return _g949(line) || _g950(line) || _g952(line) || Copyright_LorriVik_g951(line, out bool isWhile, out _) && isWhile || _g2940._g2968(line.TrimStart(), 0, "switch", false, true);
	}

	/// <summary>
	/// Finds the first plain assignment '=' by checking its neighbours, which rules out ==, !=,
	/// &lt;=, &gt;= and compound forms such as +=; it also skips any position _g2940._g2997
	/// excludes. In "a == b" both '=' are skipped and -1 is returned.
	/// </summary>
	private static int AssignmentIndex(string text)
	{
		for(int i = 0; i < text.Length; i++)
		{
			if(text[i] == '=' && _g2940._g3005(text, i + 1) != '=' && "=!<>+-*/%&|^".IndexOf(_g2940._g3007(text, i - 1)) == -1 && !_g2940._g2997(text, i))
			{
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// An operand may begin with a name character, '(', a quote, '&amp;', '*', '~' or '!'. '+' and
	/// '-' are not accepted, so "(a) - b" is not read as a cast.
	/// </summary>
	private static bool StartsOperand(string text, int position)
	{
		while(position < text.Length && text[position] == ' ')
		{
			position++;
		}
		if(position >= text.Length)
		{
			return false;
		}
		char c = text[position];
		return _g2253._g2255(c) || c == '(' || c == '"' || c == '\'' || c == '&' || c == '*' || c == '~' || c == '!';
	}
}
