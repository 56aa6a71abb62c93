internal static class Line_Prefixes
{
	public static string Commented_Out => Copyright_LorriVik_g191._g193;
}
