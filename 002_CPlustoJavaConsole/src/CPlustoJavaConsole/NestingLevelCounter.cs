/// <summary>
/// Keeps a stack with one counter per nesting level: PushLevel and PopLevel open and close levels,
/// and Increment and Decrement change only the innermost count. With no level open these calls do
/// nothing, Decrement returns false and CurrentCount returns -1.
/// </summary>
internal sealed class NestingLevelCounter
{
	public void PushLevel()
	{
		_levels.Push(new Level());
	}

	public void PopLevel()
	{
		if (_levels.Count > 0)
		{
			_levels.Pop();
		}
	}

	public void Increment()
	{
		if (_levels.Count > 0)
		{
			_levels.Peek().Count++;
		}
	}

	public bool Decrement()
	{
		if (_levels.Count > 0)
		{
			_levels.Peek().Count--;
			return true;
		}
		return false;
	}

	public bool HasLevel
	{
		get
		{
			return _levels.Count > 0;
		}
	}

	public int CurrentCount
	{
		get
		{
			if (_levels.Count > 0)
			{
				return _levels.Peek().Count;
			}
			return -1;
		}
	}

	public NestingLevelCounter()
	{
	}

	private readonly System.Collections.Generic.Stack<Level> _levels = new System.Collections.Generic.Stack<Level>();

	/// <summary>
	/// Level is a class, not a struct, so Peek() returns the stored object and Count++ changes it
	/// in place on the stack.
	/// </summary>
	private sealed class Level
	{
		public int Count;
	}
}
