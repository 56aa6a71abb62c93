using System.Collections.Generic;

internal static class Type_Name_Mappings
{
	private static readonly Dictionary<string, string> cSharpTypes = new Dictionary<string, string>
	{
		{ "std::string", "string" },
		{ "std::wstring", "string" },
		{ "wchar_t", "char" },
		{ "unsigned char", "byte" },
		{ "signed char", "sbyte" },
		{ "unsigned short", "ushort" },
		{ "unsigned int", "uint" },
		{ "unsigned", "uint" },
		{ "long long", "long" },
		{ "unsigned long long", "ulong" },
		{ "size_t", "ulong" }
	};

	public static bool Get_C_Sharp_Type(ref string type_name, bool keep_qualifiers)
	{
		string mapped;
		if (!cSharpTypes.TryGetValue(type_name.Trim(), out mapped))
		{
			return false;
		}
		type_name = mapped;
		return true;
	}
}
