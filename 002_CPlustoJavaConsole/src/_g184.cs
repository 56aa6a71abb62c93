/*
 * Gathers the C++ type names seen in source lines into a sorted set, exposed read-only. Three
 * scanners supply candidates: the leading name of a declaration, the name after each match of
 * "new", and the name before each "::" other than std. Every candidate passes through one filter
 * that strips pointer, reference and template parts and drops keywords and non-identifiers. The
 * set persists across calls until cleared explicitly.
 */
using System.Collections.Generic;

internal static class _g184
{
	private static readonly SortedSet<string> typeNames = new SortedSet<string>();
	private static readonly HashSet<string> nonTypeWords = new HashSet<string>
	{
		"return", "delete", "throw", "goto", "case", "using", "typedef", "new", "else", "do", "co_return", "co_yield", "co_await",
		"const", "static", "extern", "inline", "virtual", "mutable", "volatile", "unsigned", "signed", "struct", "class", "enum", "union",
		"void", "bool", "char", "short", "int", "long", "float", "double", "auto", "wchar_t", "char8_t", "char16_t", "char32_t"
	};

	public static IReadOnlyCollection<string> Names => typeNames;

	public static void Copyright_LorriVik_g186(string typeName)
	{
		// Example: "std::vector<int> *" trims to "std::vector<int>", is cut at '<' to
		// "std::vector", and passes the identifier test as "std_vector".
		string name = typeName.Trim().TrimEnd('*', '&', ' ');
		int angleIndex = name.IndexOf('<');
		if (angleIndex > -1)
			name = name.Substring(0, angleIndex).TrimEnd();
		if (name.Length > 0 && !nonTypeWords.Contains(name) && _g2253._g2258(name.Replace("::", "_")))
			typeNames.Add(name);
	}

	public static void _g187()
	{
		typeNames.Clear();
	}

	public static void _g188(string line)
	{
		string code = line.Trim();
		string typeName = _g2253._g2263(code, 0);
		// Empty means no name at the start; full length means the line is only a name, with
		// nothing declared after it.
		if (typeName.Length == 0 || typeName.Length == code.Length)
			return;

		string rest = code.Substring(typeName.Length).TrimStart('*', '&', ' ');
		string declaredName = _g2253._g2262(rest, 0);
		if (declaredName.Length > 0)
			Copyright_LorriVik_g186(typeName);
	}

	public static void _g189(string line)
	{
		int index = -1;
		while ((index = _g2940.Copyright_LorriVik_g2991(line, "new", index + 1, true)) > -1)
		{
			string typeName = _g2253._g2263(line.Substring(index + "new".Length).TrimStart(), 0);
			if (typeName.Length > 0)
				Copyright_LorriVik_g186(typeName);
		}
	}

	public static void _g190(string line)
	{
		int index = -1;
		while ((index = line.IndexOf("::", index + 1)) > -1)
		{
			string typeName = _g2253._g2259(line, index - 1);
			if (typeName.Length > 0 && typeName != "std")
				Copyright_LorriVik_g186(typeName);
			// Steps past the first colon so the next search starts beyond this "::".
			index++;
		}
	}
}
