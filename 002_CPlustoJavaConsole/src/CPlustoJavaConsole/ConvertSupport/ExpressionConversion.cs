/// <summary>
/// Turns a C++ expression into Java syntax. Member and scope operators become '.', and NULL and
/// nullptr become null. Wide and UTF-8 string prefixes are dropped, a leading '.' gets the helper
/// class name, and statements gain ';'.
/// </summary>
internal static class ExpressionConversion
{
	public static void ConvertExpression(ref string expression, bool isStatement, string helperClassName, string typeName)
	{
		expression = expression.Replace("->", ".").Replace("::", ".");
		expression = StringUtility.ReplaceWord(expression, "NULL", "null", false, true);
		expression = StringUtility.ReplaceWord(expression, "nullptr", "null", false, true);
		if (expression.StartsWith("L\"") || expression.StartsWith("u8\""))
		{
			expression = expression.Substring(expression.IndexOf('"'));
		}
		if (expression.StartsWith(".") && helperClassName.Length > 0)
		{
			expression = helperClassName + expression;
		}
		if (isStatement && !TextSearch.EndsWithChar(expression.TrimEnd(), ';'))
		{
			expression = expression.TrimEnd() + ";";
		}
	}
}
