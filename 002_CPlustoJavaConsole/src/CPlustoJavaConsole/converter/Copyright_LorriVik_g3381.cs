/*
 * Tracks generic parameter text and base class names per type in static dictionaries keyed by the
 * current type name. These are used to rewrite lines: qualified base-class calls become super
 * calls, and method headers gain type parameters that appear in other recorded types. _g3393 sets
 * the current type and must run before _g3394, because base names are stored under whichever type
 * is current. Nothing here clears the dictionaries, so entries persist across later calls.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

internal static class Copyright_LorriVik_g3381
{
	private static readonly Dictionary<string, string> typeParameters = new Dictionary<string, string>();
	private static readonly Dictionary<string, List<string>> baseClasses = new Dictionary<string, List<string>>();
	private static string currentClass = "";

	public static void _g3393(string typeName, string typeParameterText)
	{
		currentClass = typeName;
		typeParameters[typeName] = typeParameterText;
	}

	public static void _g3394(List<string> baseNames)
	{
		List<string> names = new List<string>();
		foreach (string baseName in baseNames)
		{
			int genericStart = baseName.IndexOf('<');
			// Generic arguments are stripped, so "Base<int>" is stored as "Base".
			names.Add((genericStart > -1 ? baseName.Substring(0, genericStart) : baseName).Trim());
		}
		baseClasses[currentClass] = names;
	}

	public static void _g3389(ref string line, bool convertConstructorCalls)
	{
		// Only statements ending in ';' inside a type with recorded bases are rewritten.
		if (currentClass.Length == 0 || !line.TrimEnd().EndsWith(";"))
		{
			return;
		}
		List<string> bases;
		if (!baseClasses.TryGetValue(currentClass, out bases))
		{
			return;
		}
		foreach (string baseName in bases)
		{
			// The lookbehind skips names already qualified by a word character, '.', ':' or '>'.
			// So "Base::init(x);" becomes "super.init(x);" while "ns::Base::init(x);" is left
			// alone.
			line = Regex.Replace(line, @"(?<![\w.:>])" + Regex.Escape(baseName) + @"\s*::\s*(?=[A-Za-z_~]\w*\s*\()", "super.");
			if (convertConstructorCalls)
			{
				// A statement that starts with the base name and '(' becomes a super(...) call and
				// keeps its indentation.
				line = Regex.Replace(line, @"^(\s*)" + Regex.Escape(baseName) + @"\s*\(", "$1super(");
			}
		}
	}

	/// <summary>
	/// Inserts, after any leading Java modifiers, the type parameters of other recorded types that
	/// occur as words in line but are not the current type's own. With another type recorded as
	/// "&lt;typename T&gt;", "public void f(T x)" becomes "public &lt;T&gt; void f(T x)".
	/// </summary>
	public static void Copyright_LorriVik_g3396(ref string line, ref string methodName, int defaultArgumentCount)
	{
		string ownParameterText;
		List<string> ownParameters = ParameterNames(typeParameters.TryGetValue(currentClass, out ownParameterText) ? ownParameterText : "");
		List<string> outerParameters = new List<string>();
		foreach (KeyValuePair<string, string> entry in typeParameters)
		{
			if (entry.Key == currentClass)
			{
				continue;
			}
			foreach (string name in ParameterNames(entry.Value))
			{
				if (!ownParameters.Contains(name) && !outerParameters.Contains(name) && _g2940.Copyright_LorriVik_g2991(line, name, 0, true) > -1)
				{
					outerParameters.Add(name);
				}
			}
		}
		int nameIndex = _g2940.Copyright_LorriVik_g2991(line, methodName, 0, true);
		if (outerParameters.Count == 0 || nameIndex == -1)
		{
			return;
		}
		Match modifiers = Regex.Match(line, @"^\s*(?:(?:public|protected|private|static|final|abstract|synchronized|native)\s+)*");
		// Nothing is inserted when the method name's first match lies inside the modifier prefix.
		if (modifiers.Length > nameIndex)
		{
			return;
		}
		line = line.Insert(modifiers.Length, "<" + string.Join(", ", outerParameters) + "> ");
	}

	/// <summary>
	/// Extracts parameter names from text like "&lt;class T, int N = 4&gt;". The outer angle
	/// brackets are dropped, each comma-separated item loses any default after '=', and its last
	/// identifier is kept, giving T and N.
	/// </summary>
	private static List<string> ParameterNames(string parameterText)
	{
		List<string> names = new List<string>();
		string text = parameterText.Trim();
		if (text.StartsWith("<") && text.EndsWith(">"))
		{
			text = text.Substring(1, text.Length - 2);
		}
		foreach (string parameter in _g2940.Copyright_LorriVik_g2986(text, ',', true))
		{
			string declaration = parameter;
			int defaultIndex = declaration.IndexOf('=');
			if (defaultIndex > -1)
			{
				declaration = declaration.Substring(0, defaultIndex);
			}
			Match name = Regex.Match(declaration, @"([A-Za-z_]\w*)\s*$");
			if (name.Success)
			{
				names.Add(name.Groups[1].Value);
			}
		}
		return names;
	}
}
