/// <summary>
/// Rewrites a C++ initializer into Java form for one declared type. For pointers and arrays, 0,
/// NULL and nullptr become null. Otherwise per-type rules adjust bool, float, long and string
/// values, or turn empty braces into a constructor call. Statements also get a trailing semicolon.
/// </summary>
internal sealed class DefaultValueConverter
{
	private readonly string typeName;
	private readonly string templateArguments;
	private readonly string arrayBrackets;
	private readonly bool isPointer;

	public DefaultValueConverter(string typeName, string templateArguments, string arrayBrackets, bool isPointer)
	{
		// Stripping std:: lets "std::string" reach the string case.
		this.typeName = typeName.Replace("std::", "").Trim();
		this.templateArguments = templateArguments;
		this.arrayBrackets = arrayBrackets;
		this.isPointer = isPointer;
	}

	public void Convert(ref string value, bool isStatement)
	{
		value = value.Trim();
		if ((isPointer || arrayBrackets.Length > 0) && (value == "0" || value == "NULL" || value == "nullptr"))
		{
			value = "null";
			return;
		}
		switch (typeName)
		{
			case "bool":
				if (value == "0")
				{
					value = "false";
				}
				else if (value == "1")
				{
					value = "true";
				}
				break;
			case "float":
				// Example: "2.5" becomes "2.5f", while "2.5F" gains a second suffix because only a
				// lowercase f is checked.
				if (IsNumber(value) && !TextSearch.EndsWithChar(value, 'f'))
				{
					value += "f";
				}
				break;
			case "long":
			case "long long":
				if (IsNumber(value) && value.IndexOf('.') < 0 && !TextSearch.EndsWithChar(value, 'L'))
				{
					// Example: "100ul" loses its suffix letters and becomes "100L". Values with a
					// decimal point are left alone.
					value = value.TrimEnd('l', 'L', 'u', 'U') + "L";
				}
				break;
			case "string":
			case "wstring":
				if (value == "0" || value == "NULL" || value == "nullptr")
				{
					value = "null";
				}
				else if (value == "{}" || value == "string()" || value == "wstring()")
				{
					value = "\"\"";
				}
				break;
			default:
				// For type Point with no template arguments, "{}" or "Point()" becomes "new
				// Point()".
				if (value == "{}" || value == typeName + templateArguments + "()")
				{
					value = "new " + typeName + templateArguments + "()";
				}
				break;
		}
		if (isStatement && !TextSearch.EndsWithChar(value, ';'))
		{
			value += ";";
		}
	}

	/// <summary>
	/// A leading digit, or a minus followed by a digit, counts as a number: "-3" passes, but ".5"
	/// and "-" do not.
	/// </summary>
	private static bool IsNumber(string value) => value.Length > 0 && (char.IsDigit(value[0]) || (value[0] == '-' && value.Length > 1 && char.IsDigit(value[1])));
}
