/*
 * Converts a C++ type name to its Java spelling in place: drops "const ", removes an "unsigned"
 * prefix, strips trailing '*', '&' and spaces in the TempType context, then applies a fixed table.
 */
using System.Collections.Generic;

internal static class TypeConversion
{
	private static readonly Dictionary<string, string> JavaTypeNames = new Dictionary<string, string>
	{
		{ "bool", "boolean" }, { "std::string", "String" }, { "string", "String" }, { "std::wstring", "String" }, { "wstring", "String" },
		{ "wchar_t", "char" }, { "char16_t", "char" }, { "char32_t", "int" }, { "long long", "long" }, { "__int64", "long" },
		{ "int8_t", "byte" }, { "int16_t", "short" }, { "int32_t", "int" }, { "int64_t", "long" }, { "size_t", "int" }, { "long double", "double" }
	};

	public static void ConvertIfLockFunc(ref string typeName)
	{
		// Every "const " goes, so "const unsigned long long" becomes "long long" and finally
		// "long".
		string converted = typeName.Replace("const ", "").Trim();
		if (converted.StartsWith("unsigned "))
		{
			converted = converted.Substring("unsigned ".Length).Trim();
		}
		else if (converted == "unsigned")
		{
			converted = "int";
		}
		if (JavaTypeContext.Current == TypeContextKind.TempType)
		{
			converted = converted.TrimEnd('*', '&', ' ');
		}
		string javaName;
		// Names missing from the table, including "int" and user types, pass through unchanged.
		typeName = JavaTypeNames.TryGetValue(converted, out javaName) ? javaName : converted;
	}
}
