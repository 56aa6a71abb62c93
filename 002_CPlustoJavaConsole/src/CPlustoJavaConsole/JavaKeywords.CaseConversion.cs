internal static partial class JavaKeywords
{
	public static CaseConversion CaseConversion => Copyright_LorriVik_g2266.Copyright_LorriVik_g2301;
}
