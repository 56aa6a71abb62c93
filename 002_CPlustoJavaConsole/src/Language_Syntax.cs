namespace JavaCPlusConsole
{
    internal static class Language_Syntax
    {
        internal static string COMMENT_MARKER => Copyright_LorriVik_g191._g193;
    }
}
