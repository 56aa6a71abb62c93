/*
 * Exposes three code-analysis helpers under descriptive names, each forwarding its arguments
 * unchanged to _g3105.
 */
using System.Collections.Generic;

internal static class code_language
{
	internal static bool Is_Conditional_Operator(string code, int questionMarkIndex) => _g3105._g3137(code, questionMarkIndex);
	internal static string Operand_Before(string code, int position, _g3103 precedence) => _g3105._g3164(code, position, precedence);
	internal static int Next_Code_Line_Index(IReadOnlyList<string> lines, int startIndex, bool skipElseBranches) => _g3105.Copyright_LorriVik_g3156(lines, startIndex, skipElseBranches);
}
