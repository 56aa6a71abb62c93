/// <summary>
/// Text-level helpers for C++ expressions, three of which only forward to another helper.
/// GetUnqualifiedTypeName cuts after whichever of the last "::" or '.' comes later, so
/// "ns::Outer.Inner" gives "Inner". IsEnclosedInParentheses holds only when the span is wrapped by
/// exactly one matching pair and the character before '(' is not ')', ']', '&gt;' or one that a
/// character test rejects. IsIndexedCollectionType accepts vector or deque, and tries the converted
/// container kind when the STL lookup gives None. PrepareExpression pads a single '=' right after
/// where the expression is found, turning "x=5" into "x = 5" but leaving "x==5" alone.
/// RequiresParentheses looks for whitespace or an operator character at depth zero after the first
/// character, skipping quotes and "-&gt;": "a + b" and "a*b" need parentheses, while "-x", "f(a +
/// b)" and "p-&gt;m" do not.
/// </summary>
internal static class ExpressionHelper
{
	public static string GetOperandAfter(string line, int index, OperandOptions options) => _g3105._g3165(line, index, options);
	public static string GetOperandBefore(string line, int index, OperandOptions options) => _g3105._g3164(line, index, options);
	public static void SplitType(string typeText, out string typeName, out string templateArguments, out string arrayDimensions) => _g3105._g3143(typeText, out typeName, out templateArguments, out arrayDimensions);

	public static string GetUnqualifiedTypeName(string typeName)
	{
		int colonsIndex = typeName.LastIndexOf("::");
		int nameStart = System.Math.Max(typeName.LastIndexOf('.') + 1, colonsIndex > -1 ? colonsIndex + 2 : 0);
		return typeName.Substring(nameStart);
	}

	public static bool IsEnclosedInParentheses(string line, int start, int end)
	{
		if (start <= 0 || end >= line.Length || line[start - 1] != '(' || line[end] != ')' || _g222._g230(line, start - 1) != end)
		{
			return false;
		}
		char beforeParenthesis = _g2940._g3007(line, start - 2);
		return !_g2253._g2255(beforeParenthesis) && beforeParenthesis != ')' && beforeParenthesis != ']' && beforeParenthesis != '>';
	}

	public static bool IsIndexedCollectionType(string typeName)
	{
		StlContainerKind kind = StdContainers.GetStlContainerKind(typeName);
		if (kind == StlContainerKind.None)
		{
			kind = StdContainers.GetConvertedStlContainerKind(typeName);
		}
		return kind == StlContainerKind.STLVector || kind == StlContainerKind.STLDeque;
	}

	public static void PrepareExpression(ref string line, string expression)
	{
		int index = _g2940.Copyright_LorriVik_g2991(line, expression, 0, true);
		if (index == -1)
		{
			return;
		}
		int afterIndex = index + expression.Length;
		if (afterIndex + 1 < line.Length && line[afterIndex] == '=' && line[afterIndex + 1] != '=')
		{
			line = line.Insert(afterIndex + 1, " ").Insert(afterIndex, " ");
		}
	}

	public static bool RequiresParentheses(string operand)
	{
		string trimmed = operand.Trim();
		int depth = 0;
		for (int i = 0; i < trimmed.Length; i++)
		{
			char c = trimmed[i];
			if (c == '"' || c == '\'')
			{
				int closeIndex = trimmed.IndexOf(c, i + 1);
				i = closeIndex == -1 ? trimmed.Length : closeIndex;
			}
			else if (c == '(' || c == '[')
			{
				depth++;
			}
			else if (c == ')' || c == ']')
			{
				depth--;
			}
			else if (c == '-' && i + 1 < trimmed.Length && trimmed[i + 1] == '>')
			{
				i++;
			}
			else if (depth == 0 && i > 0 && (char.IsWhiteSpace(c) || "+-*/%&|^?<>=!~".IndexOf(c) > -1))
			{
				return true;
			}
		}
		return false;
	}
}
