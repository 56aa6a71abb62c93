/*
 * Rewrites compound assignments into plain ones, with the operand read by _g3105._g3165. Given
 * variable a, symbol + and operand b, a += b; becomes a = a + b;. Nothing changes when no symbol=
 * follows endIndex or the operand is blank.
 */
namespace Copyright_LorriVik.Converters.JavaClasses.Shared
{
	internal static class ExpressionConverter
	{
		public static string GetOperand(string line, int position, OperandOptions options) => _g3105._g3165(line, position, options);

		public static bool TryConvertBinaryOperator(ref string line, string variableName, string symbol, int endIndex)
		{
			if (!TextHelper.IsFollowedBy(line, endIndex, symbol + "=", true, true))
				return false;
			int operatorIndex = line.IndexOf(symbol + "=", endIndex);
			string operand = _g3105._g3165(line, operatorIndex + symbol.Length + 1);
			if (operand.Trim().Length == 0)
				return false;
			int operandEnd = line.IndexOf(operand, operatorIndex) + operand.Length;
			line = line.Substring(0, operatorIndex).TrimEnd() + " = " + variableName + " " + symbol + " " + operand.Trim() + line.Substring(operandEnd);
			return true;
		}
	}
}
