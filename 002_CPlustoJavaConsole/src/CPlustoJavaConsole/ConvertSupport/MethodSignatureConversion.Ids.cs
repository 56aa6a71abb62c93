using System.Collections.Generic;
using System.Text;

internal static partial class MethodSignatureConversion
{
	/// <summary>
	/// Each member here forwards to the named converter with its arguments unchanged and in the
	/// same order.
	/// </summary>
	public static void _g3747(ref string line, FileConversionState fileState, List<string> lines, ref int lineIndex, StringBuilder output, string methodName, out bool hasVarArgs, List<string> defaultValues, string functionPointerMemberName, IReadOnlyList<FunctionPointerMember> functionPointerMembers, bool isPrototype, bool isGlobal, string typeParameters, out bool returnsPointer, bool skipReturnType, bool isAnalysisPass, MethodDeclarationKind methodKind, string accessModifier, bool addToFileDeclarations, out GeneratedMethod generatedMethod, string sourceContext) => ConvertMethodSignature(ref line, fileState, lines, ref lineIndex, output, methodName, out hasVarArgs, defaultValues, functionPointerMemberName, functionPointerMembers, isPrototype, isGlobal, typeParameters, out returnsPointer, skipReturnType, isAnalysisPass, methodKind, accessModifier, addToFileDeclarations, out generatedMethod, sourceContext);

	public static void _g3748(ref string line, bool generateSetter, List<string> lines, int lineIndex) => ConvertIndexerOperator(ref line, generateSetter, lines, lineIndex);

	public static string _g3749(string line, FileConversionState fileState, List<string> lines, int lineIndex, StringBuilder output, string[] parameterDeclarations, List<ParameterInfo> parameterInfos, string methodName, bool isAnalysisPass, List<string> refObjectParameterNames, bool isPrototype, List<string> defaultValues, ref bool hasVarArgs, bool isLambda, int lambdaIndex) => ConvertParameterList(line, fileState, lines, lineIndex, output, parameterDeclarations, parameterInfos, methodName, isAnalysisPass, refObjectParameterNames, isPrototype, defaultValues, ref hasVarArgs, isLambda, lambdaIndex);

	public static void _g3750(ref string line, ref string functionDefinition, FileConversionState fileState, List<string> lines, int lineIndex, ref int definitionLineIndex, StringBuilder output, string accessModifier) => ConvertFunctionDefinitionParameter(ref line, ref functionDefinition, fileState, lines, lineIndex, ref definitionLineIndex, output, accessModifier);

	/// <summary>
	/// Writes one overload for each trailing default value.
	/// </summary>
	public static void Copyright_LorriVik_g3751(string methodName, string signatureLine, List<string> defaultValues, StringBuilder output, bool isInvokeCall, bool returnsValue) => WriteDefaultParameterOverloads(methodName, signatureLine, defaultValues, output, isInvokeCall, returnsValue);
}
