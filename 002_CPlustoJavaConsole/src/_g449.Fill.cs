/*
 * Per-line rewrite steps that normalize C++ source text before conversion. Most steps take the
 * line by ref and change it through string replacements: integral and fundamental type spellings,
 * NULL, string-literal prefixes, alternative operator tokens, size types, bit-field widths and
 * brace initializers. Some also edit the list of lines by inserting a split-off part after
 * lineIndex. _g523 keeps the namespace and type brace counts in step with scopeLevel and registers
 * names that follow a closing type brace as typedefs. _g515 sets a static flag from the whole line
 * list.
 */
using System.Collections.Generic;

public static partial class _g449
{
	private sealed partial class Copyright_LorriVik_g466<T>
	{
		/// <summary>
		/// Brace counting is forwarded to the scopes member.
		/// </summary>
		public void IncrementBraceCount() => scopes.IncrementBraceCount();

		public void DecrementBraceCount() => scopes.DecrementBraceCount();

		public void DecrementBraceCount(out T scope) => scopes.DecrementBraceCount(out scope);
	}

	/// <summary>
	/// Pairs of long spelling and replacement. Longer spellings come first, so 'unsigned long int'
	/// becomes 'unsigned long' before 'long int' could match inside it.
	/// </summary>
	private static readonly string[] IntegralTypeSpellings =
	{
		"signed long long int", "long long",
		"unsigned long long int", "unsigned long long",
		"long long int", "long long",
		"signed long int", "long",
		"unsigned long int", "unsigned long",
		"long int", "long",
		"signed short int", "short",
		"unsigned short int", "unsigned short",
		"short int", "short",
		"signed long long", "long long",
		"signed long", "long",
		"signed short", "short",
		"signed int", "int"
	};

	/// <summary>
	/// These pairs run after the long and unsigned passes, for example 'unsigned char' to 'byte'
	/// and 'bool' to 'boolean'.
	/// </summary>
	private static readonly string[] FundamentalTypeNames =
	{
		"unsigned char", "byte", "signed char", "sbyte", "unsigned short", "ushort", "unsigned int", "uint", "unsigned long", "ulong",
		"bool", "boolean", "wchar_t", "char", "char16_t", "char", "int8_t", "sbyte", "uint8_t", "byte", "int16_t", "short", "uint16_t", "ushort",
		"int32_t", "int", "uint32_t", "uint", "int64_t", "long", "uint64_t", "ulong"
	};

	private static readonly string[] SizeTypes = { "std::size_t", "std::ptrdiff_t", "size_t", "ssize_t", "ptrdiff_t" };

	private static void _g493(ref string line) => ReplaceTypeNames(ref line);

	private static void _g495(ref string line)
	{
		RemoveStringLiteralPrefixes(ref line);
		HandleBraceInitializers(ref line);
	}

	/// <summary>
	/// Drops an L, u8, u or U prefix before a quote when no character accepted by _g2253._g2255
	/// precedes it, so L"ab" becomes "ab". It then skips to the matching quote, stepping over
	/// backslash escapes, so quotes inside a literal are not taken as new starts.
	/// </summary>
	private static void RemoveStringLiteralPrefixes(ref string line)
	{
		int index = 0;
		while (index < line.Length)
		{
			char quote = line[index];
			if (quote != '"' && quote != '\'')
			{
				index++;
				continue;
			}
			int prefixStart = index;
			while (prefixStart > 0 && "LuU8".IndexOf(line[prefixStart - 1]) > -1)
			{
				prefixStart--;
			}
			string prefix = line.Substring(prefixStart, index - prefixStart);
			if ((prefix == "L" || prefix == "u8" || prefix == "u" || prefix == "U") && (prefixStart == 0 || !_g2253._g2255(line[prefixStart - 1])))
			{
				line = line.Remove(prefixStart, prefix.Length);
				index = prefixStart;
			}
			int end = index + 1;
			while (end < line.Length && line[end] != quote)
			{
				end += line[end] == '\\' ? 2 : 1;
			}
			index = end + 1;
		}
	}

	private static void Copyright_LorriVik_g496(ref string line) => HandleExplicitConstructorsForClassOrStructTypes(ref line);

