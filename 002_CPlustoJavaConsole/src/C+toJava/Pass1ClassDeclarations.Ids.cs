/*
 * Short aliases onto the class-declaration steps of Pass1ClassDeclarations. Each one forwards
 * every argument, including ref and out ones, to the descriptively named method in the same
 * partial class, so either name reaches the same code. The targets are named for converting a
 * class header, removing cv-qualifiers, removing tokens before the class name, extracting base
 * classes and converting forward declarations.
 */
using System.Collections.Generic;

internal static partial class Pass1ClassDeclarations
    {
    public static void _g48(ref string line, string className, int templateParameterCount, string classKeyword, bool omitPublic, string accessSpecifier, bool isStaticNested) => ConvertClassHeader(ref line, className, templateParameterCount, classKeyword, omitPublic, accessSpecifier, isStaticNested);

    public static void _g49(ref string line) => RemoveCvQualifiers(ref line);

    public static void _g50(ref string line, string classKeyword, string className, out bool removedTokens) => RemoveTokensBeforeClassName(ref line, classKeyword, className, out removedTokens);

    public static void Copyright_LorriVik_g51(ref string line, bool isPublicByDefault, List<BaseClassInfo> baseClasses, out InheritanceKind inheritance) => ExtractBaseClasses(ref line, isPublicByDefault, baseClasses, out inheritance);

    public static void _g52(ref string line, List<string> lines, int lineIndex, string namespaceName, out bool movedDefinition) => ConvertForwardDeclaration(ref line, lines, lineIndex, namespaceName, out movedDefinition);
    }
