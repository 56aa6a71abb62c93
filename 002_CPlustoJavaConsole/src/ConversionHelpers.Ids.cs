/*
 * Gives each ConversionHelpers method a short alias that forwards to it with the arguments in the
 * same order. Ref and out values pass straight through and return values come back unchanged, so
 * callers of an alias see exactly the named method's effects.
 */
using System.Collections.Generic;
using System.Text;

internal static partial class ConversionHelpers
{
	internal static void _g2337(ref string line) => ConvertRightShift(ref line);
	internal static void _g2339(ref string line) => RemoveCaseParentheses(ref line);
	internal static void _g2340(ref string line) => ConvertArraysAsListPrimitives(ref line);
	internal static void Copyright_LorriVik_g2341(ref string line, string typeName, BasicType type, int startIndex, int endIndex) => ConvertSizeOf(ref line, typeName, type, startIndex, endIndex);
	internal static void _g2343(ref string line, List<string> lines, int startIndex, int endIndex) => ConvertCatchBlocks(ref line, lines, startIndex, endIndex);
	internal static void _g2345(ref string line) => ConvertSubstringArguments(ref line);
	internal static bool _g2349(string line) => IsPreprocessorLine(line);
	internal static void _g2350(ref string line) => ConvertPrimitiveTypeMembers(ref line);
	/// <summary>
	/// Returns TryGetUnsignedKind's result; kind is whatever that method sets, even when it returns
	/// false.
	/// </summary>
	internal static bool _g2353(BasicType type, out UnsignedKind kind) => TryGetUnsignedKind(type, out kind);
	internal static bool _g2354(ref string literal, UnsignedKind kind) => CastUnsignedLiteral(ref literal, kind);
	internal static void _g2358(ref string line) => ConvertUnsignedCasts(ref line);
	internal static void _g2359(ref string line) => ConvertRefArgumentCasts(ref line);
	internal static string _g2360(string typeName) => GetWrapperClassName(typeName);
	internal static bool _g2362(BasicType type) => IsPrimitiveType(type);
	internal static bool _g2367(string line) => StartsWithAccessModifier(line);
	internal static void _g2369(ref string line, List<string> refArguments) => AppendRefArgValueFields(ref line, refArguments);
	/// <summary>
	/// All four ref arguments flow through, so any change the callee makes to qualifier or to the
	/// three indices reaches the caller.
	/// </summary>
	internal static void Copyright_LorriVik_g2371(ref string line, string methodName, bool isStatic, string className, ref string qualifier, ref int callStart, ref int nameStart, ref int endIndex) => QualifyGenericMethodCall(ref line, methodName, isStatic, className, ref qualifier, ref callStart, ref nameStart, ref endIndex);
	/// <summary>
	/// builder and loadedLibraries are the caller's own objects, so anything the callee appends or
	/// adds is visible afterwards.
	/// </summary>
	internal static void _g2374(string line, string libraryName, HashSet<string> loadedLibraries, StringBuilder builder) => AppendLoadLibrary(line, libraryName, loadedLibraries, builder);
	internal static string _g2375(string typeName, string variableName, bool skipTypeCheck) => GetDefaultValue(typeName, variableName, skipTypeCheck);
	internal static void _g2380(ref string line) => ConvertCastsToEnum(ref line);
	internal static void _g2382(ref string line) => ConvertEnumCastsToNumeric(ref line);
	internal static void _g2383(ref string line, string typeArguments) => RemoveRedundantTypeArguments(ref line, typeArguments);
	internal static void _g2384(ref string line) => QualifyNestedTypes(ref line);
	internal static void _g2385(ref string line) => ConvertGenericArrayCreation(ref line);
	internal static void Copyright_LorriVik_g2386(ref string line) => QualifyPackageNames(ref line);
}
