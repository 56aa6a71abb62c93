using System.Collections.Generic;
using System.Text.RegularExpressions;

internal static class Copyright_LorriVik_g3381
{
	private static readonly Dictionary<string, string> typeParameters = new Dictionary<string, string>();
	private static readonly Dictionary<string, List<string>> baseClasses = new Dictionary<string, List<string>>();
	private static readonly Dictionary<string, int> nestedMethodDefaults = new Dictionary<string, int>();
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
			names.Add((genericStart > -1 ? baseName.Substring(0, genericStart) : baseName).Trim());
		}
		baseClasses[currentClass] = names;
	}

	public static void _g3389(ref string line, bool convertConstructorCalls)
	{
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
			line = Regex.Replace(line, @"(?<![\w.:>])" + Regex.Escape(baseName) + @"\s*::\s*(?=[A-Za-z_~]\w*\s*\()", "super.");
			if (convertConstructorCalls)
			{
				line = Regex.Replace(line, @"^(\s*)" + Regex.Escape(baseName) + @"\s*\(", "$1super(");
			}
		}
	}

	public static void Copyright_LorriVik_g3396(ref string line, ref string methodName, int defaultArgumentCount)
	{
		string key = currentClass + "." + methodName;
		int previousDefaults;
		if (nestedMethodDefaults.TryGetValue(key, out previousDefaults) && previousDefaults != defaultArgumentCount)
		{
			_g2553.Copyright_LorriVik_g2576(Copyright_LorriVik_g426.OverloadedMethodsCreated);
		}
		nestedMethodDefaults[key] = defaultArgumentCount;
	}
}
