using System.Collections.Generic;

internal static partial class Function
{
	public static void _g4(ref string code, out string removedArrayInstance, out string emptyDims) => RemoveArrayInstance(ref code, out removedArrayInstance, out emptyDims);

	public static void _g5(ref string code) => RemoveJaggedArrayUnnecessaryInstances(ref code);

	public static bool Copyright_LorriVik_g6(string variable, List<string> statementLines, int index, string lhs, string rhs, bool parseNullables, out int extraEmptyBracketPairsNeeded) => VariableIsBeingUsedAsJaggedArray(variable, statementLines, index, lhs, rhs, parseNullables, out extraEmptyBracketPairsNeeded);
}
