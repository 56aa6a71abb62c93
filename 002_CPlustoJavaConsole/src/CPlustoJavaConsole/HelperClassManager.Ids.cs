/*
 * Alias members forwarding to SetUsed, Reset and AppendHelperClasses of the same partial class.
 */
namespace CPlustoJavaConsole
{
    internal static partial class HelperClassManager
    {
        public static void _g3825(HelperClassType type) => SetUsed(type);

        public static void _g3827() => Reset();

        public static void _g3828(ref string code) => AppendHelperClasses(ref code);
    }
}
