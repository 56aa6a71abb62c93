/*
 * Maps a built-in type to the name of its Java primitive or class.
 */
namespace CPlusProgramConversionCSharp.CSharpConverter.Expressions
{
	internal static class TypeNameConversion
	{
		/// <summary>
		/// Unsigned and signed variants share a name: UnsignedInt gives "int" and UnsignedChar
		/// gives "byte". Char and WideChar both give "char". Any type not listed returns "" rather
		/// than null, so callers should treat an empty result as no mapping.
		/// </summary>
		public static string GetTargetTypeName(BuiltInType type)
		{
			switch (type)
			{
			case BuiltInType.Boolean:
				return "boolean";
			case BuiltInType.Byte:
			case BuiltInType.SByte:
			case BuiltInType.UnsignedChar:
				return "byte";
			case BuiltInType.Char:
			case BuiltInType.WideChar:
				return "char";
			case BuiltInType.Short:
			case BuiltInType.UnsignedShort:
				return "short";
			case BuiltInType.Int:
			case BuiltInType.UnsignedInt:
				return "int";
			case BuiltInType.Long:
			case BuiltInType.UnsignedLong:
				return "long";
			case BuiltInType.Float:
				return "float";
			case BuiltInType.Double:
				return "double";
			case BuiltInType.String:
				return "String";
			case BuiltInType.Object:
				return "Object";
			default:
				return "";
			}
		}
	}
}
