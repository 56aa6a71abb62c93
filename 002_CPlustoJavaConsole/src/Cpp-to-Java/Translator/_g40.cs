/// <summary>
/// Forwards boolean-expression conversion and brace-initialisation rewriting to Pass1ConvertTypes,
/// passing the ref strings through so edits reach the caller.
/// </summary>
internal static class _g40
{
	public static bool _g42(ref string expression, bool isEmbedded) => Pass1ConvertTypes.ConvertToBooleanExpression(ref expression, isEmbedded);

	public static void _g43(ref string statement, int indexOfFirstBrace, string typeName, string genericArguments, string arraySpecifier) => Pass1ConvertTypes.ConvertBraceInitialization(ref statement, indexOfFirstBrace, typeName, genericArguments, arraySpecifier);
}
