/*
 * Parses a simple C++ declaration such as "const unsigned int* values[3] = 0" with one regular
 * expression into type, name and array dimensions, and classifies the type into the Types enum.
 * The pattern takes the last identifier before any brackets as the name and everything before it
 * as the type. GetCSharpType falls back to the raw trimmed text when parsing fails.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

internal static class TypeName
{
	/// <summary>
	/// Groups: type takes optional const, any signed/unsigned/long words, a possibly scoped
	/// identifier, optional template arguments and pointer or reference marks; dims takes
	/// consecutive [..] groups; rest is whatever is left.
	/// </summary>
	private static readonly Regex Declaration = new Regex(@"^\s*(?<type>(?:const\s+)?(?:unsigned\s+|signed\s+|long\s+)*[A-Za-z_][\w:]*(?:\s*<.*>)?(?:\s*[*&])*)\s*(?<name>[A-Za-z_]\w*)\s*(?<dims>(?:\[[^\]]*\]\s*)*)(?<rest>.*)$");

	private static readonly Dictionary<string, Types> BuiltInTypeNames = new Dictionary<string, Types>
	{
		{ "bool", Types.Boolean }, { "boolean", Types.Boolean }, { "char", Types.Char }, { "signed char", Types.SByte }, { "unsigned char", Types.UnsignedChar },
		{ "wchar_t", Types.WideChar }, { "short", Types.Short }, { "unsigned short", Types.UnsignedShort }, { "int", Types.Int }, { "unsigned", Types.UnsignedInt },
		{ "unsigned int", Types.UnsignedInt }, { "long", Types.Long }, { "long long", Types.Long }, { "unsigned long", Types.UnsignedLong }, { "unsigned long long", Types.UnsignedLong },
		{ "float", Types.Float }, { "double", Types.Double }, { "long double", Types.Double }, { "std::string", Types.String }, { "string", Types.String },
		{ "std::wstring", Types.String }, { "wstring", Types.String }, { "String", Types.String }, { "object", Types.Object }
	};

	public static Types GetCSharpType(string declaration)
	{
		string type, name, dims;
		string typeText = TryParseDeclaration(declaration, out type, out name, out dims, true, true) ? type : declaration.Trim();
		typeText = typeText.Replace("const ", "").Trim();
		if (typeText.Length == 0)
		{
			return Types.Unknown;
		}
		if (typeText.EndsWith("*") || typeText.EndsWith("&"))
		{
			// Any pointer or reference is Other, except one starting with "void", which maps to
			// IntPtr.
			return typeText.StartsWith("void") ? Types.IntPtr : Types.Other;
		}
		Types builtIn;
		// Unlisted names, including templates like "vector<int>", are UserDefined.
		return BuiltInTypeNames.TryGetValue(typeText, out builtIn) ? builtIn : Types.UserDefined;
	}

	public static bool TryParseDeclaration(string text, out string type, out string name, out string dims, bool allowInitializer, bool allowPointers)
	{
		type = "";
		name = "";
		dims = "";
		Match match = Declaration.Match(text);
		if (!match.Success)
		{
			return false;
		}
		string rest = match.Groups["rest"].Value.Trim();
		// Trailing text is tolerated only as an initializer; "int f(int x)" fails because rest
		// starts with '('.
		if (rest.Length > 0 && !(allowInitializer && rest.StartsWith("=")))
		{
			return false;
		}
		type = match.Groups["type"].Value.Trim();
		if (!allowPointers && (type.EndsWith("*") || type.EndsWith("&")))
		{
			return false;
		}
		name = match.Groups["name"].Value;
		// Spaces are removed, so "[3] [4]" becomes "[3][4]".
		dims = match.Groups["dims"].Value.Replace(" ", "");
		return true;
	}
}
