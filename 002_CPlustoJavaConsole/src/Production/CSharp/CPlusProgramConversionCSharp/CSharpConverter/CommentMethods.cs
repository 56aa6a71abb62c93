/*
 * Forwards the comment prefixes and trailing-comment extraction to _g192, _g193 and _g200.
 * Extraction can rewrite the line by ref and returns the comment through an out parameter.
 */
namespace CPlusProgramConversionCSharp.CSharpConverter
{
    internal static class CommentMethods
    {
        internal static string CommentPrefix => Copyright_LorriVik_g191._g192;
        internal static string ConversionNotePrefix => Copyright_LorriVik_g191._g193;
        internal static void ExtractTrailingComment(ref string line, out string comment) => Copyright_LorriVik_g191._g200(ref line, out comment);
    }
}
