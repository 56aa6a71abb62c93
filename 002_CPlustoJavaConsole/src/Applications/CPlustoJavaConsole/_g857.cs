/*
 * Rewrites single C++ source lines toward Java syntax, changing each caller's line in place
 * through a ref parameter. _g859 removes address-of ampersands from call arguments and records,
 * per called name, which argument positions had them in a dictionary the caller owns. _g860 and
 * _g864 turn pointer dereference and arrow forms into plain member access. _g865 and _g868 rebuild
 * a variable declaration around the position of its name, and both leave the line as is when that
 * name is not found. Apart from that dictionary, the methods share no state.
 */
using System.Collections.Generic;

internal static class _g857
{
	public static void _g859(ref string line, Dictionary<string, List<int>> exemptArguments)
	{
		// Only text after openParen is ever rewritten, so searchFrom still points to the right
		// place after line is replaced.
		int searchFrom = 0;
		while (true)
		{
			int openParen = _g2940._g2989(line, '(', searchFrom);
			// A result below 1 ends the scan, because a '(' at index 0 has no room for a name
			// before it.
			if (openParen < 1)
			{
				return;
			}
			searchFrom = openParen + 1;
			int nameStart = openParen;
			// Walks left over letters, digits and underscores. For "foo(&x)" with '(' at 3,
			// nameStart stops at 0 and the name is "foo". A '(' that follows a space or an
			// operator gives an empty name.
			while (nameStart > 0 && (char.IsLetterOrDigit(line[nameStart - 1]) || line[nameStart - 1] == '_'))
			{
				nameStart--;
			}
			string methodName = line.Substring(nameStart, openParen - nameStart);
			int closeParen = _g222._g230(line, openParen);
			// Calls with no name or with no matching close are skipped. searchFrom has already
			// moved past this '('.
			if (methodName.Length == 0 || closeParen < 0)
			{
				continue;
			}
			string[] arguments = _g2940.Copyright_LorriVik_g2986(_g222._g228(line, openParen, closeParen), ',', false);
			bool changed = false;
			for (int argumentIndex = 0; argumentIndex < arguments.Length; argumentIndex++)
			{
				string argument = arguments[argumentIndex].TrimStart();
				// A single leading '&' counts as address-of, while "&&" is left alone.
				if (argument.StartsWith("&") && !argument.StartsWith("&&"))
				{
					// Keeps the argument's original leading whitespace and drops the '&' and any
					// spaces after it, so " & x" becomes " x".
					arguments[argumentIndex] = arguments[argumentIndex].Substring(0, arguments[argumentIndex].Length - argument.Length) + argument.Substring(1).TrimStart();
					// The list is created the first time a name is seen. An index that is already
					// recorded is not added again, so repeated calls record it only once.
					if (!exemptArguments.TryGetValue(methodName, out List<int> indexes))
					{
						indexes = new List<int>();
						exemptArguments[methodName] = indexes;
					}
					if (!indexes.Contains(argumentIndex))
					{
						indexes.Add(argumentIndex);
					}
					changed = true;
				}
			}
			if (changed)
			{
				// The text between the parentheses is replaced only when some argument changed,
				// rejoined with bare commas.
				line = Copyright_LorriVik_g2916._g2918(line, openParen + 1, closeParen - openParen - 1, string.Join(",", arguments));
			}
		}
	}

	public static void _g860(ref string line, string thisKeyword)
	{
		// "(*this)" must be handled before "*this". Otherwise the star is removed first and stray
		// parentheses remain. With this order, "(*this)->x" ends as "this.x".
		line = _g2940._g2983(line, "(*" + thisKeyword + ")", thisKeyword);
		line = _g2940._g2983(line, "*" + thisKeyword, thisKeyword);
		line = _g2940._g2983(line, thisKeyword + "->", thisKeyword + ".");
	}

	public static void _g864(ref string line)
	{
		// Every "->" that the replace helper matches becomes ".".
		line = _g2940._g2983(line, "->", ".");
	}

	public static void _g865(ref string line, string variableName, string javaType, bool isCharString, bool isStringArray, bool isArray, string arrayDimensions, List<string> lines, int lineIndex, bool isMember)
	{
		// Everything before the name is the declarator. The rest, from the name on, keeps the name
		// and any initializer.
		int nameIndex = _g2940.Copyright_LorriVik_g2991(line, variableName);
		if (nameIndex < 0)
		{
			return;
		}
		string declarator = line.Substring(0, nameIndex).TrimEnd();
		// Strips trailing '*' and '&' repeatedly, so "int **" becomes "int".
		while (declarator.EndsWith("*") || declarator.EndsWith("&"))
		{
			declarator = declarator.Substring(0, declarator.Length - 1).TrimEnd();
		}
		// For a plain scalar, the javaType word in the declarator becomes String when _g585._g637
		// accepts the type.
		if (!isCharString && !isStringArray && !isArray && _g585._g637(javaType))
		{
			declarator = _g2940._g2985(declarator, javaType, "String", false, true);
		}
		string rest = line.Substring(nameIndex);
		int equalsIndex = _g2940._g2989(rest, '=', 0);
		// Only a lone '=' starts an initializer. An '=' that is directly followed by another '='
		// is ignored.
		if (equalsIndex > -1 && !_g2940._g2968(rest, equalsIndex + 1, '='))
		{
			string initializer = rest.Substring(equalsIndex + 1).Trim().TrimEnd(';').TrimEnd();
			if (initializer.StartsWith("&") && !isArray)
			{
				initializer = initializer.Substring(1).TrimStart();
			}
			else if (initializer == "NULL" || initializer == "nullptr" || initializer == "0")
			{
				initializer = _g585._g653(javaType) && !isCharString && !isArray ? "0" : Copyright_LorriVik_g2436._g2478;
			}
			else if (!isArray && _g4083._g3940._g922(initializer, out _g4007 array) && array.Copyright_LorriVik_g696.Copyright_LorriVik_g416 == javaType && array.Copyright_LorriVik_g696._g418.IndexOf('[') > -1)
			{
				declarator += "[]";
			}
			// Normalizes spacing, so "x=&y;" becomes "x = y;".
			rest = rest.Substring(0, equalsIndex).TrimEnd() + " = " + initializer + ";";
		}
		else if (isMember && !isCharString && !isStringArray && !isArray && equalsIndex < 0)
		{
			// A member with no initializer ends with exactly one ';', so "x ; ;" becomes "x;".
			rest = rest.TrimEnd(';', ' ') + ";";
		}
		line = declarator + " " + rest;
	}

	public static void _g868(ref string line, string variableName, string javaType, string initializer)
	{
		int nameIndex = _g2940.Copyright_LorriVik_g2991(line, variableName);
		if (nameIndex < 0)
		{
			return;
		}
		string declarator = line.Substring(0, nameIndex).TrimEnd();
		// Only '&' is stripped here, and pointer stars stay.
		while (declarator.EndsWith("&"))
		{
			declarator = declarator.Substring(0, declarator.Length - 1).TrimEnd();
		}
		string rest = line.Substring(nameIndex);
		// Every occurrence of the "*p" initializer text in rest becomes "p".
		if (initializer.StartsWith("*"))
		{
			rest = rest.Replace(initializer, initializer.Substring(1).TrimStart());
		}
		line = declarator + " " + rest;
	}
}
