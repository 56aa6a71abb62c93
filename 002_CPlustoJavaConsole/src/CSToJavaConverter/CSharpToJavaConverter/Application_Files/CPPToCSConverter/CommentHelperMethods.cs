/*
 * Gives three members of another helper class new names, passing arguments and results through
 * unchanged.
 */
namespace CPlusToJavaConsole
{
    internal static class CommentHelperMethods
    {
        internal static string LineCommentStart => Copyright_LorriVik_g191._g193;
        internal static void RemoveStringLiterals(ref string line, out string comment) => Copyright_LorriVik_g191._g200(ref line, out comment);
        internal static string CommentOut(string line) => Copyright_LorriVik_g191._g202(line);
    }
}
