/*
 * Answers questions about C++ type and parameter text. Most members forward to DeclarationAnalysis
 * under different names, so callers reach those checks through this class; FindDeclspec, IsVarArgs
 * and IsStringType hold local logic. IsStringType combines a fixed list of standard string type
 * names with an option that also treats the character type name as a string.
 */
using System.Collections.Generic;

internal static class TypeAnalysis
{
	/// <summary>
	/// Compared against the trimmed type text exactly, so "const std::string" or "string&amp;" do
	/// not match.
	/// </summary>
	private static readonly string[] stringTypeNames = { "string", "wstring", "std::string", "std::wstring", "u16string", "u32string", "std::u16string", "std::u32string" };

	public static string CharTypeName => DeclarationAnalysis.CharTypeName;

	public static string ConvertMultiplePointers(string pointers, string baseType, int arrayRank) => DeclarationAnalysis.ConvertMultiplePointerType(pointers, baseType, arrayRank);

	public static bool IsPotentialValueType(string typeName) => DeclarationAnalysis.IsValueType(typeName);

	public static bool IsCharString(string typeName) => DeclarationAnalysis.UsesCharArray(typeName);

	public static void GetAutoReturnType(List<string> lines, int lineIndex, out string type, out string typeArguments, out string arrayBrackets) => DeclarationAnalysis.FindReturnedNewExpression(lines, lineIndex, out type, out typeArguments, out arrayBrackets);

	public static bool IsPotentialCPPFunctionDefinition(string parameter, bool convertToPointerSyntax, out string convertedDeclaration) => DeclarationAnalysis.IsFunctionPointerDeclaration(parameter, convertToPointerSyntax, out convertedDeclaration);

	public static string ExtractFunctionNameFromPotentialCPPFunctionDefinition(string functionDefinition) => DeclarationAnalysis.GetMethodName(functionDefinition);

	public static bool IsArrayExpression(string name, List<string> lines, int startIndex, bool restrictToScope) => DeclarationAnalysis.IsVariableIncremented(name, lines, startIndex, restrictToScope);

	public static int FindDeclspec(string line)
	{
		// Whole-word, case-sensitive search for "__declspec" starting at index 0 of the line.
		return _g2940.Copyright_LorriVik_g2991(line, "__declspec", 0, true);
	}

	public static bool IsVarArgs(string parameterDeclaration)
	{
		// A lone "..." is excluded; text such as "int... args" that holds the ellipsis alongside
		// other text counts as varargs.
		return parameterDeclaration.Trim() != "..." && parameterDeclaration.IndexOf("...") > -1;
	}

	public static bool IsStringType(string typeName)
	{
		// && binds tighter than ||, so the option only widens the match to CharTypeName; the list
		// check applies regardless of the option.
		return System.Array.IndexOf(stringTypeNames, typeName.Trim()) > -1 || Options.TypeConversion.ConvertCharArraysToString && typeName.Trim() == CharTypeName;
	}
}
