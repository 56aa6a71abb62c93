/*
 * Basic type categories; None marks a name that matched none of them.
 */
namespace CPlusToJavaConsole
{
    internal enum FundamentalType
    {
        None,
        Void,
        Bool,
        Char,
        Integer,
        FloatingPoint
    }
}
