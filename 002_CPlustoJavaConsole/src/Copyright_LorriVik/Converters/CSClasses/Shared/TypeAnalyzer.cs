/*
 * Classifies types through the registry and detects strings. A string is a quoted literal,
 * including the @" and $" forms, or a variable typed string or String.
 */
namespace Copyright_LorriVik.Converters.CSClasses.Shared
{
	internal static class TypeAnalyzer
	{
		public static TypeKind GetTypeKind(string typeName) => TypeRegistry.Instance.GetTypeKind(typeName);

		public static bool IsStringExpression(string expression)
		{
			if (expression.Length > 1 && (expression[0] == '"' || expression.StartsWith("@\"") || expression.StartsWith("$\"")) && expression[expression.Length - 1] == '"')
				return true;
			string typeName = TypeRegistry.Instance.GetVariableType(expression);
			return typeName == "string" || typeName == "String";
		}
	}
}
