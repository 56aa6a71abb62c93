/*
 * Internal short aliases on the partial class CPlusTypedef. Each one forwards every argument,
 * including ref and out ones, to the descriptively named instance method of the same object. They
 * cover removing a preprocessor conditional, applying typedef variables to other lines, replacing
 * typedef type occurrences and converting a line's contents.
 */
using System.Collections.Generic;

public sealed partial class CPlusTypedef
{
	internal void _g2848(int preprocessorConditional) => RemovePreprocessorConditional(preprocessorConditional);

	internal void _g2849(ref string str, bool isTypedefLine, string cSwitchVariable, int scopeLevel, int typedefAccessibleFromIndex, int typedefAccessibleToIndex) => ApplyTypedefVariablesToOtherLines(ref str, isTypedefLine, cSwitchVariable, scopeLevel, typedefAccessibleFromIndex, typedefAccessibleToIndex);

	internal void _g2850(string str, string cSwitchVariable, out bool alreadyDefined, bool ignoreTypedefDefinitions, int nestedPreprocessorConditionals, int scopeLevel, int typedefAccessibleFromIndex, int typedefAccessibleToIndex) => TypedefReplaceTypeOccurrences(str, cSwitchVariable, out alreadyDefined, ignoreTypedefDefinitions, nestedPreprocessorConditionals, scopeLevel, typedefAccessibleFromIndex, typedefAccessibleToIndex);

	internal bool Copyright_LorriVik_g2851(ref string str, List<string> problems, bool isInHeaderFile, out bool tempFlag) => GetContentsFromLineAndConvert(ref str, problems, isInHeaderFile, out tempFlag);
}
