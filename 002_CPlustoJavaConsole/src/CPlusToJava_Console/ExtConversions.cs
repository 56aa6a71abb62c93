using System.Collections.Generic;

namespace CPlusToJava_Console
{
	internal static class ExtConversions
	{
		/// <summary>
		/// needsFileParameters is set during conversion, and the caller later uses it to register
		/// and wrap global members.
		/// </summary>
		internal static string Convert(List<string> lines, bool applyLineFilter, bool additionalOption, string fileName, string auxiliaryName, ref bool needsFileParameters, AngleBracketsHandler typedefHandler, NumericTypes macroHandler) => _g449._g489(lines, applyLineFilter, additionalOption, fileName, auxiliaryName, ref needsFileParameters, typedefHandler, macroHandler);

		internal static string ConvertFunctionCasts(string source, string fileName) => _g449.Copyright_LorriVik_g491(source, fileName);
	}
}
