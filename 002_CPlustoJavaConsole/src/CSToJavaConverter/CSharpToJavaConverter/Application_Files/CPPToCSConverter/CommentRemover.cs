/*
 * Calls the same helper as RemoveStringLiterals but discards the comment output, keeping only the
 * changed line.
 */
namespace CPlusToJavaConsole
{
    internal static class CommentRemover
    {
        public static void RemoveComments(ref string line) => Copyright_LorriVik_g191._g200(ref line, out string _);
    }
}
