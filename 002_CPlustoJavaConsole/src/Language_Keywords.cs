internal static class Language_Keywords
{
	public const string Base = _g1017.Copyright_LorriVik_g1061;
	public const string New = _g1017._g1045;
	public const string This = _g1017._g1063;
}
