/*
 * Edits brace blocks in a list of source lines. _g970 finds a block header, which is a line ending
 * in "{" or followed by a code line starting with "{". The brace matcher then counts braces to
 * find the closing line. _g967 unwraps the block, _g968 comments it all out, and _g980 wraps a
 * brace-less body in braces. Every scan goes through CodeOf, so characters inside quotes or after
 * "//" never count.
 */
using System.Collections.Generic;

internal static partial class _g965
{
	/// <summary>
	/// Removes the first code "}" on the closing line. If the "{" is on a later line, it removes
	/// the first "{" there too. If the "{" is on the header line, it ends up inside the comment
	/// when the header is commented out. Nothing changes when no header or no matching close is
	/// found.
	/// </summary>
	public static void _g967(ref string line, List<string> lines, int index)
	{
		if(!_g970(line, lines, index, out int openBraceIndex))
		{
			return;
		}
		int closeBraceIndex = Copyright_LorriVik_g971(lines, openBraceIndex);
		if(closeBraceIndex == -1)
		{
			return;
		}
		lines[closeBraceIndex] = RemoveFirst(lines[closeBraceIndex], '}');
		if(openBraceIndex > index)
		{
			lines[openBraceIndex] = RemoveFirst(lines[openBraceIndex], '{');
		}
		line = CommentOut(line);
	}

	/// <summary>
	/// Comments out every line from just after the header through the closing-brace line, including
	/// a separate opening-brace line.
	/// </summary>
	public static void _g968(ref string line, List<string> lines, int index)
	{
		if(!_g970(line, lines, index, out int openBraceIndex))
		{
			return;
		}
		int closeBraceIndex = Copyright_LorriVik_g971(lines, openBraceIndex);
		if(closeBraceIndex == -1)
		{
			return;
		}
		for(int lineIndex = index + 1; lineIndex <= closeBraceIndex; lineIndex++)
		{
			lines[lineIndex] = CommentOut(lines[lineIndex]);
		}
		line = CommentOut(line);
	}

	public static bool _g970(string line, IReadOnlyList<string> lines, int index)
	{
		return _g970(line, lines, index, out _);
	}

	/// <summary>
	/// A line whose code ends in ";" or "}" never counts as a header, even if the next line starts
	/// with "{". Blank lines are skipped, so "if (x)", then a blank line, then "  {" sets
	/// openBraceIndex to the brace line.
	/// </summary>
	public static bool _g970(string line, IReadOnlyList<string> lines, int index, out int openBraceIndex)
	{
		openBraceIndex = -1;
		string code = CodeOf(line).Trim();
		if(code.EndsWith("{"))
		{
			openBraceIndex = index;
			return true;
		}
		if(code.EndsWith(";") || code.EndsWith("}"))
		{
			return false;
		}
		int nextIndex = NextCodeLine(lines, index + 1);
		if(nextIndex > -1 && lines[nextIndex].TrimStart().StartsWith("{"))
		{
			openBraceIndex = nextIndex;
			return true;
		}
		return false;
	}

	/// <summary>
	/// Ignores "}" until a "{" has been seen and returns the line where the depth falls back to
	/// zero. A line like "{ a(); }" returns itself. An index outside the list, or an unclosed
	/// block, gives -1.
	/// </summary>
	public static int Copyright_LorriVik_g971(IReadOnlyList<string> lines, int index)
	{
		int depth = 0;
		bool opened = false;
		for(int lineIndex = index; lineIndex > -1 && lineIndex < lines.Count; lineIndex++)
		{
			foreach(char c in CodeOf(lines[lineIndex]))
			{
				if(c == '{')
				{
					depth++;
					opened = true;
				}
				else if(c == '}' && opened)
				{
					depth--;
					if(depth == 0)
					{
						return lineIndex;
					}
				}
			}
		}
		return -1;
	}

