/*
 * Each field is a const alias of a _g1017 constant, so it can be used in switch cases and other
 * constant contexts. The string values themselves live in _g1017, and a change there reaches every
 * alias here.
 */
namespace CPlusProgramConversionCSharp.CSharpConverter
{
	internal static class LanguageKeywords
	{
		public const string ClassKeyword = _g1017._g1024;
		public const string ConstKeyword = _g1017._g1025;
		public const string EnumKeyword = _g1017.Copyright_LorriVik_g1031;
		public const string ExternKeyword = _g1017._g1033;
		public const string FinalKeyword = _g1017._g1035;
		public const string OperatorKeyword = _g1017._g1048;
		public const string OverrideKeyword = _g1017._g1050;
		public const string PublicKeyword = _g1017._g1054;
		public const string SealedKeyword = _g1017._g1058;
		public const string StaticKeyword = _g1017.Copyright_LorriVik_g406;
		public const string StructKeyword = _g1017._g1060;
		public const string ThisKeyword = _g1017._g1063;
		public const string VirtualKeyword = _g1017.Copyright_LorriVik_g1071;
		public const string VoidKeyword = _g1017._g1072;
	}
}
