/*
 * Maps C++ primitive type names to Java wrapper class names through a fixed table; unsigned types
 * map to the wrapper of the same width, and size_t maps to Long.
 */
using System.Collections.Generic;

internal static class TypeMapper
{
	private static readonly Dictionary<string, string> wrapperTypes = new Dictionary<string, string>
	{
		{ "bool", "Boolean" }, { "boolean", "Boolean" }, { "char", "Character" }, { "wchar_t", "Character" }, { "byte", "Byte" },
		{ "short", "Short" }, { "int", "Integer" }, { "long", "Long" }, { "long long", "Long" }, { "float", "Float" },
		{ "double", "Double" }, { "long double", "Double" }, { "unsigned char", "Byte" }, { "unsigned short", "Short" },
		{ "unsigned int", "Integer" }, { "unsigned", "Integer" }, { "unsigned long", "Long" }, { "size_t", "Long" },
	};

	public static string MapType(string typeName)
	{
		// Lookup uses the trimmed name with exact spelling, so "const int" or "int*" give the
		// empty string, as does any unmapped type.
		return wrapperTypes.TryGetValue(typeName.Trim(), out string wrapperName) ? wrapperName : "";
	}
}
