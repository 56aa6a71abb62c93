/*
 * Maps _g270 literal types to the type names of a target language. ForLanguage is the only way to
 * create an instance, because the constructor is private. "Java" gets the shared static table, and
 * any other name gets an empty map. With an empty map, TypeName returns "" for every type, just as
 * it does for any type missing from the table.
 */
using System.Collections.Generic;

internal sealed class _g273
{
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
