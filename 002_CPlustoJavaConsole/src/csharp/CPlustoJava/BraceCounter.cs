/*
 * Tracks brace depth in two modes. Start, Open, Close and Stop count explicit braces relative to a
 * pushed baseline, while ProcessLine feeds whole lines to a BraceTracker. After the first
 * ProcessLine call, Depth reports only the tracker's level.
 */
using System.Collections.Generic;

internal sealed class BraceCounter
{
	private readonly BraceTracker lineTracker = new BraceTracker();
	private readonly Stack<int> startLevels = new Stack<int>();
	private int level;
	private bool countsLines;

	public int Depth
	{
		get
		{
			if (countsLines)
			{
				return lineTracker.Level;
			}
			// Without a pending Start, Depth is -1 and Open and Close change nothing.
			return startLevels.Count > 0 ? level - startLevels.Peek() : -1;
		}
	}

	public void Start()
	{
		startLevels.Push(level);
	}

	public void Stop()
	{
		if (startLevels.Count > 0)
		{
			level = startLevels.Pop();
		}
	}

	public void Open()
	{
		if (startLevels.Count > 0)
		{
			level++;
		}
	}

	public void Close()
	{
		if (startLevels.Count > 0)
		{
			level--;
		}
	}

	public bool ProcessLine(string codeLine, out bool levelClosed)
	{
		countsLines = true;
		return lineTracker.CheckBrace(codeLine, out levelClosed);
	}

	public bool CountBraces(string codeLine, out bool levelClosed) => ProcessLine(codeLine, out levelClosed);
}
