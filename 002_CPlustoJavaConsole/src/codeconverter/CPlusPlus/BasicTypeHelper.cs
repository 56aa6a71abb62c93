/*
 * Maps type names and simple expressions to BasicType categories. Type names are looked up in a
 * fixed table covering C++ keywords and fixed-width aliases plus several C#-style and boxed names,
 * after "const " and extra whitespace are removed. Expression typing checks literals first, then
 * asks the type registry for a variable's type, optionally resolving the last member of a dotted
 * chain through the owner type's member list.
 */
using System.Collections.Generic;

internal static class BasicTypeHelper
{
	/// <summary>
	/// Keys are exact and case-sensitive; "long double" maps to Decimal, size_t to UnsignedLong and
	/// ptrdiff_t to Long.
	/// </summary>
	private static readonly Dictionary<string, BasicType> basicTypes = new Dictionary<string, BasicType>
	{
		{ "bool", BasicType.Boolean },
		{ "boolean", BasicType.Boolean },
		{ "Boolean", BasicType.Boolean },
		{ "char", BasicType.Char },
		{ "signed char", BasicType.SByte },
		{ "int8_t", BasicType.SByte },
		{ "sbyte", BasicType.SByte },
		{ "unsigned char", BasicType.UnsignedChar },
		{ "uint8_t", BasicType.UnsignedChar },
		{ "byte", BasicType.Byte },
		{ "Byte", BasicType.Byte },
		{ "wchar_t", BasicType.WideChar },
		{ "char16_t", BasicType.WideChar },
		{ "Character", BasicType.Char },
		{ "short", BasicType.Short },
		{ "short int", BasicType.Short },
		{ "int16_t", BasicType.Short },
		{ "Short", BasicType.Short },
		{ "unsigned short", BasicType.UnsignedShort },
		{ "uint16_t", BasicType.UnsignedShort },
		{ "ushort", BasicType.UnsignedShort },
		{ "int", BasicType.Int },
		{ "signed", BasicType.Int },
		{ "signed int", BasicType.Int },
		{ "int32_t", BasicType.Int },
		{ "Integer", BasicType.Int },
		{ "unsigned", BasicType.UnsignedInt },
		{ "unsigned int", BasicType.UnsignedInt },
		{ "uint32_t", BasicType.UnsignedInt },
		{ "uint", BasicType.UnsignedInt },
		{ "long", BasicType.Long },
		{ "long int", BasicType.Long },
		{ "long long", BasicType.Long },
		{ "int64_t", BasicType.Long },
		{ "ptrdiff_t", BasicType.Long },
		{ "Long", BasicType.Long },
		{ "unsigned long", BasicType.UnsignedLong },
		{ "unsigned long long", BasicType.UnsignedLong },
		{ "uint64_t", BasicType.UnsignedLong },
		{ "ulong", BasicType.UnsignedLong },
		{ "size_t", BasicType.UnsignedLong },
		{ "float", BasicType.Float },
		{ "Float", BasicType.Float },
		{ "double", BasicType.Double },
		{ "Double", BasicType.Double },
		{ "long double", BasicType.Decimal },
		{ "string", BasicType.String },
		{ "wstring", BasicType.String },
		{ "std::string", BasicType.String },
		{ "std::wstring", BasicType.String },
		{ "String", BasicType.String },
		{ "intptr_t", BasicType.IntPtr },
		{ "uintptr_t", BasicType.UIntPtr },
		{ "Object", BasicType.Object }
	};

	public static BasicType GetBasicType(string typeName)
	{
		// Example: "const  unsigned   int" becomes "unsigned int", giving UnsignedInt; any name
		// not in the table gives None.
		string name = string.Join(" ", typeName.Replace("const ", " ").Split(new[] { ' ', '\t' }, System.StringSplitOptions.RemoveEmptyEntries));
		return basicTypes.TryGetValue(name, out BasicType basicType) ? basicType : BasicType.None;
	}

	/// <summary>
	/// Char, WideChar and Boolean are not counted as integral here.
	/// </summary>
	public static bool IsIntegralType(BasicType type)
	{
		switch (type)
		{
			case BasicType.Byte:
			case BasicType.SByte:
			case BasicType.UnsignedChar:
			case BasicType.Short:
			case BasicType.UnsignedShort:
			case BasicType.Int:
			case BasicType.UnsignedInt:
			case BasicType.Long:
			case BasicType.UnsignedLong:
			case BasicType.IntPtr:
			case BasicType.UIntPtr:
				return true;
			default:
				return false;
		}
	}

	public static BasicType GetExpressionType(string expression, bool resolveMembers)
	{
		string operand = expression.Trim();
		if (NumberHelper.IsNumericLiteral(operand))
		{
			string lower = operand.ToLowerInvariant();
			// The hex check comes first so hex digits such as 'e' are not read as an exponent:
			// "1.5f" gives Float, "2e3" Double, "10L" Long, and "0x1F" Int.
			if (!lower.StartsWith("0x") && (lower.IndexOf('.') > -1 || lower.IndexOf('e') > -1))
			{
				return lower.EndsWith("f") ? BasicType.Float : BasicType.Double;
			}
			return lower.EndsWith("l") ? BasicType.Long : BasicType.Int;
		}
		if (operand.StartsWith("\""))
		{
			return BasicType.String;
		}
		if (operand.StartsWith("'"))
		{
			return BasicType.Char;
		}
		// "this->count" is normalised to "count" before lookup.
		operand = operand.Replace("->", ".");
		if (operand.StartsWith("this."))
		{
			operand = operand.Substring("this.".Length);
		}
		string variableType = TypeRegistry.Instance.GetVariableType(operand);
		// A name the registry knows directly wins; an empty type string means unknown.
		if (variableType.Length > 0)
		{
			return GetBasicType(variableType);
		}
		int dotIndex = operand.LastIndexOf('.');
		// The text before the last dot is typed as a variable, and that type's member list
		// supplies the member's type; any missing link gives None.
		if (resolveMembers && dotIndex > -1)
		{
			TypeEntry ownerType = TypeRegistry.Instance.FindType(TypeRegistry.Instance.GetVariableType(operand.Substring(0, dotIndex)));
			MemberVariable member = ownerType == null ? null : ownerType.FindMember(operand.Substring(dotIndex + 1));
			return member == null ? BasicType.None : GetBasicType(member.TypeName);
		}
		// Without member resolution, only the last segment is looked up as a plain variable name.
		return dotIndex > -1 ? GetBasicType(TypeRegistry.Instance.GetVariableType(operand.Substring(dotIndex + 1))) : BasicType.None;
	}
}
