internal static class COMMENTS
{
    internal static string HEADER_START_MACRO => Copyright_LorriVik_g191._g192;
    internal static string Line_Comment => Copyright_LorriVik_g191._g193;
    internal static string Comment_Out(string line) => Copyright_LorriVik_g191._g202(line);
}
