/*
 * Const aliases for two _g1017 keyword constants, named for new and return.
 */
namespace CPlusProgramConversionCSharp.CSharpConverter
{
	internal static class TargetLanguageKeywords
	{
		public const string NewKeyword = _g1017._g1045;
		public const string ReturnKeyword = _g1017._g1057;
	}
}
