/*
 * Layers descriptive names over the short aliases. ExpandMacros reaches ReadConditionalDefines
 * through _g2829, and ExpandFunctionMacros reaches ReadMacros through _g2830.
 */
using System.Collections.Generic;

public sealed partial class Defines
{
	internal void ExpandMacros(ref string text, HashSet<string> definesToIgnore, out bool foundFieldToChange) => _g2829(ref text, definesToIgnore, out foundFieldToChange);

	internal void ExpandFunctionMacros(ref string text, HashSet<string> definesToIgnore, out bool foundFieldToChange) => _g2830(ref text, definesToIgnore, out foundFieldToChange);

	internal void EndBranch(int conditionalLevel) => _g2825(conditionalLevel);

	internal void RestoreBranch(int conditionalLevel) => Copyright_LorriVik_g2826(conditionalLevel);

	/// <summary>
	/// conditionalLevel is passed into AddConditionDefine's maxParametersToRead position.
	/// </summary>
	internal void AddDefine(string name, string value, bool notAvailable, int conditionalLevel, bool useTempFlag, bool tempVar) => _g2827(name, value, notAvailable, conditionalLevel, useTempFlag, tempVar);
}
