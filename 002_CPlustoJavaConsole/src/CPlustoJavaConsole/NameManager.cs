/*
 * Shared singleton for naming: makes class names unique against both its own record and
 * TypeRegistry, and adjusts identifier case for Java. ConvertIdentifierCase handles one identifier
 * per call and advances position past it, so callers loop to walk a whole text.
 * ConvertEnumValueCase turns an enum value name into upper snake case, dropping a leading
 * enum-name prefix.
 */
using System.Collections.Generic;
using System.Text;

internal sealed class NameManager
{
	private readonly HashSet<string> classNames = new HashSet<string>();

	public static NameManager Instance { get; } = new NameManager();

	public void MakeUniqueClassName(ref string className)
	{
		string baseName = className;
		int suffix = 1;
		// For "Node" with "Node" and "Node2" taken, this tries "Node2" and settles on "Node3"; the
		// first retry uses suffix 2.
		while (classNames.Contains(className) || TypeRegistry.Instance.ContainsType(className))
		{
			suffix++;
			className = baseName + suffix;
		}
		classNames.Add(className);
	}

	public void ConvertIdentifierCase(ref string text, string qualifier, ICollection<string> excludedNames, ref int position, bool isTypeName, bool isMethodName)
	{
		int start = position < 0 ? 0 : position;
		while (start < text.Length && !_g2253._g2254(text[start]))
		{
			start++;
		}
		int end = start;
		while (end < text.Length && _g2253._g2255(text[end]))
		{
			end++;
		}
		// Advanced even when the identifier is then skipped, so a caller's loop moves past it.
		position = end;
		if (end == start)
		{
			return;
		}
		string identifier = text.Substring(start, end - start);
		// With a qualifier, only identifiers whose preceding text ends with it, such as "obj."
		// before a member, are converted.
		if ((excludedNames != null && excludedNames.Contains(identifier)) || JavaKeywords.Contains(identifier)
			|| (qualifier.Length > 0 && !text.Substring(0, start).TrimEnd().EndsWith(qualifier)))
		{
			return;
		}
		// Type names always get an upper first letter and methods a lower one; others follow the
		// global setting.
		bool upperFirst = isTypeName || (!isMethodName && JavaKeywords.CaseConversion == CaseConversion.UpperCamelCase);
		string converted = (upperFirst ? char.ToUpperInvariant(identifier[0]) : char.ToLowerInvariant(identifier[0])) + identifier.Substring(1);
		text = text.Substring(0, start) + converted + text.Substring(end);
	}

	public void ConvertEnumValueCase(ref string part, string enumName)
	{
		int nameEnd = 0;
		while (nameEnd < part.Length && _g2253._g2255(part[nameEnd]))
		{
			nameEnd++;
		}
		string name = part.Substring(0, nameEnd);
		// The prefix goes, case-insensitively, only when something remains after it: in enum
		// "Color", "COLOR_Red" becomes "Red".
		if (enumName.Length > 0 && name.Length > enumName.Length + 1 && name.StartsWith(enumName + "_", System.StringComparison.OrdinalIgnoreCase))
		{
			name = name.Substring(enumName.Length + 1);
		}
		StringBuilder upperName = new StringBuilder();
		for (int i = 0; i < name.Length; i++)
		{
			// An underscore goes before each upper letter that follows a lower one, so "darkRed"
			// becomes "DARK_RED".
			if (i > 0 && char.IsUpper(name[i]) && char.IsLower(name[i - 1]))
			{
				upperName.Append('_');
			}
			upperName.Append(char.ToUpperInvariant(name[i]));
		}
		part = upperName + part.Substring(nameEnd);
	}
}
