using System.Collections.Generic;

internal static class Function_Try_Block
{
	public static int Find_Block_End(List<string> lines, int line_index)
	{
		return Find_Block_Close(lines, line_index, out int closeIx);
	}

	/// <summary>
	/// Removes the first whole-word try from code. It then moves any text after the block's closing
	/// brace onto a new line with the same indentation.
	/// </summary>
	public static void Convert(ref string code, List<string> lines, int line_index)
	{
		int tryIx = General_Utility_Functions.IndexOfWholeString(code, Keywords.Try, 0, true);
		if (tryIx == -1)
		{
			return;
		}
		string before = code.Substring(0, tryIx).TrimEnd();
		string after = code.Substring(tryIx + Keywords.Try.Length).TrimStart();
		// The single space keeps the tokens on either side of the removed keyword apart. An empty
		// remainder leaves only the trimmed text before it.
		code = after.Length > 0 ? before + " " + after : before;

		int blockEnd = Find_Block_Close(lines, line_index, out int closeIx);
		if (blockEnd == -1)
		{
			return;
		}
		string rest = lines[blockEnd].Substring(closeIx + 1).Trim();
		// When the block closes on its starting line, nothing is split.
		if (rest.Length > 0 && blockEnd != line_index)
		{
			string indentation = General_Utility_Functions.Leading_Whitespace(lines[blockEnd]);
			lines[blockEnd] = lines[blockEnd].Substring(0, closeIx + 1);
			lines.Insert(blockEnd + 1, indentation + rest);
		}
	}

	/// <summary>
	/// Comments out the lines after the catch line, up to and including the one that closes its
	/// brace. A handler that opens and closes on the catch line is left alone.
	/// </summary>
	public static void Comment_Out_Handler(List<string> lines, int catch_line_index)
	{
		string catchLine = lines[catch_line_index].TrimStart();
		if (catchLine.StartsWith(COMMENTS.Line_Comment))
		{
			// The leading comment marker is dropped first, so the braces of an already commented
			// catch line still count.
			catchLine = catchLine.Substring(COMMENTS.Line_Comment.Length);
		}
		int depth = 0;
		bool opened = false;
		if (Closing_Brace_Position(catchLine, ref depth, ref opened) > -1)
		{
			return;
		}
		for (int index = catch_line_index + 1; index < lines.Count; index++)
		{
			// The brace count is taken before the line is commented out, so it sees the original
			// text.
			bool closes = Closing_Brace_Position(lines[index], ref depth, ref opened) > -1;
			lines[index] = COMMENTS.Comment_Out(lines[index]);
			if (closes)
			{
				return;
			}
		}
	}

	private static int Find_Block_Close(List<string> lines, int line_index, out int closeIx)
	{
		int depth = 0;
		bool opened = false;
		for (int index = line_index; index < lines.Count; index++)
		{
			closeIx = Closing_Brace_Position(lines[index], ref depth, ref opened);
			if (closeIx > -1)
			{
				return index;
			}
		}
		closeIx = -1;
		return -1;
	}

	/// <summary>
	/// depth and opened carry across lines. Quoted literals are skipped, "//" ends the scan, and a
	/// '}' seen before any '{' cannot end the block.
	/// </summary>
	private static int Closing_Brace_Position(string line, ref int depth, ref bool opened)
	{
		for (int position = 0; position < line.Length; position++)
		{
			char c = line[position];
			if (c == '"' || c == '\'')
			{
				int literalEnd = _g2940._g3000(line, position);
				if (literalEnd > -1)
				{
					position = literalEnd;
				}
			}
			else if (c == '/' && position + 1 < line.Length && line[position + 1] == '/')
			{
				return -1;
			}
			else if (c == '{')
			{
				depth++;
				opened = true;
			}
			else if (c == '}' && opened)
			{
				depth--;
				if (depth == 0)
				{
					return position;
				}
			}
		}
		return -1;
	}
}