	private static void _g498(ref string line) => HandleIndentifierMacro(ref line);

	/// <summary>
	/// Decides only whether the statement continues on the next line; the three index outputs are
	/// always -1 here.
	/// </summary>
	private static void _g502(ref string line, string nextLine, List<string> lines, int lineIndex, ref int nextLineIndex, Stack<string> namespaceLineNumbers, bool inEnumBody, out bool statementContinues, out int continueLineIndex, out int continueBeyondLineIndex)
	{
		statementContinues = false;
		continueLineIndex = -1;
		continueBeyondLineIndex = -1;
		string code = line.Trim();
		if (code.Length == 0)
		{
			return;
		}
		int depth = ParenthesisBalance(code, '(', ')');
		int assignment = code.IndexOf('=');
		// Without unclosed parentheses, an '=' followed by '{' marks an initializer, and its brace
		// balance decides instead.
		if (depth <= 0 && assignment > -1 && code.IndexOf('{', assignment) > -1)
		{
			depth = ParenthesisBalance(code, '{', '}');
		}
		if (depth > 0)
		{
			statementContinues = true;
			return;
		}
		char last = code[code.Length - 1];
		// A trailing string literal continues when the next line starts with a quote, since
		// adjacent literals join.
		if (last == '"')
		{
			statementContinues = nextLine.StartsWith("\"");
		}
		else if (",=+-*/%&|^?".IndexOf(last) > -1)
		{
			// A trailing operator or comma continues the statement, except a comma inside an enum
			// body.
			statementContinues = !(inEnumBody && last == ',');
		}
	}

	/// <summary>
	/// Moves a space from after a run of '*' or '&amp;' to before it. index finds the last marker,
	/// markerStart backs over the run, and the spaces up to nameStart are removed, so the edit
	/// turns 'int** p' into 'int **p'.
	/// </summary>
	private static void _g507(ref string line, char marker)
	{
		int index = -1;
		while ((index = line.IndexOf(marker + " ", index + 1)) > -1)
		{
			int markerStart = index;
			while (markerStart > 0 && line[markerStart - 1] == marker)
			{
				markerStart--;
			}
			int nameStart = index + 1;
			while (nameStart < line.Length && line[nameStart] == ' ')
			{
				nameStart++;
			}
			// Skipped cases are '&&', a run that does not follow a _g2253._g2255 character or '>',
			// and positions that _g2940._g2997 flags.
			if (markerStart == 0 || nameStart >= line.Length || !_g2253._g2254(line[nameStart]) || marker == '&' && index > markerStart || !_g2253._g2255(line[markerStart - 1]) && line[markerStart - 1] != '>' || _g2940._g2997(line, index))
			{
				continue;
			}
			int statementStart = line.LastIndexOfAny(new char[] { '(', ',', ';', '{', '=' }, markerStart - 1) + 1;
			// Skipped when the text before the marker starts right after '=', as in 'y = a* b'.
			if (statementStart > 0 && line[statementStart - 1] == '=')
			{
				continue;
			}
			string declaredType = line.Substring(statementStart, markerStart - statementStart).Trim();
			string firstWord = _g2253._g2262(declaredType, 0);
			// A first word of return, delete, case or throw marks a statement rather than a
			// declaration.
			if (declaredType.Length == 0 || _g2940.Copyright_LorriVik_g2976(declaredType, "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789_:<> ") || firstWord == "return" || firstWord == "delete" || firstWord == "case" || firstWord == "throw")
			{
				continue;
			}
			line = line.Remove(index + 1, nameStart - index - 1).Insert(markerStart, " ");
		}
	}

	private static void _g508(ref string line)
	{
		if (line.IndexOf("string") == -1)
		{
			return;
		}
		foreach (string stringType in StdStringTypes)
		{
			if (stringType != "std::string")
			{
				line = _g2940._g2985(line, stringType, "std::string", true, true);
			}
		}
	}

	private static void _g510(ref string line)
	{
		line = _g2940._g2985(line, "NULL", "nullptr", true, true);
	}

