/*
 * Scans source lines for array use. Both scanners walk forward from a start line and track brace
 * depth, stopping once the first body's braces balance. MethodContainsArrayAllocation looks for
 * 'new' followed later by '['. IsUsedAsArray measures how many index brackets follow a name.
 * DecomposePotentialArrayVariableName turns C-style trailing brackets into Java '[]' form.
 */
using System.Collections.Generic;

internal static class ArrayAnalysis
{
	public static string GetArrayBrackets(int count) => StringUtility.Repeat(count, "[]");

	public static bool MethodContainsArrayAllocation(List<string> lines, int lineIndex)
	{
		int depth = 0;
		bool inBody = false;
		for (int index = lineIndex; index < lines.Count; index++)
		{
			string line = lines[index];
			int newIndex = StringUtility.IndexOfWord(line, "new", 0, true);
			// This check runs before inBody is set, so a 'new ... [' on the line holding the first
			// '{' is not seen.
			if (inBody && newIndex > -1 && line.IndexOf('[', newIndex) > -1)
			{
				return true;
			}
			depth += StringUtility.CountChar(line, '{') - StringUtility.CountChar(line, '}');
			if (line.IndexOf('{') > -1)
			{
				inBody = true;
			}
			// Stopping waits for the first '{', so any number of header lines may come before the
			// body.
			if (inBody && depth <= 0)
			{
				return false;
			}
		}
		return false;
	}

	public static bool IsUsedAsArray(string name, List<string> lines, int lineIndex, string typeName, string line, bool countDeclaration, out int arrayLevel)
	{
		arrayLevel = 0;
		if (name.Length == 0)
		{
			return false;
		}
		int depth = 0;
		bool inBody = false;
		for (int index = lineIndex; index < lines.Count; index++)
		{
			// When non-empty, the caller's edited text replaces the stored line at lineIndex.
			string current = index == lineIndex && line.Length > 0 ? line : lines[index];
			// Before the body starts, lines count toward the level only when countDeclaration is
			// set.
			if (inBody || countDeclaration)
			{
				arrayLevel = System.Math.Max(arrayLevel, GetIndexingLevel(current, name));
			}
			depth += StringUtility.CountChar(current, '{') - StringUtility.CountChar(current, '}');
			if (current.IndexOf('{') > -1)
			{
				inBody = true;
			}
			if (inBody && depth <= 0)
			{
				break;
			}
		}
		return arrayLevel > 0;
	}

	private static int GetIndexingLevel(string line, string name)
	{
		int level = 0;
		int index = -1;
		while ((index = StringUtility.IndexOfWord(line, name, index + 1, true)) > -1)
		{
			int position = index + name.Length;
			int count = 0;
			while (position < line.Length && line[position] == '[')
			{
				// Counts adjacent bracket pairs right after each word match of the name, stopping
				// at a gap or an unmatched '['. For example, "grid[i][j]" gives 2. The highest
				// count on the line wins.
				int closePosition = EnclosureHelper.GetEnclosedInParensEndPos(line, position);
				if (closePosition < 0)
				{
					break;
				}
				count++;
				position = closePosition + 1;
			}
			level = System.Math.Max(level, count);
		}
		return level;
	}

	public static void DecomposePotentialArrayVariableName(ref string declaration, out string variableName, out string brackets)
	{
		brackets = "";
		int openBracket = declaration.IndexOf('[');
		if (openBracket < 0)
		{
			variableName = NameHelper.GetLastWord(declaration, -1);
			return;
		}
		// Example: "int buf[10][20]" has two '[' and gives brackets "[][]". The declaration
		// becomes "int buf", and NameHelper takes the variable name from its last word.
		brackets = GetArrayBrackets(StringUtility.CountChar(declaration.Substring(openBracket), '['));
		declaration = declaration.Substring(0, openBracket).TrimEnd();
		variableName = NameHelper.GetLastWord(declaration, -1);
	}
}
