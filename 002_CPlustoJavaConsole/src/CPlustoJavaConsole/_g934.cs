/*
 * Recognises control-statement headers by their leading keyword and finds where their blocks end
 * in a list of source lines. _g940 walks an if statement and each following else or else-if
 * branch, calling _g965._g980 on each else header before measuring it. It returns the index of the
 * chain's last line, or -1. The while and for variants return the closing-brace index found
 * through _g965.
 */
using System.Collections.Generic;

internal static partial class _g934
{
	public static bool _g949(string line)
	{
		return _g2940._g2968(line.TrimStart(), 0, "if", false, true);
	}

	public static bool _g950(string line)
	{
		string trimmed = line.TrimStart();
		return _g2940._g2968(trimmed, 0, "else", false, true) && _g2940._g2968(trimmed, "else".Length, "if", true, true);
	}

	public static bool _g952(string line)
	{
		string trimmed = line.TrimStart();
		return _g2940._g2968(trimmed, 0, "for", false, true) || (App.Copyright_LorriVik_g106 && _g2940._g2968(trimmed, 0, "foreach", false, true));
	}

	public static bool Copyright_LorriVik_g951(string line, out bool isWhile, out bool isDoWhileEnd)
	{
		string trimmed = line.TrimStart();
		isWhile = _g2940._g2968(trimmed, 0, "while", false, true);
		// A line starting with '}' followed by while is reported as the end of a do-while, not as
		// a new while header.
		isDoWhileEnd = !isWhile && _g2940._g2968(trimmed, 0, '}', false) && _g2940._g2968(trimmed, 1, "while", true, true);
		return isWhile || isDoWhileEnd;
	}

	public static int _g940(List<string> lines, int ifIndex)
	{
		int blockEnd = BranchEnd(lines, ifIndex);
		while(blockEnd > -1)
		{
			// When a branch ends on a line like "} else {", that same line is the else header.
			// Otherwise the next line that is neither blank nor a // comment is checked.
			int nextIndex = IsElseHeader(lines[blockEnd]) ? blockEnd : NextCodeLine(lines, blockEnd + 1);
			if(nextIndex == -1 || !IsElseHeader(lines[nextIndex]))
			{
				break;
			}
			_g965._g980(lines, nextIndex);
			blockEnd = BranchEnd(lines, nextIndex);
		}
		return blockEnd;
	}

	public static int Copyright_LorriVik_g941(List<string> lines, int whileIndex, out int openBraceIndex)
	{
		if(!_g965._g970(lines[whileIndex], lines, whileIndex, out openBraceIndex))
		{
			return -1;
		}
		return _g965.Copyright_LorriVik_g971(lines, openBraceIndex);
	}

	public static int _g942(List<string> lines, int forIndex)
	{
		return Copyright_LorriVik_g941(lines, forIndex, out _);
	}

	/// <summary>
	/// A braced branch ends at its closing brace. An unbraced branch whose header ends in ';' ends
	/// on the header itself. Anything else gives -1.
	/// </summary>
	private static int BranchEnd(List<string> lines, int headerIndex)
	{
		if(_g965._g970(lines[headerIndex], lines, headerIndex, out int openBraceIndex))
		{
			return _g965.Copyright_LorriVik_g971(lines, openBraceIndex);
		}
		if(lines[headerIndex].TrimEnd().EndsWith(";"))
		{
			return headerIndex;
		}
		return -1;
	}

	private static bool IsElseHeader(string line)
	{
		return _g2940._g2968(line.Trim().TrimStart('}'), 0, "else", true, true);
	}

	private static int NextCodeLine(List<string> lines, int startIndex)
	{
		for(int i = startIndex; i < lines.Count; i++)
		{
			string line = lines[i].Trim();
			if(line.Length > 0 && !line.StartsWith("//"))
			{
				return i;
			}
		}
		return -1;
	}
}
