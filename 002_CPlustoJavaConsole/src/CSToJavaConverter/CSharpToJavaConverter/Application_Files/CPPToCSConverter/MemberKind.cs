/*
 * Member kinds for lookups, where Any matches either kind.
 */
namespace CPlusToJavaConsole
{
    internal enum MemberKind
    {
        Any,
        Variable,
        Function
    }
}
