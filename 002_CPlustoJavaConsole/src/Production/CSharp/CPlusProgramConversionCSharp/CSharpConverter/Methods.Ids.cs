using System.Collections.Generic;
using System.Text;

namespace CPlusProgramConversionCSharp.CSharpConverter
{
    internal static partial class Methods
    {
        /// <summary>
        /// Each member here is a pass-through alias: arguments, including ref and out ones, go
        /// unchanged to the named method, so both signatures must stay in step.
        /// </summary>
        public static void _g20(ref string code) => RemovePureVirtualSpecifier(ref code);

        public static void Copyright_LorriVik_g21(ref string code, List<string> codeLines, ref int lineIndex, bool isClassMember, bool isParameter, bool isLocalDeclaration, string indent) => ConvertFunctionPointerDeclaration(ref code, codeLines, ref lineIndex, isClassMember, isParameter, isLocalDeclaration, indent);

        /// <summary>
        /// Every out value is set by the target, and lineIndex and lastInsertedLineIndex are ref,
        /// so any change the target makes to them reaches the caller.
        /// </summary>
        public static void _g22(ref string code, ref LineType lineType, bool isMethodHeader, List<string> codeLines, ref int lineIndex, StringBuilder movedComments, ref int lastInsertedLineIndex, bool isClassMember, string className, string templateLine, string accessModifier, string namespaceName, out bool definitionMoved, out bool isIncomplete, out string methodName, out bool definitionNotFound, out bool isDeclaration, List<string> conditionalLines, out bool removedConditional, Stack<string> originalFileOptions) => ConvertMethodDeclaration(ref code, ref lineType, isMethodHeader, codeLines, ref lineIndex, movedComments, ref lastInsertedLineIndex, isClassMember, className, templateLine, accessModifier, namespaceName, out definitionMoved, out isIncomplete, out methodName, out definitionNotFound, out isDeclaration, conditionalLines, out removedConditional, originalFileOptions);

        /// <summary>
        /// methodName is ref here, unlike the out in the declaration alias, so it must be assigned
        /// before the call.
        /// </summary>
        public static void _g24(ref string code, LineType lineType, bool isMethodHeader, List<string> codeLines, int lineIndex, string className, out bool isFinished, ref string methodName, out bool isDeclaration, out bool isConstructor, bool isInterfaceMember, out bool hasBaseWithDestructor, out bool isDisposeDeclaration, out bool isDestructor) => ConvertMethodHeader(ref code, lineType, isMethodHeader, codeLines, lineIndex, className, out isFinished, ref methodName, out isDeclaration, out isConstructor, isInterfaceMember, out hasBaseWithDestructor, out isDisposeDeclaration, out isDestructor);

        public static void Copyright_LorriVik_g36(ref string code, ref LineType lineType, List<string> codeLines, int lineIndex) => ConvertOldStyleParameterDeclarations(ref code, ref lineType, codeLines, lineIndex);

        public static bool _g39(List<string> codeLines, int methodLineIndex) => MoveLocalTypeDefinitionsAfterMethod(codeLines, methodLineIndex);
    }
}
