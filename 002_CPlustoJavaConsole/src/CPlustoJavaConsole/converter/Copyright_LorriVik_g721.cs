/// <summary>
/// Decides whether a method header line defines a member outside its class. It extracts the
/// qualified name just before the parameter list and checks it for "::"; any other line kind gives
/// false.
/// </summary>
internal static class Copyright_LorriVik_g721
{
	public static bool _g735(_g584 lineKind, string line)
	{
		switch (lineKind)
		{
			case _g584.MethodHeader:
			case _g584.MethodHeaderDeclaration:
			case _g584.AbstractMethodHeader:
				return MethodName(line).IndexOf("::") > -1;
			default:
				return false;
		}
	}

	/// <summary>
	/// Scans back from the first '(' over name characters, ':' and '~', passing over template
	/// arguments by counting angle brackets: "void Foo&lt;T&gt;::bar(int)" yields
	/// "Foo&lt;T&gt;::bar".
	/// </summary>
	private static string MethodName(string line)
	{
		int openParen = line.IndexOf('(');
		if (openParen == -1)
		{
			return "";
		}
		string beforeParameters = line.Substring(0, openParen).TrimEnd();
		int operatorIndex = beforeParameters.LastIndexOf("operator");
		// For operator overloads, the name is cut right after the whole word operator, which drops
		// the operator symbol.
		if (operatorIndex > -1 && IsOperatorName(beforeParameters, operatorIndex))
		{
			beforeParameters = beforeParameters.Substring(0, operatorIndex + "operator".Length);
		}
		int nameStart = beforeParameters.Length;
		int angleDepth = 0;
		while (nameStart > 0)
		{
			char previous = beforeParameters[nameStart - 1];
			if (previous == '>')
			{
				angleDepth++;
			}
			else if (previous == '<')
			{
				angleDepth--;
			}
			else if (angleDepth == 0 && !(char.IsLetterOrDigit(previous) || previous == '_' || previous == ':' || previous == '~'))
			{
				break;
			}
			nameStart--;
		}
		return beforeParameters.Substring(nameStart);
	}

	private static bool IsOperatorName(string text, int operatorIndex)
	{
		bool startsWord = operatorIndex == 0 || !(char.IsLetterOrDigit(text[operatorIndex - 1]) || text[operatorIndex - 1] == '_');
		int after = operatorIndex + "operator".Length;
		bool endsWord = after == text.Length || !(char.IsLetterOrDigit(text[after]) || text[after] == '_');
		return startsWord && endsWord;
	}
}
