internal sealed class BaseClass
{
	public BaseClass(string name, string qualifiedName, string convertedName, string typeArguments, bool isInterface)
	{
		Name = name;
		QualifiedName = qualifiedName;
		ConvertedName = convertedName;
		TypeArguments = typeArguments ?? "";
		IsInterface = isInterface;
	}

	public string Name { get; }
	public string QualifiedName { get; }
	public string ConvertedName { get; }
	public string TypeArguments { get; }
	public bool IsInterface { get; }

	public int TypeParameterCount
	{
		get
		{
			string arguments = TypeArguments.Trim();
			if (arguments.StartsWith("<") && arguments.EndsWith(">"))
				arguments = arguments.Substring(1, arguments.Length - 2);
			if (arguments.Trim().Length == 0)
				return 0;

			int count = 1;
			int depth = 0;
			foreach (char character in arguments)
			{
				if (character == '<' || character == '(' || character == '[')
					depth++;
				else if (character == '>' || character == ')' || character == ']')
					depth--;
				else if (character == ',' && depth == 0)
					count++;
			}
			return count;
		}
	}
}