	/// <summary>
	/// Worked cases: 'unsigned long long x' keeps 'unsigned', collapses to 'unsigned long x', then
	/// becomes 'ulong x'; 'long long y' becomes 'long y'; 'long z' becomes 'int z'; 'unsigned long'
	/// becomes 'unsigned int' and then 'uint'.
	/// </summary>
	private static void Copyright_LorriVik_g511(ref string line)
	{
		for (int i = 0; i < IntegralTypeSpellings.Length; i += 2)
		{
			line = _g2940._g2985(line, IntegralTypeSpellings[i], IntegralTypeSpellings[i + 1], true, true);
		}
		int index = -1;
		while ((index = _g2940.Copyright_LorriVik_g2991(line, "unsigned", index + 1, true)) > -1)
		{
			string nextWord = _g2253._g2262(line.Substring(index + "unsigned".Length).TrimStart(), 0);
			// A bare 'unsigned' gets ' int' added, so the later table sees 'unsigned int'.
			if (nextWord != "char" && nextWord != "short" && nextWord != "int" && nextWord != "long")
			{
				line = line.Insert(index + "unsigned".Length, " int");
			}
		}
		index = -1;
		while ((index = _g2940.Copyright_LorriVik_g2991(line, "long", index + 1, true)) > -1)
		{
			string rest = line.Substring(index + "long".Length);
			string nextWord = _g2253._g2262(rest.TrimStart(), 0);
			// 'long long' collapses to one 'long', and the next search starts past it, so it stays
			// 'long'; any other 'long' not before 'double' becomes 'int'.
			if (nextWord == "long")
			{
				line = line.Substring(0, index + "long".Length) + rest.TrimStart().Substring("long".Length);
			}
			else if (nextWord != "double")
			{
				line = line.Remove(index, "long".Length).Insert(index, "int");
			}
		}
		for (int i = 0; i < FundamentalTypeNames.Length; i += 2)
		{
			line = _g2940._g2985(line, FundamentalTypeNames[i], FundamentalTypeNames[i + 1], true, true);
		}
	}

	private static void _g512(ref string line)
	{
		string declaration = line.Trim();
		if (!declaration.EndsWith(";"))
		{
			return;
		}
		foreach (string keyword in new[] { "union ", "enum class ", "enum struct " })
		{
			// 'union X;', 'enum class X;' and 'enum struct X;' become the marker text 'ignore'
			// when the name passes _g2253._g2258.
			if (declaration.StartsWith(keyword) && _g2253._g2258(declaration.Substring(keyword.Length, declaration.Length - keyword.Length - 1).Trim()))
			{
				line = "ignore";
				return;
			}
		}
	}

	private static void _g513(ref string line)
	{
		if (Options._g780.Copyright_LorriVik_g786)
		{
			line = _g2940._g2985(line, "BOOL", "bool", true, true);
		}
	}

	private static void _g514(ref string line)
	{
		if (Options._g780._g784)
		{
			line = _g2940._g2985(line, "TRUE", "true", true, true);
			line = _g2940._g2985(line, "FALSE", "false", true, true);
		}
	}

	internal static void _g515(List<string> lines)
	{
		// The flag is reset first so an earlier list's result does not carry over, and the first
		// line that matches at position 0 ends the scan.
		Copyright_LorriVik_g456 = false;
		foreach (string line in lines)
		{
			if (_g2940._g2968(line, 0, "using namespace std;"))
			{
				Copyright_LorriVik_g456 = true;
				return;
			}
		}
	}

	private static void Copyright_LorriVik_g516(ref string line)
	{
		foreach (KeyValuePair<string, string> token in AlternativeOperatorTokens)
		{
			int index = -1;
			while ((index = _g2940.Copyright_LorriVik_g2991(line, token.Key, index + 1, true)) > -1)
			{
				int end = index + token.Key.Length;
				// For '!' and '~', the spaces after the token are dropped too, so the operand
				// attaches directly.
				if (token.Value == "!" || token.Value == "~")
				{
					while (end < line.Length && line[end] == ' ')
					{
						end++;
					}
				}
				line = line.Substring(0, index) + token.Value + line.Substring(end);
			}
		}
	}

