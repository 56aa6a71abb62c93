/// <summary>
/// Maps primitive type kinds to Java parse-method names and scans a line for calls to random-number
/// or C string functions, passing the matching helper kind to _g3817._g3825 when one is found.
/// </summary>
internal static class Copyright_LorriVik_g3831
{
	private static readonly string[] RandomNumberFunctions = { "rand", "random", "randomize", "srand" };
	private static readonly string[] StringFunctions = { "strchr", "strrchr", "strstr", "strtok", "isxdigit" };

	internal static string _g3832(_g270 variableType)
	{
		// Unsigned kinds go to the next wider parser: UnsignedChar to Short, UnsignedShort to
		// Integer, UnsignedInt to Long; kinds not listed return "".
		switch (variableType)
		{
			case _g270.Boolean:
				return "Boolean.parseBoolean";
			case _g270.Byte:
			case _g270.SByte:
				return "Byte.parseByte";
			case _g270.UnsignedChar:
			case _g270.Short:
				return "Short.parseShort";
			case _g270.UnsignedShort:
			case _g270.Int:
				return "Integer.parseInt";
			case _g270.UnsignedInt:
			case _g270.Long:
			case _g270.UnsignedLong:
				return "Long.parseLong";
			case _g270.Float:
				return "Float.parseFloat";
			case _g270.Double:
			case _g270.Decimal:
				return "Double.parseDouble";
			default:
				return "";
		}
	}

	internal static void _g3833(string line)
	{
		// The two checks are independent, so one line can register both helpers.
		if (CallsAny(line, RandomNumberFunctions))
		{
			_g3817._g3825(Copyright_LorriVik_g3816.RandomNumbersHelper);
		}
		if (CallsAny(line, StringFunctions))
		{
			_g3817._g3825(Copyright_LorriVik_g3816.StringFunctionsHelper);
		}
	}

	private static bool CallsAny(string line, string[] functionNames)
	{
		foreach (string functionName in functionNames)
		{
			int position = _g2940.Copyright_LorriVik_g2991(line, functionName);
			// A name counts as a call only if _g2940._g2968 finds "(" right after it; "rand()"
			// qualifies, "rand;" does not.
			if (position > -1 && _g2940._g2968(line, position + functionName.Length, "(", true, true))
			{
				return true;
			}
		}
		return false;
	}
}
