using System.Collections.Generic;

internal static class _g2479
{
	/// <summary>
	/// The key is the position plus the whole code text; entries accumulate until _g258 clears
	/// them.
	/// </summary>
	private static readonly Dictionary<string, int> argumentCounts = new Dictionary<string, int>();

	internal static void _g258()
	{
		argumentCounts.Clear();
	}

	internal static bool _g2487(string code, string methodName, int position, Copyright_LorriVik_g401 methodInfo, out string qualifier, out int qualifierPosition, out int endPosition, out string packageName)
	{
		qualifier = "";
		packageName = "";
		qualifierPosition = position;
		endPosition = -1;
		// A negative position, a name running past the end, or an ordinal mismatch all fail before
		// any outputs change from their defaults.
		if (position < 0 || position + methodName.Length > code.Length || string.CompareOrdinal(code, position, methodName, 0, methodName.Length) != 0)
		{
			return false;
		}
		int afterName = SkipSpaces(code, position + methodName.Length);
		if (afterName < code.Length && code[afterName] == '(')
		{
			// The closing position comes from _g222._g250 at the '('; -1 means none was found and
			// the match fails.
			endPosition = _g222._g250(code, afterName);
			if (endPosition == -1)
			{
				return false;
			}
			argumentCounts[CallKey(code, position)] = CountArguments(code, afterName, endPosition);
		}
		else if (afterName < code.Length && (code[afterName] == '.' || string.CompareOrdinal(code, afterName, "->", 0, 2) == 0 || string.CompareOrdinal(code, afterName, "::", 0, 2) == 0))
		{
			// For a name followed by '.', '->' or '::', the end is the name's last character.
			endPosition = position + methodName.Length - 1;
		}
		else if (!methodInfo._g404)
		{
			// A bare name with none of these after it is accepted only when methodInfo._g404 is
			// set.
			return false;
		}
		else
		{
			endPosition = position + methodName.Length - 1;
		}

		List<string> segments = new List<string>();
		int index = position;
		while (true)
		{
			// For "a::b::f(" at f, the first pass collects "b" and the second collects "a", so
			// segments become ["a","b"], qualifier "b", packageName "a", and qualifierPosition the
			// index of 'a'.
			int separator = SkipSpacesBack(code, index - 1);
			// separator must be at least 1 so that both ':' characters can be read.
			if (separator < 1 || code[separator] != ':' || code[separator - 1] != ':')
			{
				break;
			}
			int nameEnd = SkipSpacesBack(code, separator - 2);
			int nameStart = nameEnd;
			while (nameStart >= 0 && (char.IsLetterOrDigit(code[nameStart]) || code[nameStart] == '_'))
			{
				nameStart--;
			}
			nameStart++;
			// With no identifier before the "::", as in "::f", the walk stops.
			if (nameStart > nameEnd)
			{
				break;
			}
			segments.Insert(0, code.Substring(nameStart, nameEnd - nameStart + 1));
			index = nameStart;
		}
		if (segments.Count > 0)
		{
			qualifier = segments[segments.Count - 1];
			packageName = string.Join(".", segments.GetRange(0, segments.Count - 1));
			qualifierPosition = index;
		}
		return true;
	}

	internal static bool Copyright_LorriVik_g2491(string code, string methodName, int position, Scope scope, bool isClassMember, string contextClassName, int braceLevel, List<string> callingMethodNames, string qualifier, string scopeName, Copyright_LorriVik_g401 methodInfo, bool isDeclaration, _g268 origin, IReadOnlyList<_g3848> mappedParams, bool isConverted, bool isConversionSuppressed, bool allowMemberAccess, bool requireAllArguments)
	{
		if (isConversionSuppressed || _g3939._g3940.Copyright_LorriVik_g2756 < braceLevel)
		{
			return false;
		}
		// A non-empty list restricts matches to the listed caller names, compared with the trimmed
		// _g168._g170.
		if (callingMethodNames.Count > 0 && !callingMethodNames.Contains(_g168._g170.Trim()))
		{
			return false;
		}
		int before = SkipSpacesBack(code, position - 1);
		// Member access means the name is preceded by '.' or '->', ignoring whitespace.
		bool memberAccess = before > -1 && (code[before] == '.' || (code[before] == '>' && before > 0 && code[before - 1] == '-'));
		if (memberAccess && !allowMemberAccess)
		{
			return false;
		}
		// In a declaration without a qualifier, a preceding identifier character, '*' or '&' (as
		// in "int f(" or "T* f(") rejects the match.
		if (isDeclaration && qualifier.Length == 0 && before > -1 && (char.IsLetterOrDigit(code[before]) || code[before] == '_' || code[before] == '*' || code[before] == '&'))
		{
			return false;
		}
		// At global scope, class members and qualifiers other than scopeName are rejected;
		// elsewhere a qualifier may also equal contextClassName.
		if (scope == Scope.Global)
		{
			if (isClassMember || (qualifier.Length > 0 && qualifier != scopeName))
			{
				return false;
			}
		}
		else if (qualifier.Length > 0 && qualifier != contextClassName && qualifier != scopeName)
		{
			return false;
		}
		int argumentCount;
		if (argumentCounts.TryGetValue(CallKey(code, position), out argumentCount))
		{
			// The arity check applies only when _g2487 recorded a count. The count must be at
			// least _g409 and, unless _g408 is negative, at most _g408; with 1 and 2, calls with 0
			// or 3 arguments are rejected.
			if (argumentCount < methodInfo._g409 || (methodInfo._g408 >= 0 && argumentCount > methodInfo._g408))
			{
				return false;
			}
			// requireAllArguments demands exactly _g408 arguments.
			if (requireAllArguments && argumentCount != methodInfo._g408)
			{
				return false;
			}
		}
		return true;
	}

	private static string CallKey(string code, int position) => position + ":" + code;

	private static int CountArguments(string code, int openIndex, int closeIndex)
	{
		string arguments = _g222._g228(code, openIndex, closeIndex);
		if (arguments.Trim().Length == 0)
		{
			return 0;
		}
		return _g2940.Copyright_LorriVik_g2986(arguments, ',', true).Length;
	}

	private static int SkipSpaces(string code, int index)
	{
		while (index < code.Length && char.IsWhiteSpace(code[index]))
		{
			index++;
		}
		return index;
	}

	private static int SkipSpacesBack(string code, int index)
	{
		// Stops at the first non-space character going left and returns -1 if it reaches the
		// start; an index at or past the end is returned unchanged.
		while (index > -1 && index < code.Length && char.IsWhiteSpace(code[index]))
		{
			index--;
		}
		return index;
	}
}
