/*
 * Renames identifiers so they stay legal in Java. NewName records every name seen, optionally
 * changes the first letter's case, and adds a configured tag when the result is a Java keyword or
 * a package segment. Package segments must be registered through _g2275 before renaming for that
 * check to see them. Type renamings are remembered and reapplied to whole lines by _g2324, and
 * _g138 clears all three collections. _g2307 and _g2317 turn an empty NewName result back into the
 * original name and return false; the other rename methods pass the empty string through.
 */
using System.Collections.Generic;

internal static class Copyright_LorriVik_g2266
{
	private static readonly HashSet<string> packageNames = new HashSet<string>();
	private static readonly HashSet<string> declaredNames = new HashSet<string>();
	private static readonly Dictionary<string, string> renamedTypes = new Dictionary<string, string>();

	/// <summary>
	/// Read from a stored setting under "identifier_case_conversion", defaulting to None; the
	/// stored int is cast straight to the enum.
	/// </summary>
	public static _g2265 Copyright_LorriVik_g2301 => (_g2265)Copyright_LorriVik_g3191._g3215("identifier_case_conversion", (int)_g2265.None);

	public static void _g138()
	{
		packageNames.Clear();
		declaredNames.Clear();
		renamedTypes.Clear();
	}

	public static void _g2275(string packagePath)
	{
		foreach (string part in packagePath.Split('.'))
		{
			if (part.Length > 0)
			{
				packageNames.Add(part);
			}
		}
	}

	public static bool _g2307(string typeName, out string renamed)
	{
		renamed = NewName(typeName, false, false);
		if (renamed.Length == 0)
		{
			renamed = typeName;
			return false;
		}
		// Only changed type names are remembered, so _g2324 rewrites only those.
		renamedTypes[typeName] = renamed;
		return true;
	}

	public static string _g2308(string name, bool isConstant)
	{
		// Constants keep their case; other names go through case conversion.
		return NewName(name, !isConstant, false);
	}

	public static string _g2309(string name, bool isStaticConstant, bool isPrivate)
	{
		// Only static constants keep their case.
		return NewName(name, !isStaticConstant, false);
	}

	public static string Copyright_LorriVik_g2311(string name, bool keepCase)
	{
		// Passes isMethod as true, so even UpperCamelCase conversion lowers a method's first
		// letter.
		return NewName(name, !keepCase, true);
	}

	public static bool _g2315(string macroName, bool isTypeName, out string renamedTo)
	{
		if (isTypeName)
		{
			return _g2307(macroName, out renamedTo);
		}
		return _g2317(macroName, out renamedTo);
	}

	public static bool _g2317(string name, out string convertedName)
	{
		convertedName = NewName(name, false, false);
		if (convertedName.Length == 0)
		{
			convertedName = name;
			return false;
		}
		return true;
	}

	public static bool _g2318(string baseName, out string adjustedName)
	{
		// A name collides when NewName has already seen it or it is a registered package segment;
		// the adjusted name then comes from an Options renaming call.
		if (declaredNames.Contains(baseName) || packageNames.Contains(baseName))
		{
			adjustedName = Options._g295.Copyright_LorriVik_g331(baseName, "", true);
			return true;
		}
		adjustedName = baseName;
		return false;
	}

	public static void _g2324(ref string line)
	{
		foreach (KeyValuePair<string, string> renaming in renamedTypes)
		{
			// Whole-word replacement outside literals, case-sensitive, once per recorded type
			// renaming in dictionary enumeration order.
			line = _g2940._g2985(line, renaming.Key, renaming.Value, true, true);
		}
	}

	private static string NewName(string name, bool convertCase, bool isMethod)
	{
		// Recorded before any check, so even unchanged names count in the collision test of
		// _g2318.
		declaredNames.Add(name);
		string newName = convertCase ? ConvertCase(name, isMethod) : name;
		if (JavaKeywords.Contains(newName) || packageNames.Contains(newName))
		{
			string tag = Options.KeywordRenaming.KeywordRenamingTag;
			// With a tag such as "_", suffix mode turns "class" into "class_" and prefix mode into
			// "_class".
			newName = Options.KeywordRenaming.UseSuffixForKeywordRenaming ? newName + tag : tag + newName;
		}
		// An empty string signals that no change was needed.
		return newName == name ? "" : newName;
	}

	private static string ConvertCase(string name, bool isMethod)
	{
		_g2265 caseConversion = Copyright_LorriVik_g2301;
		// All-uppercase names such as "MAX_SIZE" are left alone, as are empty names and the None
		// setting.
		if (caseConversion == _g2265.None || name.Length == 0 || name.ToUpperInvariant() == name)
		{
			return name;
		}
		// Only UpperCamelCase on a non-method raises the first letter; every other setting lowers
		// it, so a method "GetValue" becomes "getValue".
		bool upperFirst = caseConversion == _g2265.UpperCamelCase && !isMethod;
		return (upperFirst ? char.ToUpperInvariant(name[0]) : char.ToLowerInvariant(name[0])) + name.Substring(1);
	}
}