	/// <summary>
	/// Skips blank code lines. A line containing the text wins even if it also contains stopText.
	/// Otherwise the search fails after the first code line when nextCodeLineOnly is set, at a line
	/// containing stopText, or, with withinBlock, once a "}" closes more braces than were opened
	/// since startIndex.
	/// </summary>
	public static bool _g972(IReadOnlyList<string> lines, string text, int startIndex, bool nextCodeLineOnly, bool wholeWord, out int foundIndex, string stopText, bool withinBlock)
	{
		foundIndex = -1;
		int depth = 0;
		for(int lineIndex = startIndex; lineIndex > -1 && lineIndex < lines.Count; lineIndex++)
		{
			string code = CodeOf(lines[lineIndex]);
			if(code.Trim().Length == 0)
			{
				continue;
			}
			if(Contains(code, text, wholeWord))
			{
				foundIndex = lineIndex;
				return true;
			}
			if(nextCodeLineOnly || (stopText.Length > 0 && code.Contains(stopText)))
			{
				return false;
			}
			if(withinBlock)
			{
				foreach(char c in code)
				{
					if(c == '{')
					{
						depth++;
					}
					else if(c == '}' && --depth < 0)
					{
						return false;
					}
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Acts only on a line whose code does not end in ";" and that opens no block. The "}" is
	/// inserted before the "{" because inserting the "{" first would shift bodyEnd down by one.
	/// Example: "if (x)" followed by "  y();" becomes "if (x)", "{", "  y();", "}", with the braces
	/// at the header's indentation.
	/// </summary>
	public static void _g980(List<string> lines, int index)
	{
		string code = CodeOf(lines[index]).Trim();
		if(code.EndsWith(";") || _g970(lines[index], lines, index))
		{
			return;
		}
		int bodyIndex = NextCodeLine(lines, index + 1);
		if(bodyIndex == -1)
		{
			return;
		}
		int bodyEnd = StatementEnd(lines, bodyIndex);
		if(bodyEnd == -1)
		{
			return;
		}
		string indent = lines[index].Substring(0, lines[index].Length - lines[index].TrimStart().Length);
		lines.Insert(bodyEnd + 1, indent + "}");
		lines.Insert(index + 1, indent + "{");
	}

	/// <summary>
	/// A braced body ends at its matching "}". Otherwise the body ends at the first line whose code
	/// ends in ";", so a statement can span several lines. A brace-less control header as the body
	/// is first braced through _g980, so nested "if (a)" / "if (b)" / "c();" is wrapped from the
	/// inside out.
	/// </summary>
	private static int StatementEnd(List<string> lines, int index)
	{
		if(_g970(lines[index], lines, index))
		{
			return Copyright_LorriVik_g971(lines, index);
		}
		for(int lineIndex = index; lineIndex < lines.Count; lineIndex++)
		{
			string code = CodeOf(lines[lineIndex]).Trim();
			if(code.EndsWith(";"))
			{
				return lineIndex;
			}
			if(lineIndex == index && code.Length > 0 && !code.EndsWith(",") && NextCodeLine(lines, index + 1) > -1 && IsControlHeader(code))
			{
				_g980(lines, index);
				return Copyright_LorriVik_g971(lines, index);
			}
		}
		return -1;
	}

	/// <summary>
	/// The keyword must be a whole word at the start. "if(" and "for (" match, but "iffy" and
	/// "do_x" do not. The equality test runs first so that indexing past a bare keyword never
	/// happens.
	/// </summary>
	private static bool IsControlHeader(string code)
	{
		string[] headers = { "if", "else", "for", "while", "do", "switch", "try", "synchronized" };
		foreach(string header in headers)
		{
			if(code == header || (code.StartsWith(header) && !char.IsLetterOrDigit(code[header.Length]) && code[header.Length] != '_'))
			{
				return true;
			}
		}
		return false;
	}

	private static int NextCodeLine(IReadOnlyList<string> lines, int startIndex)
	{
		for(int lineIndex = startIndex; lineIndex < lines.Count; lineIndex++)
		{
			if(CodeOf(lines[lineIndex]).Trim().Length > 0)
			{
				return lineIndex;
			}
		}
		return -1;
	}

	/// <summary>
	/// Without wholeWord this is a plain ordinal substring test. With it, each occurrence is tried
	/// in turn: "count" in "recount count" fails at 2 and succeeds at 8. An end of the text that is
	/// not itself a word character is not checked, so "x." matches inside "x.y".
	/// </summary>
	private static bool Contains(string code, string text, bool wholeWord)
	{
		int position = code.IndexOf(text, System.StringComparison.Ordinal);
		while(wholeWord && position > -1)
		{
			bool startsClean = !IsWordChar(text[0]) || position == 0 || !IsWordChar(code[position - 1]);
			int after = position + text.Length;
			bool endsClean = !IsWordChar(text[text.Length - 1]) || after == code.Length || !IsWordChar(code[after]);
			if(startsClean && endsClean)
			{
				break;
			}
			position = code.IndexOf(text, position + 1, System.StringComparison.Ordinal);
		}
		return position > -1;
	}

	private static bool IsWordChar(char c)
	{
		return char.IsLetterOrDigit(c) || c == '_';
	}

	/// <summary>
	/// Replaces the contents of quoted literals with spaces, keeping the quotes, and cuts the line
	/// at the first "//" outside a literal. A backslash also blanks the following character, so an
	/// escaped quote does not end the literal. Positions still match the original line, which
	/// RemoveFirst relies on.
	/// </summary>
	private static string CodeOf(string line)
	{
		char[] code = line.ToCharArray();
		char quote = '\0';
		for(int index = 0; index < code.Length; index++)
		{
			char c = code[index];
			if(quote != '\0')
			{
				if(c == quote)
				{
					quote = '\0';
					continue;
				}
				code[index] = ' ';
				if(c == '\\' && index + 1 < code.Length)
				{
					code[++index] = ' ';
				}
			}
			else if(c == '"' || c == '\'')
			{
				quote = c;
			}
			else if(c == '/' && index + 1 < code.Length && code[index + 1] == '/')
			{
				return new string(code, 0, index);
			}
		}
		return new string(code);
	}

	private static string CommentOut(string line)
	{
		int indentLength = line.Length - line.TrimStart().Length;
		return line.Substring(0, indentLength) + "//" + line.Substring(indentLength);
	}

	/// <summary>
	/// Looks for the brace in the CodeOf view, so braces in literals or trailing comments are
	/// skipped. It then removes the brace at the same position in the real line.
	/// </summary>
	private static string RemoveFirst(string line, char brace)
	{
		int position = CodeOf(line).IndexOf(brace);
		return position == -1 ? line : line.Remove(position, 1);
	}
}