	private static void _g518(ref string line)
	{
		// Removing the text from the keyword to the name turns 'struct Node* next;' into 'Node*
		// next;'. Lines containing '{' are not touched, and a name followed by 'final' keeps its
		// keyword.
		if (line.IndexOf('{') > -1)
		{
			return;
		}
		foreach (string keyword in new[] { "struct", "union" })
		{
			int index = -1;
			while ((index = _g2940.Copyright_LorriVik_g2991(line, keyword, index + 1, true)) > -1)
			{
				int nameStart = index + keyword.Length;
				string name = _g2253._g2262(line.Substring(nameStart).TrimStart(), 0);
				int afterName = line.IndexOf(name, nameStart) + name.Length;
				char next = _g2940._g3005(line, afterName);
				string nextWord = _g2253._g2262(line.Substring(afterName).TrimStart(), 0);
				if (name.Length > 0 && (_g2253._g2254(next) || next == '*' || next == '&' || next == ')' || next == ',') && nextWord != "final")
				{
					line = line.Remove(index, line.IndexOf(name, nameStart) - index);
				}
			}
		}
	}

	private static void _g519(ref string line)
	{
		// Every entry of SizeTypes contains '_t', so lines without it can skip the loop.
		if (line.IndexOf("_t") == -1)
		{
			return;
		}
		foreach (string sizeType in SizeTypes)
		{
			line = _g2940._g2985(line, sizeType, "int", true, true);
		}
	}

	private static void _g520(ref string line)
	{
		line = _g2940._g2985(line, "long double", "double", true, true);
	}

	private static void Copyright_LorriVik_g521(ref string line)
	{
		if (line.IndexOf("make_unique") > -1)
		{
			line = _g2940._g2985(line, "make_unique", "make_shared", true, true);
		}
	}

	private static void _g523(ref string line, _g2834 typedefHandler, ref int scopeLevel, Copyright_LorriVik_g466<_g463> namespaces, Copyright_LorriVik_g466<_g464> types, List<string> lines, int lineIndex)
	{
		// Every brace that _g2940._g2997 does not flag is counted, keeping both brace counters and
		// scopeLevel in step.
		for (int i = 0; i < line.Length; i++)
		{
			if (line[i] != '{' && line[i] != '}' || _g2940._g2997(line, i))
			{
				continue;
			}
			if (line[i] == '{')
			{
				namespaces.IncrementBraceCount();
				types.IncrementBraceCount();
				scopeLevel++;
			}
			else
			{
				namespaces.DecrementBraceCount();
				types.DecrementBraceCount(out _g464 closedType);
				scopeLevel--;
				string typedefNames = line.Substring(i + 1).Trim().TrimEnd(';').Trim();
				// Closing a marked type at brace count 0 with names after the brace registers each
				// name as a typedef. For closed type N, '} P, *PP;' yields 'typedef N P;' and
				// 'typedef N PP;', and the line is cut to '};'.
				if (closedType != null && closedType.IsMarked && closedType.BraceCount == 0 && typedefNames.Length > 0)
				{
					foreach (string typedefName in _g2940.Copyright_LorriVik_g2986(typedefNames, ',', false))
					{
						typedefHandler._g2850("typedef " + closedType.Name + " " + typedefName.Trim().TrimStart('*', '&').Trim() + ";", _g487(namespaces, types), out bool alreadyDefined, false, 0, scopeLevel, namespaces._g472, types._g472);
					}
					line = line.Substring(0, i + 1) + ";";
				}
				else if (closedType != null && closedType.BraceCount == 0 && typedefNames.Length > 0)
				{
					// For an unmarked type, the trailing declarators move to a new next line with
					// the same indentation, and the line ends at '}'.
					lines.Insert(lineIndex + 1, _g2940.Copyright_LorriVik_g2961(line) + line.Substring(i + 1).Trim());
					line = line.Substring(0, i + 1);
				}
			}
		}
		typedefHandler._g2849(ref line, false, _g487(namespaces, types), scopeLevel, namespaces._g472, types._g472);
	}

