/*
 * Classifies C++ type names into FundamentalType categories and compares qualified names;
 * IsFundamentalType is simply GetFundamentalType not returning None.
 */
namespace CPlusToJavaConsole
{
    internal static class TypeHelperMethods
    {
        public static bool IsFundamentalType(string typeName) => GetFundamentalType(typeName) != FundamentalType.None;

        public static FundamentalType GetFundamentalType(string typeName)
        {
            // Strips "const ", "unsigned " and "signed " with their trailing space, so "unsigned
            // long long" becomes "long long", while a bare "unsigned" keeps its text and reaches
            // its own case.
            string name = typeName.Replace("const ", "").Replace("unsigned ", "").Replace("signed ", "").Trim();

            switch (name)
            {
                case "void":
                    return FundamentalType.Void;
                case "bool":
                    return FundamentalType.Bool;
                case "char":
                case "wchar_t":
                case "char16_t":
                case "char32_t":
                    return FundamentalType.Char;
                case "short":
                case "int":
                case "long":
                case "long long":
                case "unsigned":
                case "signed":
                case "size_t":
                    return FundamentalType.Integer;
                case "float":
                case "double":
                case "long double":
                    return FundamentalType.FloatingPoint;
                default:
                    return FundamentalType.None;
            }
        }

        public static bool NamesMatch(string name, string otherName)
        {
            string first = name.Replace("::", ".").Replace(" ", "");
            string second = otherName.Replace("::", ".").Replace(" ", "");
            // Treats '::' as '.' and ignores spaces; "a::b::C" matches "b.C" by suffix, but "b.C"
            // does not match "a::b::C".
            return first == second || first.EndsWith("." + second);
        }
    }
}
