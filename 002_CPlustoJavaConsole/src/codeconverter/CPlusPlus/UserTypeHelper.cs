internal static partial class UserTypeHelper
{
	/// <summary>
	/// Rewrites a length call around expression in Java form: strlen(x) becomes x.length() and
	/// std::size(x) becomes x.length. E.g. "n = strlen(s);" with start 11 and end 12 gives
	/// callStart 11 - 7 = 4, and the text through ")" is replaced to give "n = s.length();" with
	/// start 4 and end 5.
	/// </summary>
	public static void ConvertArrayLength(ref string line, string expression, ref int start, ref int end)
	{
		string before = line.Substring(0, start).TrimEnd();
		if (_g2940._g3005(line, end) != ')')
		{
			return;
		}
		string lengthText;
		string call;
		if (before.EndsWith("strlen("))
		{
			call = "strlen(";
			lengthText = expression + ".length()";
		}
		else if (before.EndsWith("std::size("))
		{
			call = "std::size(";
			lengthText = expression + ".length";
		}
		else
		{
			return;
		}
		int callStart = before.Length - call.Length;
		int closeIndex = line.IndexOf(')', end);
		line = line.Substring(0, callStart) + lengthText + line.Substring(closeIndex + 1);
		start = callStart;
		end = start + expression.Length;
	}

	/// <summary>
	/// Turns "delete[] expr;" into "expr = null;" for a basic element type, or into a call to the
	/// Arrays delete method otherwise. The line is rebuilt from its indentation alone. It returns
	/// false and leaves the line unchanged when the prefix is not "delete[]" or no ';' follows.
	/// </summary>
	public static bool ConvertArrayMemberCall(ref string line, string expression, string targetTypeName, int start)
	{
		string before = Copyright_LorriVik_g2916._g2917(line.Substring(0, start));
		if (before != "delete[]" || _g2940._g3005(line, start + expression.Length) != ';')
		{
			return false;
		}
		string indentation = _g2940.Copyright_LorriVik_g2961(line);
		if (BasicTypeHelper.GetBasicType(targetTypeName) != BasicType.None)
		{
			line = indentation + expression + " = null;";
		}
		else
		{
			line = indentation + Arrays.ClassName + "." + Arrays.DeleteArrayMethodName + "(" + expression + ");";
		}
		return true;
	}

	/// <summary>
	/// Replaces the first "::" at or after end with ".", once a "::" is confirmed to follow end
	/// (whitespace allowed); "Outer::Inner x" with end 5 becomes "Outer.Inner x".
	/// </summary>
	public static void ConvertNestedClassAccess(ref string line, int end)
	{
		if (_g2940._g2968(line, end, "::", true, true))
		{
			int colonsIndex = line.IndexOf("::", end);
			line = line.Substring(0, colonsIndex) + "." + line.Substring(colonsIndex + 2);
		}
	}

	/// <summary>
	/// Uses the first '=' and the last ';' of the line to take the value. It leaves the line alone
	/// for pointers, lines already converted, non-classic types, and values that are empty, null,
	/// "new ...", brace initialisers or end in ")".
	/// </summary>
	public static void ConvertObjectAssignment(ref string line, string expression, TypeCategory category, bool isPointer, string targetTypeName, string templateArguments, bool assignmentConverted)
	{
		if (isPointer || assignmentConverted || category != TypeCategory.ClassicUserDefinedType)
		{
			return;
		}
		int equalsIndex = line.IndexOf('=');
		int valueEnd = line.LastIndexOf(';');
		if (equalsIndex == -1 || valueEnd < equalsIndex)
		{
			return;
		}
		string value = line.Substring(equalsIndex + 1, valueEnd - equalsIndex - 1).Trim();
		if (value.Length == 0 || value == "null" || value.StartsWith("new ") || value.EndsWith(")") || value.StartsWith("{"))
		{
			return;
		}
		TypeEntry type = TypeRegistry.Instance.FindType(targetTypeName);
		// A registered type with no copy constructor, or with an operator=, is assigned by method
		// call, "a = b;" becoming "a.<method>(b);", and an issue is reported when no operator=
		// exists. Otherwise, including unregistered types, it becomes "a = new Foo(b);".
		if (type != null && (!type.HasCopyConstructor || type.HasMethodNamed("operator=")))
		{
			line = line.Substring(0, equalsIndex).TrimEnd() + "." + _g585._g678 + "(" + value + ")" + line.Substring(valueEnd);
			if (!type.HasMethodNamed("operator="))
			{
				_g2553.Copyright_LorriVik_g2576(Copyright_LorriVik_g426.CopyAssignment);
			}
			return;
		}
		line = line.Substring(0, equalsIndex + 1) + " new " + targetTypeName + templateArguments + "(" + value + ")" + line.Substring(valueEnd);
	}

	/// <summary>
	/// Wraps a returned by-value user object in a copy, "x" becoming "new Foo(x)", unless the
	/// registry knows the type and it lacks a copy constructor.
	/// </summary>
	public static void ConvertReturnedObject(ref string line, string expression, ConvertTypeHelper typeHelper, ref int start, ref int end)
	{
		TypeEntry type = TypeRegistry.Instance.FindType(typeHelper.TargetTypeName);
		if (!typeHelper.IsUserDefinedValueObject || type != null && !type.HasCopyConstructor)
		{
			return;
		}
		string copy = "new " + typeHelper.TargetTypeName + typeHelper.TemplateArguments + "(" + expression + ")";
		line = line.Substring(0, start) + copy + line.Substring(end);
		// copy.Length - expression.Length - 1 is the length of "new Foo(", so start 7 with "new
		// Foo(x)" gives 7 + 10 - 1 - 1 = 15, the index of x.
		start = start + copy.Length - expression.Length - 1;
		end = start + expression.Length;
	}

	/// <summary>
	/// Rewrites "*p" as "p.charAt(0)" when MemberUsageConverter has not handled the access; "c =
	/// *p;" with start 5 and end 6 becomes "c = p.charAt(0);" with start 4 and end 5.
	/// </summary>
	public static void ConvertCharPointerDereference(ref string line, ref int start, ref int end)
	{
		if (MemberUsageConverter.ConvertCharacterAccess(ref line, end) || !IsPrecededByUnaryOperator(line, start, '*', out int operatorIndex))
		{
			return;
		}
		string pointer = line.Substring(start, end - start);
		line = line.Substring(0, operatorIndex) + pointer + ".charAt(0)" + line.Substring(end);
		start = operatorIndex;
		end = start + pointer.Length;
	}

	public static void ConvertIndirectionOperator(ref string line, string expression, string typeName, string returnType, bool isPointer, ref int start, ref int end)
	{
		if (isPointer || !IsPrecededByUnaryOperator(line, start, '*', out int operatorIndex))
		{
			return;
		}
		line = line.Substring(0, operatorIndex) + expression + "." + OperatorConverter.GetOperatorMethodName(OverloadedOperator.OpIndirection) + "()" + line.Substring(end);
		start = operatorIndex;
		end = start + expression.Length;
	}

	public static void ConvertDereferenceOperator(ref string line, string typeName, string returnType, int end)
	{
		if (_g2940._g2968(line, end, "->", true, true))
		{
			int arrowIndex = line.IndexOf("->", end);
			line = line.Substring(0, arrowIndex) + "." + OperatorConverter.GetOperatorMethodName(OverloadedOperator.OpDereference) + "()." + line.Substring(arrowIndex + 2).TrimStart();
		}
	}

	/// <summary>
	/// Skips whitespace back from start to the operator, then checks the previous non-space
	/// character. A letter, digit, '_', ')' or ']' there means a binary operator, as in "a * b"; "=
	/// *p" or a '*' at the start of the line counts as unary.
	/// </summary>
	private static bool IsPrecededByUnaryOperator(string line, int start, char operatorChar, out int operatorIndex)
	{
		operatorIndex = start - 1;
		while (operatorIndex >= 0 && char.IsWhiteSpace(line[operatorIndex]))
		{
			operatorIndex--;
		}
		if (operatorIndex < 0 || line[operatorIndex] != operatorChar)
		{
			return false;
		}
		char previousChar = operatorIndex > 0 ? _g2940._g3007(line, operatorIndex - 1) : '\0';
		return !(char.IsLetterOrDigit(previousChar) || previousChar == '_' || previousChar == ')' || previousChar == ']');
	}
}
