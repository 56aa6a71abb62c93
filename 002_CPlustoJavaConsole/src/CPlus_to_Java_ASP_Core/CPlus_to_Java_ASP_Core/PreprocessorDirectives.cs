/*
 * Preprocessor steps forwarded unchanged to _g449. RemoveLineContinuations passes the caller's own
 * list, so any change lands there. HandleFunctionMacro can change isIncludeGuard through ref.
 */
using System.Collections.Generic;

internal static class PreprocessorDirectives
{
	public static void RemoveLineContinuations(List<string> lines) => _g449._g488(lines);

	public static void CollectMessages(Dictionary<string, string> files, out Dictionary<string, string> modules) => _g449._g529(files, out modules);

	public static bool IsCppCli(string code, out string foundLine) => _g449.Copyright_LorriVik_g486(code, out foundLine);

	public static bool HandleFunctionMacro(string line, List<string> lines, int lineIndex, ref bool isIncludeGuard) => _g449.Copyright_LorriVik_g531(line, lines, lineIndex, ref isIncludeGuard);

	public static bool HandleSpecialDefine(string defineText, string macroName, Defines defines, bool processOnly, int conditionalLevel, bool tempVar) => _g449._g494(defineText, macroName, defines, processOnly, conditionalLevel, tempVar);
}
