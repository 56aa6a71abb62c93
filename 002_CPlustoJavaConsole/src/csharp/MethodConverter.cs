/*
 * Gives readable names to method-conversion steps. Each member forwards its arguments unchanged
 * and in order to one _g19 method, so the ref and out values are exactly what that method leaves.
 * The callee on each line, not the wrapper's name, decides what happens.
 */
using System.Collections.Generic;
using System.Text;

internal static class MethodConverter
{
    /// <summary>
    /// Line, statementType, lineIndex and lastInsertedLineIndex go by ref, so the caller's text and
    /// position may change. All six out values are assigned by the callee.
    /// </summary>
    public static void AnalyzeHeader(ref string line, ref StatementType statementType, bool isMethodHeader, List<string> lines, ref int lineIndex, StringBuilder movedComments, ref int lastInsertedLineIndex, bool isClassMember, string className, string templateLine, string accessModifier, string namespaceName, out bool definitionMoved, out bool isIncomplete, out string methodName, out bool definitionNotFound, out bool isDeclaration, List<string> conditionalLines, out bool removedConditional, Stack<string> originalFileOptions) => _g19.ConvertMethodDeclaration(ref line, ref statementType, isMethodHeader, lines, ref lineIndex, movedComments, ref lastInsertedLineIndex, isClassMember, className, templateLine, accessModifier, namespaceName, out definitionMoved, out isIncomplete, out methodName, out definitionNotFound, out isDeclaration, conditionalLines, out removedConditional, originalFileOptions);

    /// <summary>
    /// Unlike AnalyzeHeader, lineIndex and statementType go by value here, so this step cannot move
    /// the caller's position; methodName is ref and may be rewritten.
    /// </summary>
    public static void AnalyzeSpecifiers(ref string line, StatementType statementType, bool isMethodHeader, List<string> lines, int lineIndex, string className, out bool isFinished, ref string methodName, out bool isDeclaration, out bool isConstructor, bool isInterfaceMember, out bool hasBaseWithDestructor, out bool isDisposeDeclaration, out bool isDestructor) => _g19.ConvertMethodHeader(ref line, statementType, isMethodHeader, lines, lineIndex, className, out isFinished, ref methodName, out isDeclaration, out isConstructor, isInterfaceMember, out hasBaseWithDestructor, out isDisposeDeclaration, out isDestructor);

    public static void ConvertBody(ref string line, List<string> lines, ref int lineIndex, bool isClassMember, bool isParameter, bool isLocalDeclaration, string indent) => _g19.ConvertFunctionPointerDeclaration(ref line, lines, ref lineIndex, isClassMember, isParameter, isLocalDeclaration, indent);

    /// <summary>
    /// Returns the callee's bool. The list is passed as the same object, so any change the callee
    /// makes to it is visible to the caller.
    /// </summary>
    public static bool MarkBody(List<string> lines, int methodLineIndex) => _g19.MoveLocalTypeDefinitionsAfterMethod(lines, methodLineIndex);

    /// <summary>
    /// StatementType is ref, so this step may reclassify the statement the caller holds.
    /// </summary>
    public static void Prepare(ref string line, ref StatementType statementType, List<string> lines, int lineIndex) => _g19.ConvertOldStyleParameterDeclarations(ref line, ref statementType, lines, lineIndex);

    public static bool RemoveCallingConvention(ref string line, int openParenthesisIndex) => _g19.RemoveTemplateSpecialization(ref line, openParenthesisIndex);
}
