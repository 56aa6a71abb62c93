/*
 * Rewrites C++ member usage on one line of source into Java, looking only at what follows the
 * expression that ends at end. Each public Convert method covers one kind of value. Most of them
 * first try a structural rewrite (indexers, membership tests, pair members, begin()-based
 * positions) and otherwise rename the call through that kind's name table. TryGetMemberCall is the
 * shared parser that locates the '.' or '->', the member name and its argument parentheses, and
 * ReplaceMemberCall and RenameMemberCall splice the result back into line. None of these methods
 * moves start or end, even where they are passed by ref.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

internal static class MemberUsageConverter
{
	/// <summary>
	/// Each table maps a C++ member name to the Java name put in its place. RenameMemberCall uses a
	/// table only when an argument list follows the name, so "q.front()" becomes "q.peek()" while a
	/// bare "q.front" is left alone. Vector front, back and pop_back are not in a table;
	/// ConvertArrayListUsage rebuilds them itself.
	/// </summary>
	private static readonly Dictionary<string, string> ArrayListMethods = new Dictionary<string, string> { { "push_back", "add" }, { "emplace_back", "add" }, { "at", "get" }, { "empty", "isEmpty" } };
	private static readonly Dictionary<string, string> LinkedListMethods = new Dictionary<string, string> { { "push_back", "addLast" }, { "emplace_back", "addLast" }, { "push_front", "addFirst" }, { "emplace_front", "addFirst" }, { "pop_back", "removeLast" }, { "pop_front", "removeFirst" }, { "front", "getFirst" }, { "back", "getLast" }, { "empty", "isEmpty" } };
	private static readonly Dictionary<string, string> QueueMethods = new Dictionary<string, string> { { "push", "offer" }, { "emplace", "offer" }, { "pop", "poll" }, { "front", "peek" }, { "empty", "isEmpty" } };
	private static readonly Dictionary<string, string> StackMethods = new Dictionary<string, string> { { "emplace", "push" }, { "top", "peek" }, { "empty", "isEmpty" } };
	private static readonly Dictionary<string, string> MapMethods = new Dictionary<string, string> { { "erase", "remove" }, { "count", "containsKey" }, { "at", "get" }, { "empty", "isEmpty" } };
	private static readonly Dictionary<string, string> SetMethods = new Dictionary<string, string> { { "insert", "add" }, { "emplace", "add" }, { "erase", "remove" }, { "count", "contains" }, { "empty", "isEmpty" } };
	private static readonly Dictionary<string, string> StringMethods = new Dictionary<string, string> { { "size", "length" }, { "substr", "substring" }, { "empty", "isEmpty" }, { "find", "indexOf" }, { "rfind", "lastIndexOf" }, { "at", "charAt" }, { "compare", "compareTo" } };
	private static readonly Dictionary<string, string> ExceptionMethods = new Dictionary<string, string> { { "what", "getMessage" } };
	private static readonly Dictionary<string, string> ClassMethods = new Dictionary<string, string> { { "name", "getName" } };
	/// <summary>
	/// Unlike the method tables, these values carry their own "()", since first and second are
	/// fields in C++; they are used only when no argument list follows.
	/// </summary>
	private static readonly Dictionary<string, string> PairMembers = new Dictionary<string, string> { { "first", "getKey()" }, { "second", "getValue()" } };

	/// <summary>
	/// Turns the element-count idiom into a length read: "int n = sizeof(arr) / sizeof(arr[0]);"
	/// becomes "int n = arr.length;". The divisor is compared with whitespace removed, so "/sizeof(
	/// arr[ 0 ] )" also matches. Anything else returns false with line untouched.
	/// </summary>
	public static bool ConvertArrayUsage(ref string line, string expression, int start, int end)
	{
		string before = line.Substring(0, start).TrimEnd();
		if (!before.EndsWith("sizeof(") || _g2940._g3005(line, end) != ')')
		{
			return false;
		}
		// before was trimmed only at its end, so this is where "sizeof(" starts in line itself.
		int sizeofStart = before.Length - "sizeof(".Length;
		int closeIndex = line.IndexOf(')', end);
		string rest = line.Substring(closeIndex + 1).TrimStart();
		string elementSize = "/ sizeof(" + expression + "[0])";
		if (!StringHelper.RemoveWhitespace(rest).StartsWith(StringHelper.RemoveWhitespace(elementSize)))
		{
			return false;
		}
		// The replaced text runs through the ')' matching the second sizeof's '(', so the whole
		// divisor is dropped.
		int elementSizeEnd = _g222._g230(line, line.IndexOf('(', closeIndex + 1));
		line = line.Substring(0, sizeofStart) + expression + ".length" + line.Substring(elementSizeEnd + 1);
		return true;
	}

	public static void ConvertObjectUsage(ref string line, ref int end)
	{
		ConvertPointerAccess(ref line, end);
	}

	public static void ConvertClassUsage(ref string line, ref int end)
	{
		RenameMemberCall(ref line, end, ClassMethods);
	}

	/// <summary>
	/// Indexing is tried first, then vector-specific calls, and the rename table last. front, back
	/// and pop_back are rebuilt from index arithmetic, which repeats the expression: "v.back()"
	/// becomes "v.get(v.size() - 1)".
	/// </summary>
	public static void ConvertArrayListUsage(ref string line, string expression, string templateArguments, ref int start, ref int end)
	{
		if (ConvertIndexer(ref line, expression, end, "get", "set"))
		{
			return;
		}
		if (TryGetMemberCall(line, end, out int accessStart, out string name, out int openIndex, out int closeIndex) && openIndex > -1)
		{
			switch (name)
			{
				case "front":
					ReplaceMemberCall(ref line, accessStart, closeIndex, ".get(0)");
					return;
				case "back":
					ReplaceMemberCall(ref line, accessStart, closeIndex, ".get(" + expression + ".size() - 1)");
					return;
				case "pop_back":
					ReplaceMemberCall(ref line, accessStart, closeIndex, ".remove(" + expression + ".size() - 1)");
					return;
				case "insert":
				case "erase":
					string[] arguments = StringHelperCPlus.GetCommaSeparatedListFromParenthesesQuoteOrTemplateArgumentSeparator(line.Substring(openIndex + 1, closeIndex - openIndex - 1), ',', true);
					// The position must be exactly expr.begin() or expr.cbegin(), optionally plus
					// an offset: "v.insert(v.begin() + 2, x)" becomes "v.add(2, x)", and
					// "v.erase(v.begin())" becomes "v.remove(0)". With any other position or
					// argument count, control falls through to renaming, which has no entry for
					// insert or erase.
					Match position = Regex.Match(arguments[0], @"^" + Regex.Escape(expression) + @"\s*\.\s*c?begin\s*\(\s*\)\s*(?:\+\s*(?<index>.+))?$");
					if (position.Success && arguments.Length == (name == "insert" ? 2 : 1))
					{
						string index = position.Groups["index"].Success ? position.Groups["index"].Value.Trim() : "0";
						ReplaceMemberCall(ref line, accessStart, closeIndex, name == "insert" ? ".add(" + index + ", " + arguments[1] + ")" : ".remove(" + index + ")");
						return;
					}
					break;
			}
		}
		RenameMemberCall(ref line, end, ArrayListMethods);
	}

	public static void ConvertLinkedListUsage(ref string line, string expression, string templateArguments, ref int start, ref int end)
	{
		RenameMemberCall(ref line, end, LinkedListMethods);
	}

	public static void ConvertQueueUsage(ref string line, string templateArguments, ref int start, ref int end)
	{
		RenameMemberCall(ref line, end, QueueMethods);
	}

	public static void ConvertStackUsage(ref string line, string templateArguments, ref int start, ref int end)
	{
		RenameMemberCall(ref line, end, StackMethods);
	}

	/// <summary>
	/// Indexing becomes get or put. insert and emplace become put with the pair split by
	/// GetKeyAndValue, so "m.insert({k, v})" gives "m.put(k, v)". Membership tests come before
	/// plain renaming.
	/// </summary>
	public static void ConvertMapUsage(ref string line, string expression, ref int start, ref int end)
	{
		if (ConvertIndexer(ref line, expression, end, "get", "put"))
		{
			return;
		}
		if (TryGetMemberCall(line, end, out int accessStart, out string name, out int openIndex, out int closeIndex) && openIndex > -1 && (name == "insert" || name == "emplace"))
		{
			string argument = line.Substring(openIndex + 1, closeIndex - openIndex - 1).Trim();
			ReplaceMemberCall(ref line, accessStart, closeIndex, ".put(" + GetKeyAndValue(argument) + ")");
			return;
		}
		if (ConvertMembershipTest(ref line, expression, start, end, "containsKey"))
		{
			return;
		}
		RenameMemberCall(ref line, end, MapMethods);
	}

	public static void ConvertSetUsage(ref string line, string expression, ref int start, ref int end)
	{
		if (ConvertMembershipTest(ref line, expression, start, end, "contains"))
		{
			return;
		}
		RenameMemberCall(ref line, end, SetMethods);
	}

	/// <summary>
	/// find is rewritten only when compared with the same expression's end() or cend(), and count
	/// only when compared with 0 by ==, != or &gt;. The op group decides negation: "m.find(k) !=
	/// m.end()" becomes "m.containsKey(k)", "== m.end()" becomes "!m.containsKey(k)", and
	/// "s.count(k) == 0" becomes "!s.contains(k)", while "&gt; 0" and "!= 0" stay positive. The
	/// text from start to the '(' is rebuilt, so "-&gt;" also turns into '.'.
	/// </summary>
	private static bool ConvertMembershipTest(ref string line, string expression, int start, int end, string javaName)
	{
		if (!TryGetMemberCall(line, end, out _, out string name, out int openIndex, out int closeIndex) || openIndex == -1 || (name != "find" && name != "count"))
		{
			return false;
		}
		string rest = line.Substring(closeIndex + 1);
		Match comparison = Regex.Match(rest, name == "find" ? @"^\s*(?<op>[!=])=\s*" + Regex.Escape(expression) + @"\s*\.\s*c?end\s*\(\s*\)" : @"^\s*(?<op>[!=]=|>)\s*0\b");
		if (!comparison.Success)
		{
			// An uncompared count used as a truth value is left to the rename table. In a numeric
			// context it is wrapped so that it still yields 1 or 0: "int n = s.count(k);" becomes
			// "int n = (s.contains(k) ? 1 : 0);".
			if (name != "count" || IsTruthValue(line.Substring(0, start), rest))
			{
				return false;
			}
			line = line.Substring(0, start) + "(" + expression + "." + javaName + line.Substring(openIndex, closeIndex + 1 - openIndex) + " ? 1 : 0)" + rest;
			return true;
		}
		bool negate = comparison.Groups["op"].Value == (name == "find" ? "=" : "==");
		line = line.Substring(0, start) + (negate ? "!" : "") + expression + "." + javaName + line.Substring(openIndex, closeIndex + 1 - openIndex) + rest.Substring(comparison.Length);
		return true;
	}

	/// <summary>
	/// The text after the call must start with ')', ';', "&amp;&amp;", "||" or '?'. In addition,
	/// either the text before must end in an if or while opening, '!', "&amp;&amp;", "||", a bool
	/// or boolean initialisation or return, or the text after must itself start with a logical
	/// operator. "if (s.count(k))" qualifies; "int n = s.count(k);" does not.
	/// </summary>
	private static bool IsTruthValue(string before, string after)
	{
		return Regex.IsMatch(after, @"^\s*(?:\)|;|&&|\|\||\?)") && (Regex.IsMatch(before, @"(?:\b(?:if|while)\s*\(|!|&&|\|\||\bbool(?:ean)?\s+\w+\s*=|\breturn)\s*$") || Regex.IsMatch(after, @"^\s*(?:&&|\|\||\?)"));
	}

	public static void ConvertCollectionUsage(ref string line, string expression, bool isStringIterator, bool isMapCollection, ref int start, ref int end)
	{
		if (isMapCollection && ConvertPairMember(ref line, end))
		{
			return;
		}
		if (!isStringIterator)
		{
			ConvertPointerAccess(ref line, end);
		}
	}

	public static void ConvertExceptionUsage(ref string line, int end)
	{
		RenameMemberCall(ref line, end, ExceptionMethods);
	}

	public static void ConvertPairUsage(ref string line, string expression, string templateArguments, ref int start, ref int end)
	{
		ConvertPointerAccess(ref line, end);
	}

	/// <summary>
	/// Only an argument-less get() and reset() are rewritten; anything else leaves line unchanged.
	/// "p.get()" shrinks to "p", "p.reset(q);" becomes "p = q;", and reset() assigns null.
	/// </summary>
	public static void ConvertWrapperUsage(ref string line, string expression, string wrappedTypeName, ref int start, ref int end)
	{
		if (!TryGetMemberCall(line, end, out int accessStart, out string name, out int openIndex, out int closeIndex) || openIndex == -1)
		{
			return;
		}
		string argument = line.Substring(openIndex + 1, closeIndex - openIndex - 1).Trim();
		if (name == "get" && argument.Length == 0)
		{
			ReplaceMemberCall(ref line, accessStart, closeIndex, "");
		}
		else if (name == "reset")
		{
			ReplaceMemberCall(ref line, accessStart, closeIndex, " = " + (argument.Length == 0 ? "null" : argument));
		}
	}

	/// <summary>
	/// c_str() and data() are dropped so that the string is used directly. append or push_back
	/// becomes "+=" only as a whole statement. That needs nothing but whitespace before start, no
	/// '(' or '[' between the expression and the access, one piece when the argument is split on
	/// ',', and just ";" after it. So "s.append(t);" becomes "s += t;".
	/// </summary>
	public static void ConvertStringUsage(ref string line, string name, ref int start, ref int end)
	{
		if (TryGetMemberCall(line, end, out int accessStart, out string member, out int openIndex, out int closeIndex) && openIndex > -1)
		{
			string argument = line.Substring(openIndex + 1, closeIndex - openIndex - 1).Trim();
			if ((member == "c_str" || member == "data") && argument.Length == 0)
			{
				ReplaceMemberCall(ref line, accessStart, closeIndex, "");
				return;
			}
			if ((member == "append" || member == "push_back") && argument.Length > 0 && _g2940.Copyright_LorriVik_g2986(argument, ',', false).Length == 1 && line.Substring(0, start).Trim().Length == 0 && line.IndexOfAny(new char[] { '(', '[' }, start, accessStart - start) == -1 && line.Substring(closeIndex + 1).Trim() == ";")
			{
				ReplaceMemberCall(ref line, accessStart, closeIndex, " += " + argument);
				return;
			}
		}
		if (ConvertCharacterAccess(ref line, end))
		{
			return;
		}
		RenameMemberCall(ref line, end, StringMethods);
	}

	/// <summary>
	/// Returns true whenever '[' is reported after end, even when the bracket is unmatched or
	/// assigned to and line stays as it is; that still keeps ConvertStringUsage from renaming. A
	/// read like "c = s[i + 1];" becomes "c = s.charAt(i + 1);".
	/// </summary>
	public static bool ConvertCharacterAccess(ref string line, int end)
	{
		if (_g2940._g3005(line, end) != '[')
		{
			return false;
		}
		int openBracket = line.IndexOf('[', end);
		int closeBracket = _g222._g230(line, openBracket);
		if (closeBracket > -1 && !IsAssignedTo(line, closeBracket + 1))
		{
			line = line.Substring(0, end) + ".charAt(" + line.Substring(openBracket + 1, closeBracket - openBracket - 1).Trim() + ")" + line.Substring(closeBracket + 1);
		}
		return true;
	}

	/// <summary>
	/// A statement that is only "m[k]++;" becomes "m.put(k, m.get(k) + 1);", and a read becomes
	/// "m.get(k)". An assignment takes its value up to the last ';', or to the end of line when
	/// that ';' precedes the '='. A compound operator reads the old value first: "m[k] += 2;"
	/// becomes "m.put(k, m.get(k) + 2);".
	/// </summary>
	private static bool ConvertIndexer(ref string line, string expression, int end, string getMethod, string setMethod)
	{
		if (_g2940._g3005(line, end) != '[')
		{
			return false;
		}
		int openBracket = line.IndexOf('[', end);
		int closeBracket = _g222._g230(line, openBracket);
		if (closeBracket == -1)
		{
			return false;
		}
		string key = line.Substring(openBracket + 1, closeBracket - openBracket - 1).Trim();
		string after = line.Substring(closeBracket + 1).Trim();
		if ((after == "++;" || after == "--;") && line.Substring(0, end).Trim() == expression)
		{
			line = line.Substring(0, end) + "." + setMethod + "(" + key + ", " + expression + "." + getMethod + "(" + key + ") " + after[0] + " 1);";
			return true;
		}
		if (!IsAssignedTo(line, closeBracket + 1))
		{
			line = line.Substring(0, end) + "." + getMethod + "(" + key + ")" + line.Substring(closeBracket + 1);
			return true;
		}
		// IsAssignedTo has confirmed an '=' here, so the first '=' after the bracket is the
		// assignment, and the text before it is the compound operator.
		int equalsIndex = line.IndexOf('=', closeBracket + 1);
		string compoundOperator = line.Substring(closeBracket + 1, equalsIndex - closeBracket - 1).Trim();
		int valueEnd = line.LastIndexOf(';');
		if (valueEnd < equalsIndex)
		{
			valueEnd = line.Length;
		}
		string value = line.Substring(equalsIndex + 1, valueEnd - equalsIndex - 1).Trim();
		if (compoundOperator.Length > 0)
		{
			value = expression + "." + getMethod + "(" + key + ") " + compoundOperator + " " + value;
		}
		line = line.Substring(0, end) + "." + setMethod + "(" + key + ", " + value + ")" + line.Substring(valueEnd);
		return true;
	}

	/// <summary>
	/// Skips whitespace and any run of + - * / % &amp; | ^, then requires an '=' not followed by
	/// another '='. "+= 1" counts as an assignment, while "== 1", "&lt;= 1" and "!= 1" do not,
	/// since '&lt;' and '!' are never skipped.
	/// </summary>
	private static bool IsAssignedTo(string line, int position)
	{
		int index = position;
		while (index < line.Length && char.IsWhiteSpace(line[index]))
		{
			index++;
		}
		while (index < line.Length && "+-*/%&|^".IndexOf(line[index]) > -1)
		{
			index++;
		}
		return index < line.Length && line[index] == '=' && (index + 1 == line.Length || line[index + 1] != '=');
	}

	/// <summary>
	/// A leading "std::" or "std." is ignored. "{k, v}", "make_pair(k, v)" or "pair&lt;A, B&gt;(k,
	/// v)" whose matching ')' ends the text yields "k, v". Anything else, such as a variable p,
	/// yields "p.getKey(), p.getValue()" built from the unstripped argument.
	/// </summary>
	private static string GetKeyAndValue(string argument)
	{
		string pair = argument.StartsWith("std::") ? argument.Substring("std::".Length) : argument.StartsWith("std.") ? argument.Substring("std.".Length) : argument;
		if (pair.StartsWith("{") && pair.EndsWith("}"))
		{
			return pair.Substring(1, pair.Length - 2).Trim();
		}
		if (pair.StartsWith("make_pair") || pair.StartsWith("pair"))
		{
			int openIndex = pair.IndexOf('(');
			int closeIndex = _g222._g230(pair, openIndex);
			if (openIndex > -1 && closeIndex == pair.Length - 1)
			{
				return pair.Substring(openIndex + 1, closeIndex - openIndex - 1).Trim();
			}
		}
		return argument + ".getKey(), " + argument + ".getValue()";
	}

	/// <summary>
	/// Only a field access with no argument list is rewritten: "it-&gt;second" becomes
	/// "it.getValue()", while "it-&gt;first()" returns false.
	/// </summary>
	private static bool ConvertPairMember(ref string line, int end)
	{
		if (!TryGetMemberCall(line, end, out int accessStart, out string name, out int openIndex, out int closeIndex) || openIndex > -1 || !PairMembers.TryGetValue(name, out string getter))
		{
			return false;
		}
		int nameEnd = line.IndexOf(name, accessStart) + name.Length;
		line = line.Substring(0, accessStart) + "." + getter + line.Substring(nameEnd);
		return true;
	}

	/// <summary>
	/// Only "-&gt;" changes; a '.' access is kept. line[accessStart] can be '-' only for an arrow,
	/// since TryGetMemberCall accepts nothing else starting there.
	/// </summary>
	private static void ConvertPointerAccess(ref string line, int end)
	{
		if (TryGetMemberCall(line, end, out int accessStart, out string name, out int openIndex, out int closeIndex) && line[accessStart] == '-')
		{
			line = line.Substring(0, accessStart) + "." + line.Substring(accessStart + 2);
		}
	}

	/// <summary>
	/// The Java name replaces everything from the access operator to the '(', so "q-&gt;push(x)"
	/// becomes "q.offer(x)".
	/// </summary>
	private static void RenameMemberCall(ref string line, int end, Dictionary<string, string> methods)
	{
		if (!TryGetMemberCall(line, end, out int accessStart, out string name, out int openIndex, out int closeIndex) || openIndex == -1 || !methods.TryGetValue(name, out string javaName))
		{
			return;
		}
		line = line.Substring(0, accessStart) + "." + javaName + line.Substring(openIndex);
	}

	private static void ReplaceMemberCall(ref string line, int accessStart, int closeIndex, string replacement)
	{
		line = line.Substring(0, accessStart) + replacement + line.Substring(closeIndex + 1);
	}

	/// <summary>
	/// Skips whitespace after end, accepts '.' or "-&gt;", skips whitespace again and reads
	/// letters, digits and underscores. For "v -&gt;size()" the name is "size" and accessStart
	/// points at '-'. It also returns true for a field access, with openIndex -1. An unmatched
	/// argument list is reported the same way, so callers treat it as no call.
	/// </summary>
	internal static bool TryGetMemberCall(string line, int end, out int accessStart, out string name, out int openIndex, out int closeIndex)
	{
		name = "";
		openIndex = -1;
		closeIndex = -1;
		accessStart = end;
		while (accessStart < line.Length && char.IsWhiteSpace(line[accessStart]))
		{
			accessStart++;
		}
		int nameStart;
		if (accessStart < line.Length && line[accessStart] == '.')
		{
			nameStart = accessStart + 1;
		}
		else if (accessStart + 1 < line.Length && line[accessStart] == '-' && line[accessStart + 1] == '>')
		{
			nameStart = accessStart + 2;
		}
		else
		{
			return false;
		}
		while (nameStart < line.Length && char.IsWhiteSpace(line[nameStart]))
		{
			nameStart++;
		}
		int nameEnd = nameStart;
		while (nameEnd < line.Length && (char.IsLetterOrDigit(line[nameEnd]) || line[nameEnd] == '_'))
		{
			nameEnd++;
		}
		if (nameEnd == nameStart)
		{
			return false;
		}
		name = line.Substring(nameStart, nameEnd - nameStart);
		if (_g2940._g3005(line, nameEnd) == '(')
		{
			openIndex = line.IndexOf('(', nameEnd);
			closeIndex = _g222._g230(line, openIndex);
			if (closeIndex == -1)
			{
				openIndex = -1;
			}
		}
		return true;
	}
}
