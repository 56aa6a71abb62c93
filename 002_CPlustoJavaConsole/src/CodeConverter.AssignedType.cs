internal static partial class CodeConverter
{
	/// <summary>
	/// Infers a type from the text after the '=' at assignmentIndex, minus any ';'. "new T[n]"
	/// gives "T[]", other new expressions and calls give "", and otherwise the registry's variable
	/// type is used. Under MemberAccess only the last segment of a-&gt;b is looked up.
	/// </summary>
	internal static string JavaToCSharpTypeConvertMethodCallIfMemberAccessLastIsMethod(string code, int assignmentIndex, Using usage)
	{
		string expression = code.Substring(assignmentIndex + 1).Trim().TrimEnd(';').Trim();
		if (expression.StartsWith("new "))
		{
			string created = expression.Substring("new ".Length).Trim();
			int bracket = created.IndexOf('[');
			return bracket > -1 ? created.Substring(0, bracket).Trim() + "[]" : "";
		}
		if (expression.EndsWith(")"))
		{
			return "";
		}
		string name = expression.Replace("->", ".");
		if (usage == Using.MemberAccess && name.LastIndexOf('.') > -1)
		{
			name = name.Substring(name.LastIndexOf('.') + 1);
		}
		return TypeRegistry.Instance.GetVariableType(name);
	}
}
