/*
 * Forwards class-header work to Pass1ClassDeclarations: removing tokens before the class name, and
 * collecting base classes together with the inheritance kind.
 */
using System.Collections.Generic;

internal static class ClassHeaderConverter
{
    public static void CheckErased(ref string line, string classKeyword, string className, out bool removedTokens) => Pass1ClassDeclarations.RemoveTokensBeforeClassName(ref line, classKeyword, className, out removedTokens);

    public static void ExtractBaseClasses(ref string line, bool isPublicByDefault, List<BaseClassInfo> baseClasses, out InheritanceKind inheritance) => Pass1ClassDeclarations.ExtractBaseClasses(ref line, isPublicByDefault, baseClasses, out inheritance);
}
