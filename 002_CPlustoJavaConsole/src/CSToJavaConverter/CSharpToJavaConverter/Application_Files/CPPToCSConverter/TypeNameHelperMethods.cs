/*
 * Maps '::' to '.', trims, drops one leading dot and removes spaces around '<' and before '>':
 * "::std::vector < int >" becomes "std.vector<int>".
 */
namespace CPlusToJavaConsole
{
    internal static class TypeNameHelperMethods
    {
        public static void NormalizeTypeName(ref string name)
        {
            name = name.Replace("::", ".").Trim();

            if (name.StartsWith("."))
            {
                name = name.Substring(1);
            }

            name = name.Replace(" <", "<").Replace("< ", "<").Replace(" >", ">");
        }
    }
}
