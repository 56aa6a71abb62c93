using System.Collections.Generic;
using System.IO;
using System.Text;

internal static class _g3743
{
	private static readonly string[] TypeKeywords = { "class ", "interface ", "enum ", "@interface " };

	public static string _g3744(string code, string sourcePath, bool isFileConversion)
	{
		List<string> lines = new List<string>(code.Replace("\r\n", "\n").Replace('\r', '\n').Split('\n'));
		for (int index = 0; index < lines.Count; index++)
		{
			lines[index] = lines[index].TrimEnd(' ', '\t');
		}
		if (isFileConversion && sourcePath.Length > 0)
		{
			KeepOnePublicType(lines, Path.GetFileNameWithoutExtension(sourcePath));
		}
		StringBuilder result = new StringBuilder();
		foreach (string line in lines)
		{
			if (result.Length > 0 || line.Length > 0)
			{
				result.Append(line).Append("\r\n");
			}
		}
		return result.ToString().TrimEnd('\r', '\n');
	}

	private static void KeepOnePublicType(List<string> lines, string fileName)
	{
		int depth = 0;
		List<int> publicTypeLines = new List<int>();
		int namedTypeLine = -1;
		for (int index = 0; index < lines.Count; index++)
		{
			string line = lines[index];
			if (depth == 0 && line.StartsWith("public "))
			{
				string typeName = TopLevelTypeName(line.Substring("public ".Length));
				if (typeName.Length > 0)
				{
					publicTypeLines.Add(index);
					if (typeName == fileName)
					{
						namedTypeLine = index;
					}
				}
			}
			depth += BraceBalance(line);
		}
		if (namedTypeLine == -1)
		{
			return;
		}
		foreach (int index in publicTypeLines)
		{
			if (index != namedTypeLine)
			{
				lines[index] = lines[index].Substring("public ".Length);
			}
		}
	}

	private static string TopLevelTypeName(string declaration)
	{
		string rest = declaration;
		foreach (string modifier in new string[] { "abstract ", "final ", "static " })
		{
			if (rest.StartsWith(modifier))
			{
				rest = rest.Substring(modifier.Length);
			}
		}
		foreach (string keyword in TypeKeywords)
		{
			if (rest.StartsWith(keyword))
			{
				rest = rest.Substring(keyword.Length).TrimStart();
				int end = 0;
				while (end < rest.Length && (char.IsLetterOrDigit(rest[end]) || rest[end] == '_' || rest[end] == '$'))
				{
					end++;
				}
				return rest.Substring(0, end);
			}
		}
		return "";
	}

	private static int BraceBalance(string line)
	{
		int balance = 0;
		char quote = '\0';
		for (int position = 0; position < line.Length; position++)
		{
			char current = line[position];
			if (quote != '\0')
			{
				if (current == '\\')
				{
					position++;
				}
				else if (current == quote)
				{
					quote = '\0';
				}
			}
			else if (current == '"' || current == '\'')
			{
				quote = current;
			}
			else if (current == '/' && position + 1 < line.Length && line[position + 1] == '/')
			{
				break;
			}
			else if (current == '{')
			{
				balance++;
			}
			else if (current == '}')
			{
				balance--;
			}
		}
		return balance;
	}
}
