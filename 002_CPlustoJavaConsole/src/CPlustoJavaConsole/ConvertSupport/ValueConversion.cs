/// <summary>
/// Converts a default-value expression, then prepares the same text for use as a function argument.
/// </summary>
internal static class ValueConversion
{
	public static void ConvertDefaultValue(ref string value, bool isStatement)
	{
		ExpressionConversion.ConvertExpression(ref value, isStatement, "", "");
		DeclarationCleanup.PrepareForFunctionArgument(ref value, true);
	}
}
