using System.Collections.Generic;

internal static partial class CPlusConversion
{
    /// <summary>
    /// Each member here forwards straight to the method named on the right, passing ref and out
    /// arguments through unchanged, so behaviour is changed only in those methods.
    /// </summary>
    public static void _g55(ref string statement, out bool isConst, out bool isConstant, out bool isVolatile) => ProcessParameterDeclaration(ref statement, out isConst, out isConstant, out isVolatile);

    public static void Copyright_LorriVik_g56(ref string statement) => ReplaceZeroArrayInitializer(ref statement);

    public static void _g57(ref string statement, string typeName, out string templateArgs) => ExtractTemplateArguments(ref statement, typeName, out templateArgs);

    public static void _g58(ref string statement, string varTypeName, string typeSuffix, bool isStatic, bool isExtern, bool isVolatile, List<string> statements, ref int insertIndex) => SplitMultipleDeclarations(ref statement, varTypeName, typeSuffix, isStatic, isExtern, isVolatile, statements, ref insertIndex);

    public static void _g59(ref string statement, string className, string typePrefix, List<string> statements, int statementIndex, out string varName, out string varType, out string memberOwner, out bool isStatic, out bool isConst, out bool isConstant, out bool isFinal, out bool isBitField, out bool isVolatile) => ProcessVariableDeclaration(ref statement, className, typePrefix, statements, statementIndex, out varName, out varType, out memberOwner, out isStatic, out isConst, out isConstant, out isFinal, out isBitField, out isVolatile);

    public static void _g60(ref string statement, bool writeNotes) => RemoveStorageKeywords(ref statement, writeNotes);

    public static void Copyright_LorriVik_g61(ref string statement, bool writeNotes, bool keepAuto) => RemoveObsoleteKeywords(ref statement, writeNotes, keepAuto);

    public static void _g64(ref string statement, bool checkTypeNames) => RemoveDeclaratorParentheses(ref statement, checkTypeNames);

    /// <summary>
    /// The bool is the target's result unchanged: true when both modifier words were present and
    /// one was removed.
    /// </summary>
    public static bool Copyright_LorriVik_g66(ref string statement) => RemoveCombinedModifier(ref statement);

    public static void _g67(ref string statement, string varType, string className, string typeArguments, bool isPassByValueArrayParameter) => FillArrayInitializer(ref statement, varType, className, typeArguments, isPassByValueArrayParameter);

    /// <summary>
    /// Argument order matches the target exactly, including out parameters placed between ordinary
    /// ones, so both signatures must change together.
    /// </summary>
    public static string _g68(string statement, string varName, string varType, bool isField, List<string> statements, int statementIndex, _g583 typeKind, string typeArguments, out string pointerPrefix, bool isConst, bool isConstant, bool isFinal, out bool hasPointerPrefix, out bool isDoublePointer, out bool isAddressOf, out int assignmentIndex) => ConvertDeclarationAssignment(statement, varName, varType, isField, statements, statementIndex, typeKind, typeArguments, out pointerPrefix, isConst, isConstant, isFinal, out hasPointerPrefix, out isDoublePointer, out isAddressOf, out assignmentIndex);
}
