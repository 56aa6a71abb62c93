/*
 * Template argument helpers: take the text inside a type's outer angle brackets, split it at
 * top-level commas, then count or index the parts; another strips argument lists from a line.
 * Splitting tracks nesting of <, ( and [ so commas inside nested arguments stay within their part.
 */
using System.Collections.Generic;

internal static partial class _g2194
{
	public static string _g2200(string templateArguments, int position)
	{
		string[] arguments = Split(templateArguments);
		// An out-of-range position returns empty rather than throwing.
		if (position < 0 || position >= arguments.Length)
			return "";
		return arguments[position];
	}

	public static bool Copyright_LorriVik_g2201(IReadOnlyList<string> typeParameters, string text, string typeParameter, out int parameterIndex, out int textIndex)
	{
		parameterIndex = -1;
		textIndex = -1;
		if (typeParameters == null)
			return false;

		for (int i = 0; i < typeParameters.Count; i++)
		{
			if (typeParameters[i] == typeParameter)
			{
				parameterIndex = i;
				break;
			}
		}
		if (parameterIndex < 0)
			return false;

		// Succeeds only when the parameter is both in the list and found by the search helper in
		// the text.
		textIndex = _g2940.Copyright_LorriVik_g2991(text, typeParameter, 0, true);
		return textIndex > -1;
	}

	public static int _g2203(string templateArguments)
	{
		return Split(templateArguments).Length;
	}

	public static void _g2205(ref string line)
	{
		int searchIndex = 0;
		int openIndex;
		while ((openIndex = line.IndexOf('<', searchIndex)) > -1)
		{
			int nameEnd = openIndex - 1;
			while (nameEnd > -1 && line[nameEnd] == ' ')
				nameEnd--;
			// Skips a '<' with no name character before it, such as after '(' or at line start.
			if (nameEnd < 0 || !(char.IsLetterOrDigit(line[nameEnd]) || line[nameEnd] == '_'))
			{
				searchIndex = openIndex + 1;
				continue;
			}

			int closeIndex = _g222._g252(line, openIndex);
			// An unmatched '<' ends the scan and leaves the rest unchanged.
			if (closeIndex < 0)
				break;

			line = line.Remove(openIndex, closeIndex - openIndex + 1);
			// The line shrank, so scanning resumes at the removal point; "vector<int> v" becomes
			// "vector v".
			searchIndex = openIndex;
		}
	}

	public static string _g2209(string templateArguments)
	{
		return _g2200(templateArguments, 0);
	}

	public static string _g2210(string templateArguments)
	{
		string arguments = templateArguments.Trim();
		int openIndex = arguments.IndexOf('<');
		if (openIndex < 0)
			return arguments;

		int closeIndex = _g222._g252(arguments, openIndex);
		// Without a matching close, everything after '<' is taken.
		if (closeIndex < 0)
			return arguments.Substring(openIndex + 1).Trim();
		// Example: "Map<K, List<V>>" gives "K, List<V>".
		return arguments.Substring(openIndex + 1, closeIndex - openIndex - 1).Trim();
	}

	private static string[] Split(string templateArguments)
	{
		string arguments = _g2210(templateArguments);
		// No arguments yields zero parts; text without a top-level comma yields one part, so "K,
		// List<V>" gives ["K", "List<V>"].
		if (arguments.Length == 0)
			return new string[0];

		List<string> parts = new List<string>();
		int depth = 0;
		int start = 0;
		for (int i = 0; i < arguments.Length; i++)
		{
			char character = arguments[i];
			if (character == '<' || character == '(' || character == '[')
				depth++;
			else if (character == '>' || character == ')' || character == ']')
				depth--;
			else if (character == ',' && depth == 0)
			{
				parts.Add(arguments.Substring(start, i - start).Trim());
				start = i + 1;
			}
		}
		parts.Add(arguments.Substring(start).Trim());
		return parts.ToArray();
	}
}