	/// <summary>
	/// Splits 'template&lt;...&gt; decl' into the header on this line and the declaration on a new
	/// next line, and points nextLine and nextLineIndex at that new line.
	/// </summary>
	private static void _g524(ref string line, List<string> lines, int lineIndex, ref string nextLine, ref int nextLineIndex, ref string convertedLineComment)
	{
		string header = line.Trim();
		int closeAngle = _g222._g230(header, header.IndexOf('<'));
		if (closeAngle == -1 || closeAngle == header.Length - 1)
		{
			return;
		}
		string declaration = header.Substring(closeAngle + 1).Trim();
		// The line is left whole when the helper's check for 'requires' on the rest succeeds.
		if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(declaration, "requires"))
		{
			return;
		}
		string indentation = _g2940.Copyright_LorriVik_g2961(line);
		line = indentation + header.Substring(0, closeAngle + 1);
		lines.Insert(lineIndex + 1, indentation + declaration);
		nextLineIndex = lineIndex + 1;
		nextLine = declaration;
	}

	/// <summary>
	/// The field rewrite turns 'int x{5};' into 'int x = 5;' and 'int x{};' into 'int x;'. Outside
	/// field declarations, _g455 is inserted before each qualifying '{' and the scan resumes after
	/// the insert.
	/// </summary>
	internal static void Copyright_LorriVik_g526(ref string line, bool isFieldDeclaration)
	{
		int open = -1;
		while ((open = _g2940._g2989(line, '{', open + 1)) > -1)
		{
			char before = _g2940._g3007(line, open - 1);
			int close = _g222._g230(line, open);
			// Only braces that close on this line and follow a _g2253._g2255 character or '>'
			// qualify.
			if (close == -1 || !_g2253._g2255(before) && before != '>' || _g2940._g2997(line, open))
			{
				continue;
			}
			string initializer = line.Substring(open + 1, close - open - 1).Trim();
			// A field initializer with two or more comma-separated items is left unchanged.
			if (isFieldDeclaration && line.Substring(close + 1).Trim() == ";" && _g2940.Copyright_LorriVik_g2986(initializer, ',', false).Length < 2)
			{
				string declarator = line.Substring(0, open).TrimEnd();
				line = declarator + (initializer.Length > 0 ? " = " + initializer : "") + ";";
				return;
			}
			if (!isFieldDeclaration)
			{
				line = line.Insert(open, _g455);
				open += _g455.Length;
			}
		}
	}

	/// <summary>
	/// Drops a bit-field width, keeping the indentation and the declaration up to the colon.
	/// </summary>
	private static void _g528(ref string line, bool inEnumBody)
	{
		string declaration = line.Trim();
		if (inEnumBody || !declaration.EndsWith(";") || declaration.IndexOfAny(new char[] { '(', '?', '=', '{', '"', '\'' }) > -1)
		{
			return;
		}
		int colon = declaration.IndexOf(':');
		if (colon < 1 || colon != declaration.LastIndexOf(':'))
		{
			return;
		}
		string width = declaration.Substring(colon + 1, declaration.Length - colon - 2).Trim();
		string field = declaration.Substring(0, colon).TrimEnd();
		string firstWord = _g2253._g2262(field, 0);
		// There must be a type and a name before the colon and a non-empty width, and case and
		// default labels are excluded; requiring exactly one colon above rules out '::' names.
		if (field.IndexOf(' ') == -1 || firstWord == "case" || firstWord == "default" || !_g2253._g2258(width) && _g2940.Copyright_LorriVik_g2976(width, "0123456789") || width.Length == 0)
		{
			return;
		}
		line = _g2940.Copyright_LorriVik_g2961(line) + field + ";";
	}

	/// <summary>
	/// Net count of open minus close characters, ignoring positions that _g2940._g2997 flags; 'f(a,
	/// (b)' gives 1.
	/// </summary>
	private static int ParenthesisBalance(string code, char open, char close)
	{
		int balance = 0;
		for (int i = 0; i < code.Length; i++)
		{
			if (code[i] == open && !_g2940._g2997(code, i))
			{
				balance++;
			}
			else if (code[i] == close && !_g2940._g2997(code, i))
			{
				balance--;
			}
		}
		return balance;
	}
}
