/// <summary>
/// Two checks used when matching calls by name. TryGetCallAt succeeds only when name sits at index
/// by ordinal comparison, NextNonSpaceChar reports '(' after it, a matching ')' exists, and
/// criteria accepts the argument count. That count is 0 for blank text, or else the number of
/// pieces from a comma split. callEnd is one past the ')', so "f(a, b)" at 0 gives callEnd 7 and
/// callArguments "a, b". IsCallToVariable needs callName to equal name and a non-negative index. An
/// unqualified name then always qualifies, while one after '.', "-&gt;" or "::" qualifies only
/// through this-&gt;, this., className:: or criteria.AllowMemberAccess.
/// </summary>
internal static class MethodCallHelper
{
	public static bool TryGetCallAt(string line, string name, int index, CallMatchCriteria criteria, out string callName, out int callStart, out int callEnd, out string callArguments)
	{
		callName = "";
		callStart = -1;
		callEnd = -1;
		callArguments = "";
		int nameEnd = index + name.Length;
		if (index < 0 || nameEnd > line.Length || string.CompareOrdinal(line, index, name, 0, name.Length) != 0 || StringHelperCPlus.NextNonSpaceChar(line, nameEnd) != '(')
		{
			return false;
		}
		int openIndex = line.IndexOf('(', nameEnd);
		int closeIndex = ParenthesesHelper.IndexOfMatchingCloseBracket(line, openIndex);
		if (closeIndex < 0)
		{
			return false;
		}
		string arguments = line.Substring(openIndex + 1, closeIndex - openIndex - 1);
		int argumentCount = arguments.Trim().Length == 0 ? 0 : StringHelperCPlus.GetCommaSeparatedListFromParenthesesQuoteOrTemplateArgumentSeparator(arguments, ',', false).Length;
		if (!criteria.AcceptsArgumentCount(argumentCount))
		{
			return false;
		}
		callName = name;
		callStart = index;
		callEnd = closeIndex + 1;
		callArguments = arguments;
		return true;
	}

	public static bool IsCallToVariable(string line, string name, int index, Scope scope, string variableType, int declarationStart, int declarationEnd, string qualifier, string callName, string className, CallMatchCriteria criteria, bool isStaticScope, CodeSource source, string memberOwner, bool allowThisQualifier, bool allowSuperQualifier, bool isDeclaration, bool isLambda)
	{
		if (callName != name || index < 0)
		{
			return false;
		}
		char previous = StringHelperCPlus.PreviousNonSpaceChar(line, index);
		bool isMemberAccess = previous == '.' || StringHelperCPlus.EndsWithAt(line, index, "->", true, true) || StringHelperCPlus.EndsWithAt(line, index, "::", true, true);
		if (isMemberAccess)
		{
			bool isOwnMember = StringHelperCPlus.EndsWithAt(line, index, "this->", true, true) || StringHelperCPlus.EndsWithAt(line, index, "this.", true, true)
				|| (className.Length > 0 && StringHelperCPlus.EndsWithAt(line, index, className + "::", true, true));
			return isOwnMember || criteria.AllowMemberAccess;
		}
		return true;
	}
}
