/*
 * Adds alternate entry points to the GlobalDeclarations partial class: each one-line member
 * forwards its ref and out arguments to a named method of the same class, so callers using these
 * identifiers get exactly that method's behavior.
 */
namespace CPlustoJavaConsole
{
    internal static partial class GlobalDeclarations
    {
        public static void Copyright_LorriVik_g3776(ref string replacement, out string readOnlySearch) => GetReadOnlySearch(ref replacement, out readOnlySearch);

        public static void _g3777(ref string line, string searchModifier, bool isPublicSection, bool isStruct) => AddModifierIfNoneExists(ref line, searchModifier, isPublicSection, isStruct);

        public static void _g3778(ref string line) => FixPreProcessorDirectives(ref line);

        public static void _g3779(ref string replacement, out string initStringOnly) => ConvertListInitializerToCreation(ref replacement, out initStringOnly);
    }
}
