using System.Collections.Generic;
using System.Text;

internal static class _g740
{
	private const string ClassName = "Globals";
	private static readonly List<StringBuilder> sections = new List<StringBuilder>();
	private static StringBuilder currentSection;

	/// <summary>
	/// Yields only sections that hold text, in creation order.
	/// </summary>
	public static IEnumerable<string> Copyright_LorriVik_g751
	{
		get
		{
			foreach (StringBuilder section in sections)
			{
				if (section.Length > 0)
				{
					yield return section.ToString();
				}
			}
		}
	}

	public static bool _g755
	{
		get
		{
			foreach (StringBuilder section in sections)
			{
				if (section.Length > 0)
				{
					return true;
				}
			}
			return false;
		}
	}

	public static void _g138()
	{
		sections.Clear();
		currentSection = null;
	}

	public static void _g749()
	{
		currentSection = null;
	}

	public static void _g753(ref StringBuilder target)
	{
		if (currentSection == null)
		{
			currentSection = new StringBuilder();
			sections.Add(currentSection);
		}
		target = currentSection;
	}

	/// <summary>
	/// True only for a builder handed out by _g753 since the last _g138.
	/// </summary>
	public static bool _g754(StringBuilder target)
	{
		return target != null && sections.Contains(target);
	}

	/// <summary>
	/// Prefixes each bare occurrence of a global field name with "Globals.". It skips string and
	/// character literals, names after a '.', names followed by '(', and declaredName itself. With
	/// a global count, "count = count + 1;" becomes "Globals.count = Globals.count + 1;".
	/// </summary>
	public static void Copyright_LorriVik_g756(ref string line, string declaredName)
	{
		if (line.Length == 0 || !_g755)
		{
			return;
		}
		// The name set is rebuilt from the sections on every call, so fields added since the
		// previous call are included.
		HashSet<string> globalNames = GlobalVariableNames();
		globalNames.Remove(declaredName);
		if (globalNames.Count == 0)
		{
			return;
		}
		StringBuilder result = new StringBuilder();
		int position = 0;
		while (position < line.Length)
		{
			char current = line[position];
			if (current == '"' || current == '\'')
			{
				int end = position + 1;
				while (end < line.Length && line[end] != current)
				{
					// A backslash skips two characters, and Math.Min keeps an unterminated literal
					// within the line.
					end += line[end] == '\\' ? 2 : 1;
				}
				end = System.Math.Min(end + 1, line.Length);
				result.Append(line, position, end - position);
				position = end;
			}
			else if (char.IsLetter(current) || current == '_')
			{
				int end = position;
				while (end < line.Length && (char.IsLetterOrDigit(line[end]) || line[end] == '_'))
				{
					end++;
				}
				string word = line.Substring(position, end - position);
				if (globalNames.Contains(word) && !IsQualified(line, position) && !IsCall(line, end))
				{
					result.Append(ClassName + ".");
				}
				result.Append(word);
				position = end;
			}
			else
			{
				result.Append(current);
				position++;
			}
		}
		line = result.ToString();
	}

	/// <summary>
	/// Members are trimmed of surrounding line breaks, and isNested adds static for a nested class.
	/// </summary>
	public static string _g757(string members, bool isNested)
	{
		string modifiers = isNested ? "public static final class " : "public final class ";
		return modifiers + ClassName + "\r\n{\r\n" + members.Trim(new char[] { '\r', '\n' }) + "\r\n}";
	}

	/// <summary>
	/// Collects field names from section lines that start with "public static " and end in ';'.
	/// Lines with '(' before the name end are taken as methods and skipped. "public static int x =
	/// f(1);" still yields x, because its '(' follows '='.
	/// </summary>
	private static HashSet<string> GlobalVariableNames()
	{
		HashSet<string> names = new HashSet<string>();
		foreach (string section in Copyright_LorriVik_g751)
		{
			foreach (string sectionLine in section.Split(new char[] { '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries))
			{
				string declaration = sectionLine.Trim();
				if (!declaration.StartsWith("public static ") || !declaration.EndsWith(";") || declaration.IndexOf('(') > -1 && declaration.IndexOf('(') < NameEnd(declaration))
				{
					continue;
				}
				string name = DeclaredName(declaration);
				if (name.Length > 0)
				{
					names.Add(name);
				}
			}
		}
		return names;
	}

	/// <summary>
	/// The name ends at '=' if there is one, otherwise at the final ';'.
	/// </summary>
	private static int NameEnd(string declaration)
	{
		int equalsIndex = declaration.IndexOf('=');
		return equalsIndex > -1 ? equalsIndex : declaration.Length - 1;
	}

	/// <summary>
	/// Takes the trailing letters, digits and underscores before that point: "count" from "public
	/// static int count = 0;".
	/// </summary>
	private static string DeclaredName(string declaration)
	{
		string beforeValue = declaration.Substring(0, NameEnd(declaration)).TrimEnd();
		int nameStart = beforeValue.Length;
		while (nameStart > 0 && (char.IsLetterOrDigit(beforeValue[nameStart - 1]) || beforeValue[nameStart - 1] == '_'))
		{
			nameStart--;
		}
		return beforeValue.Substring(nameStart);
	}

	private static bool IsQualified(string line, int wordStart)
	{
		int previous = wordStart - 1;
		while (previous >= 0 && line[previous] == ' ')
		{
			previous--;
		}
		return previous >= 0 && line[previous] == '.';
	}

	private static bool IsCall(string line, int wordEnd)
	{
		int next = wordEnd;
		while (next < line.Length && line[next] == ' ')
		{
			next++;
		}
		return next < line.Length && line[next] == '(';
	}
}
