/*
 * Rewrites C++ typedef declarations. It recognizes typedefs of function and member pointers and
 * reads the name at the end of a typedef's text. It also turns a typedef wrapped around a braced
 * body into a plain declaration, finding where the body ends by counting braces across lines.
 */
using System.Collections.Generic;

internal static class Copyright_LorriVik_g3376
{
	internal static bool _g3377(string line)
	{
		string code = Copyright_LorriVik_g2916._g2917(line);
		return Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(code, "typedef") && (code.Contains("(*") || code.Contains("::*"));
	}

	internal static string _g3378(string typedefText)
	{
		string definition = typedefText.Trim().TrimEnd(';').TrimEnd();
		int bracketIndex = _g2940._g2989(definition, '[', 0);
		if (bracketIndex > -1)
		{
			definition = definition.Substring(0, bracketIndex).TrimEnd();
		}
		return definition.Length == 0 ? "" : _g2253._g2259(definition, definition.Length - 1);
	}

	internal static void _g3379(ref string line, List<string> lines, int lineIndex, string typeKeyword)
	{
		// The caller's pending line stands in for lines[lineIndex], so edits already made to it
		// are counted. With no balanced close, the line is left alone.
		int closingLineIndex = ClosingBraceLine(line, lines, lineIndex);
		if (closingLineIndex == -1)
		{
			return;
		}
		string closingLine = closingLineIndex == lineIndex ? line : lines[closingLineIndex];
		int braceIndex = closingLine.LastIndexOf('}');
		string typedefName = _g2253._g2262(closingLine, braceIndex + 1);
		int keywordIndex = _g2940.Copyright_LorriVik_g2991(line, typeKeyword);
		if (keywordIndex == -1)
		{
			return;
		}
		int tagStart = keywordIndex + typeKeyword.Length;
		string tag = _g2253._g2262(line, tagStart);
		// With a tag but no trailing name, only "typedef " is removed.
		if (typedefName.Length == 0 && tag.Length > 0)
		{
			line = _g2940._g2985(line, "typedef ", "", false, true);
			return;
		}
		if (typedefName.Length == 0)
		{
			return;
		}
		// When tag and trailing name differ, later uses of the name are replaced by the tag, so
		// after typedef struct S { ... } T; later T text becomes S.
		if (tag.Length > 0 && tag != typedefName)
		{
			for (int index = closingLineIndex + 1; index < lines.Count; index++)
			{
				lines[index] = _g2940._g2985(lines[index], typedefName, tag, true, true);
			}
			typedefName = tag;
		}

		closingLine = closingLine.Substring(0, braceIndex + 1) + ";";
		if (closingLineIndex == lineIndex)
		{
			line = closingLine;
		}
		else
		{
			lines[closingLineIndex] = closingLine;
		}
		if (tag.Length == 0)
		{
			// An untagged body takes the trailing name as its tag, so typedef struct { ... } P;
			// ends up as struct P { ... };.
			line = line.Insert(tagStart, " " + typedefName);
		}
		line = _g2940._g2985(line, "typedef ", "", false, true);
	}

	private static int ClosingBraceLine(string line, List<string> lines, int lineIndex)
	{
		int depth = 0;
		for (int index = lineIndex; index < lines.Count; index++)
		{
			string text = index == lineIndex ? line : lines[index];
			int position = -1;
			while ((position = NextBrace(text, position + 1)) > -1)
			{
				// Depth starts at zero on lineIndex, so the first brace that brings it back to
				// zero marks the closing line.
				depth += text[position] == '{' ? 1 : -1;
				if (depth == 0)
				{
					return index;
				}
			}
		}
		return -1;
	}

	private static int NextBrace(string text, int start)
	{
		// Returns whichever of '{' or '}' comes first from start, or -1 when neither is found.
		int open = _g2940._g2989(text, "{", start, true);
		int close = _g2940._g2989(text, "}", start, true);
		if (open == -1 || close == -1)
		{
			return open == -1 ? close : open;
		}
		return open < close ? open : close;
	}
}
