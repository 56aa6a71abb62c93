/*
 * Alternate names over DeclarationAnalysis for statement conversions. Every member forwards its
 * arguments unchanged, so results and null handling are those of the matching DeclarationAnalysis
 * member. Several names differ from their targets, so trace the target: IsProperty calls
 * IsDeclspecProperty, IsIgnorableLine calls IsTemplateDeclaration, IsUsingDeclared calls
 * IsStdNamespaceAssumed, GetLineType calls GetStatementType, and GetTypeDeclarationPrefix calls
 * GetNameAfterKeyword.
 */
using System.Collections.Generic;

namespace CPlusProgramConversionCSharp.CSharpConverter.StatementConversions
{
	internal static class MethodHeaderMethods
	{
		/// <summary>
		/// The target GetFunctionPointerAlias assigns pointerNameOffset.
		/// </summary>
		public static string GetFunctionPointerName(string code, out int pointerNameOffset) => DeclarationAnalysis.GetFunctionPointerAlias(code, out pointerNameOffset);

		public static LineType GetLineType(string code, bool isClassMember, string className, List<string> codeLines, int lineIndex, bool isTemplate, string accessModifier) => DeclarationAnalysis.GetStatementType(code, isClassMember, className, codeLines, lineIndex, isTemplate, accessModifier);

		public static string GetMethodName(string code) => DeclarationAnalysis.GetMethodName(code);

		public static bool IsProperty(string code) => DeclarationAnalysis.IsDeclspecProperty(code);

		/// <summary>
		/// Returns three separate out lists of types, names and defaults; how they line up is set
		/// by GetParameterTypes.
		/// </summary>
		public static void GetParameterParts(string code, out List<string> parameterTypes, out List<string> parameterNames, out List<string> defaultValues) => DeclarationAnalysis.GetParameterTypes(code, out parameterTypes, out parameterNames, out defaultValues);

		public static string GetNamespaceName(string line) => DeclarationAnalysis.GetNamespaceName(line);

		public static bool IsMethodDefinition(string line, string className, bool followedByBlock) => DeclarationAnalysis.IsMethodHeader(line, className, followedByBlock);

		/// <summary>
		/// Takes IReadOnlyList, so both arrays and List&lt;string&gt; can be passed.
		/// </summary>
		public static bool HaveSameParameterTypes(IReadOnlyList<string> parameterTypes, IReadOnlyList<string> otherParameterTypes) => DeclarationAnalysis.ParameterTypesMatch(parameterTypes, otherParameterTypes);

		public static bool IsIgnorableLine(string line) => DeclarationAnalysis.IsTemplateDeclaration(line);

		public static bool IsUsingDeclared(string name) => DeclarationAnalysis.IsStdNamespaceAssumed(name);

		public static bool IsClassDefinition(string line) => DeclarationAnalysis.IsClassHeader(line);

		public static bool IsStructDefinition(string line) => DeclarationAnalysis.IsStructHeader(line);

		public static bool IsEnumDefinition(string line) => DeclarationAnalysis.IsEnumHeader(line);

		public static bool IsUnionDefinition(string line) => DeclarationAnalysis.IsUnionHeader(line);

		/// <summary>
		/// A property rather than a const, so the value is read from DeclarationAnalysis on each
		/// access.
		/// </summary>
		public static string CopyFromMethodName => DeclarationAnalysis.CopyFromMethodName;

		public static string GetTypeDeclarationPrefix(string line, string keyword) => DeclarationAnalysis.GetNameAfterKeyword(line, keyword);
	}
}
