internal static class HandleTypes
{
	private static readonly string[] TupleTypeNames = { "pair", "tuple", "std::pair", "std::tuple" };
	private static readonly string[] TupleInitializers = { "make_pair(", "make_tuple(", "pair<", "tuple<" };

	public static bool IsStructUsedAsTuple(string typeName)
	{
		return typeName.Length == 0 || System.Array.IndexOf(TupleTypeNames, typeName.Trim()) > -1;
	}

	public static bool IsWithinTupleInitializer(string text, int index)
	{
		foreach (string initializer in TupleInitializers)
		{
			int start = text.LastIndexOf(initializer, index < text.Length ? index : text.Length - 1);
			if (start == -1)
			{
				continue;
			}
			int depth = 0;
			for (int i = start + initializer.Length - 1; i < index; i++)
			{
				char character = text[i];
				if (character == '(' || character == '<' || character == '{')
				{
					depth++;
				}
				else if (character == ')' || character == '>' || character == '}')
				{
					depth--;
				}
			}
			if (depth > 0)
			{
				return true;
			}
		}
		return false;
	}
}
