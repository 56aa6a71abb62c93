/*
 * Short aliases that forward to ConverterHelpers members. _g3677 passes both stacks and the ref
 * state through, so the callee's changes to currentState reach the caller.
 */
using System.Collections.Generic;

public static partial class ConverterHelpers
{
	internal static bool Copyright_LorriVik_g3671(out string message) => HasInterruptedStatements(out message);
	internal static string _g3673 => Indent;
	internal static void _g3677(string line, List<string> lines, int lineIndex, Stack<_g3862> savedStates, ref _g3862 currentState, Stack<_g3939> savedScopes) => ProcessConditionalDirective(line, lines, lineIndex, savedStates, ref currentState, savedScopes);
	internal static string Copyright_LorriVik_g3686 => NextTempVarName;
	internal static void _g3687() => ResetTempVarCounter();
	internal static void _g3688(ref string text) => NormalizeSpecialCharacters(ref text);
}
