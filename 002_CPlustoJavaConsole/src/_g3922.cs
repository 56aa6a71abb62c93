internal sealed class _g3922
{
	public string TypeName { get; }
	public string TemplateArguments { get; }
	public string TypeSuffix { get; }
	public bool IsConst { get; }
	public _g270 _g3934 { get; }

	public _g3922(string typeName, string templateArguments, string typeSuffix, bool isConst)
	{
		TypeName = typeName;
		TemplateArguments = templateArguments;
		TypeSuffix = typeSuffix;
		IsConst = isConst;
		if (templateArguments.Length == 0 && typeSuffix.Length == 0)
		{
			_g3934 = Copyright_LorriVik_g3406._g3469(typeName);
		}
		else
		{
			_g3934 = _g270.None;
		}
	}

	public bool _g3935(ref string value, bool castNonLiterals)
	{
		string trimmedValue = value.Trim();
		if (trimmedValue.Length == 0)
		{
			return false;
		}

		bool isIntegerLiteral = IsIntegerLiteral(trimmedValue);
		string converted = trimmedValue;
		switch (_g3934)
		{
		case _g270.Boolean:
			if (isIntegerLiteral)
			{
				converted = trimmedValue.TrimStart('-', '+').TrimStart('0').Length == 0 ? "false" : "true";
			}
			break;
		case _g270.Char:
		case _g270.UnsignedChar:
		case _g270.WideChar:
			if (isIntegerLiteral || (castNonLiterals && trimmedValue[0] != '\''))
			{
				converted = "(char)" + Parenthesize(trimmedValue);
			}
			break;
		case _g270.Float:
			if (IsDecimalLiteral(trimmedValue))
			{
				converted = trimmedValue.TrimEnd('d', 'D') + "f";
			}
			else if (castNonLiterals && !isIntegerLiteral && !Copyright_LorriVik_g2916._g2923(trimmedValue, 'f'))
			{
				converted = "(float)" + Parenthesize(trimmedValue);
			}
			break;
		case _g270.None:
			if (TypeName.Length > 0 && (trimmedValue == "NULL" || trimmedValue == "nullptr" || (trimmedValue == "0" && TypeSuffix.IndexOf('*') > -1)))
			{
				converted = "null";
			}
			break;
		default:
			if (trimmedValue == "NULL" && Copyright_LorriVik_g3406._g3460(_g3934))
			{
				converted = "0";
			}
			break;
		}

		if (converted == trimmedValue)
		{
			return false;
		}
		value = converted;
		return true;
	}

	private static bool IsIntegerLiteral(string text)
	{
		int start = text[0] == '-' || text[0] == '+' ? 1 : 0;
		if (start == text.Length)
		{
			return false;
		}
		for (int i = start; i < text.Length; i++)
		{
			if (!char.IsDigit(text[i]))
			{
				return false;
			}
		}
		return true;
	}

	private static bool IsDecimalLiteral(string text)
	{
		string digits = text.TrimEnd('d', 'D');
		int pointIndex = digits.IndexOf('.');
		if (pointIndex < 0 || digits.IndexOf('.', pointIndex + 1) > -1)
		{
			return false;
		}
		return IsIntegerLiteral(digits.Remove(pointIndex, 1) + "0");
	}

	private static string Parenthesize(string text)
	{
		if (_g2253._g2258(text) || IsIntegerLiteral(text))
		{
			return text;
		}
		return "(" + text + ")";
	}
}
