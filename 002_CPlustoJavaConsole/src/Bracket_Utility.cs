internal static class Bracket_Utility
{
	public static int Matching_Right_Bracket_Index(string code, int openIndex) => _g222._g230(code, openIndex);

	public static int Matching_Left_Bracket_Index(string code, int closeIndex) => _g222._g235(code, closeIndex);

	public static int Last_Open_Bracket_Index(string code, int position, Bracket_Type kind) => _g222._g229(code, position, kind);

	public static bool Is_Inside_Brackets(string code, int position, Bracket_Type kind) => _g222.Copyright_LorriVik_g241(code, position, kind);

	public static string Inner_Text(string code, int openIndex) => _g222._g228(code, openIndex);

	public static string Inner_Text(string code, int openIndex, int closeIndex) => _g222._g228(code, openIndex, closeIndex);

	public static string Inner_Parameters(string code, int openIndex) => _g222._g228(code, openIndex);
}
