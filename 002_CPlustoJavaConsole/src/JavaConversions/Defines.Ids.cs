/*
 * Gives Defines short-named internal aliases for its macro and conditional-define operations; each
 * forwards its arguments unchanged. _g2829 reads conditional defines and _g2830 reads macros, both
 * editing the text in place and reporting through foundFieldToChange whether a field to change was
 * found.
 */
using System.Collections.Generic;

public sealed partial class Defines
{
	internal bool _g2822(string referencedField) => Contains(referencedField);

	internal void _g2825(int lastCurlyBracesScope) => SetMacroHasUnavailableData(lastCurlyBracesScope);

	internal void Copyright_LorriVik_g2826(int lastCurlyBracesScope) => SetConditionDefineHasUnavailableData(lastCurlyBracesScope);

	internal void _g2827(string referencedField, string value, bool notAvailable, int maxParametersToRead, bool useTempFlag, bool tempVar) => AddConditionDefine(referencedField, value, notAvailable, maxParametersToRead, useTempFlag, tempVar);

	internal void _g2829(ref string text, HashSet<string> definesToIgnore, out bool foundFieldToChange) => ReadConditionalDefines(ref text, definesToIgnore, out foundFieldToChange);

	internal void _g2830(ref string text, HashSet<string> definesToIgnore, out bool foundFieldToChange) => ReadMacros(ref text, definesToIgnore, out foundFieldToChange);

	/// <summary>
	/// Forwards to AddMacro with the same arguments.
	/// </summary>
	internal void AddEnum(string referencedField, List<string> parameters, string macroReplacement, bool restOfLineForMacro, bool notAvailable, int maxParametersToRead, bool tempVar) => AddMacro(referencedField, parameters, macroReplacement, restOfLineForMacro, notAvailable, maxParametersToRead, tempVar);

	/// <summary>
	/// Only trims surrounding whitespace: "  x " gives "x".
	/// </summary>
	internal static string Replace(string line) => line.Trim();
}
