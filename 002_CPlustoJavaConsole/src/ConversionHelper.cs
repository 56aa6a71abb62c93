/*
 * Routes enum, unsigned-integer and line-start helpers to ConversionHelpers under other names, and
 * rewrites size calls. IsWhiteSpace, for instance, forwards to
 * ConversionHelpers.StartsWithAccessModifier.
 */
using System.Text;

internal static partial class ConversionHelper
{
	public static bool IsWhiteSpace(string line) => ConversionHelpers.StartsWithAccessModifier(line);
	public static void AppendEnumFooter(StringBuilder builder, string line, string enumName, string underlyingTypeName, bool useMappings, bool threadSafe) => ConversionHelpers.AppendEnumMembers(builder, line, enumName, underlyingTypeName, useMappings, threadSafe);
	public static void ConvertEnumUsage(ref string line, string variableName, string enumName, int startIndex, int endIndex) => ConversionHelpers.ConvertEnumUsage(ref line, variableName, enumName, startIndex, endIndex);
	public static bool TryGetIntegralConversion(BasicType type, out IntegralConversionInfo conversion) => ConversionHelpers.TryGetUnsignedKind(type, out conversion);
	public static void ConvertIntegralUsage(ref string line, IntegralConversionInfo conversion, string variableName, ref int startIndex, ref int endIndex) => ConversionHelpers.MaskUnsignedVariable(ref line, conversion, variableName, ref startIndex, ref endIndex);

	public static void ConvertSizeCalls(ref string line, int nameEnd)
	{
		// ".size" must come right after nameEnd, with whitespace allowed, and '(' must be the next
		// non-space character after it. So v.size() becomes v.length(), while a field access such
		// as v.size stays as written.
		if (_g2940._g2968(line, nameEnd, ".size", true, true) && _g2940._g3005(line, line.IndexOf(".size", nameEnd) + ".size".Length) == '(')
		{
			int sizeIndex = line.IndexOf(".size", nameEnd);
			line = line.Substring(0, sizeIndex) + ".length" + line.Substring(sizeIndex + ".size".Length);
		}
	}
}
