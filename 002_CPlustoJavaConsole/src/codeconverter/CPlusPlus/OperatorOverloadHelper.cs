/*
 * Adapts an OperatorInfo list to OperatorConverter by keeping only each operator kind, and passes
 * every other argument and the ref positions straight through.
 */
using System.Collections.Generic;
using System.Linq;
using Copyright_LorriVik;

internal static class OperatorOverloadHelper
{
	public static void ConvertOperatorUsage(ref string line, string expression, string typeName, List<OperatorInfo> operators, List<string> localVariableNames, bool isPointer, out bool converted, ref int operatorSearchIndex, ref int start, ref int end)
	{
		// operators must not be null, because Select is called on it directly.
		List<OperatorOverload> overloads = operators.Select(operatorInfo => new OperatorOverload(operatorInfo.Operator)).ToList();
		OperatorConverter.ConvertOperatorUsages(ref line, expression, typeName, overloads, localVariableNames, isPointer, out converted, ref operatorSearchIndex, ref start, ref end);
	}
}
