internal static partial class JavaKeywords
{
	public static CaseConversion CaseConversion => (CaseConversion)Copyright_LorriVik_g3191._g3215("identifier_case_conversion", (int)CaseConversion.None);
}
