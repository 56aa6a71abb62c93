/*
 * Two pass-through entry points into MethodSignatureConversion that forward every argument in
 * order. The output StringBuilder and the lists are shared with the callee, and results come back
 * through the ref and out parameters.
 */
using System.Collections.Generic;
using System.Text;

internal static class MethodHeaderConverter
{
    /// <summary>
    /// HasVarArgs, returnsPointer and generatedMethod are set by ConvertMethodSignature. LineIndex
    /// is ref, so the caller's position may advance.
    /// </summary>
    public static void Convert(ref string line, FileConversionState fileState, List<string> lines, ref int lineIndex, StringBuilder output, string methodName, out bool hasVarArgs, List<string> defaultValues, string className, IReadOnlyList<FunctionPointerMember> functionPointerMembers, bool isPrototype, bool isGlobal, string typeParameters, out bool returnsPointer, bool skipReturnType, bool isAnalysisPass, MethodDeclarationKind methodKind, string accessModifier, bool addToFileDeclarations, out GeneratedMethod generatedMethod, string sourceContext) => MethodSignatureConversion.ConvertMethodSignature(ref line, fileState, lines, ref lineIndex, output, methodName, out hasVarArgs, defaultValues, className, functionPointerMembers, isPrototype, isGlobal, typeParameters, out returnsPointer, skipReturnType, isAnalysisPass, methodKind, accessModifier, addToFileDeclarations, out generatedMethod, sourceContext);

    /// <summary>
    /// Here lineIndex goes by value, while functionDefinition and definitionLineIndex are ref.
    /// </summary>
    public static void ConvertFunctionPointer(ref string line, ref string functionDefinition, FileConversionState fileState, List<string> lines, int lineIndex, ref int definitionLineIndex, StringBuilder output, string accessModifier) => MethodSignatureConversion.ConvertFunctionDefinitionParameter(ref line, ref functionDefinition, fileState, lines, lineIndex, ref definitionLineIndex, output, accessModifier);
}
