using System.Collections.Generic;

internal sealed class _g273
{
	private static readonly Dictionary<_g270, string> cplusTypeNames = new Dictionary<_g270, string>
	{
		{ _g270.Boolean, "bool" },
		{ _g270.Byte, "unsigned char" },
		{ _g270.SByte, "signed char" },
		{ _g270.Char, "char" },
		{ _g270.UnsignedChar, "unsigned char" },
		{ _g270.WideChar, "wchar_t" },
		{ _g270.Short, "short" },
		{ _g270.UnsignedShort, "unsigned short" },
		{ _g270.Int, "int" },
		{ _g270.UnsignedInt, "unsigned int" },
		{ _g270.Long, "long long" },
		{ _g270.UnsignedLong, "unsigned long long" },
		{ _g270.Float, "float" },
		{ _g270.Double, "double" },
		{ _g270.Decimal, "long double" },
		{ _g270.String, "std::string" },
		{ _g270.Object, "std::any" },
		{ _g270.IntPtr, "intptr_t" },
		{ _g270.UIntPtr, "uintptr_t" }
	};

	private static readonly Dictionary<_g270, string> javaTypeNames = new Dictionary<_g270, string>
	{
		{ _g270.Boolean, "boolean" },
		{ _g270.Byte, "byte" },
		{ _g270.SByte, "sbyte" },
		{ _g270.Char, "char" },
		{ _g270.Short, "short" },
		{ _g270.UnsignedShort, "ushort" },
		{ _g270.Int, "int" },
		{ _g270.UnsignedInt, "uint" },
		{ _g270.Long, "long" },
		{ _g270.UnsignedLong, "ulong" },
		{ _g270.Float, "float" },
		{ _g270.Double, "double" },
		{ _g270.Decimal, "BigDecimal" },
		{ _g270.String, "String" },
		{ _g270.Object, "Object" },
		{ _g270.Date, "Date" }
	};

	private readonly IReadOnlyDictionary<_g270, string> typeNames;

	private _g273(string languageName, IReadOnlyDictionary<_g270, string> typeNames)
	{
		LanguageName = languageName;
		this.typeNames = typeNames;
	}

	public string LanguageName { get; }

	public static _g273 ForLanguage(string languageName)
	{
		switch (languageName)
		{
			case "C++":
				return new _g273(languageName, cplusTypeNames);
			case "Java":
				return new _g273(languageName, javaTypeNames);
			default:
				return new _g273(languageName, new Dictionary<_g270, string>());
		}
	}

	public string TypeName(_g270 type)
	{
		string name;
		return typeNames.TryGetValue(type, out name) ? name : "";
	}
}
