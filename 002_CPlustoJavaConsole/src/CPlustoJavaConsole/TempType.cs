/// <summary>
/// Bridges to Arrays: SetFromJavaType passes GeneratedHelper to _g3817._g3825 before registering
/// the type for default initialization.
/// </summary>
internal static class TempType
{
	public static string GenericSetFromJavaType => Arrays.ClassNameWithPackage;

	public static void SetFromJavaType(string typeName)
	{
		_g3817._g3825(Copyright_LorriVik_g3816._g3728);
		Arrays.AddToDefaultInitialized(typeName);
	}

	public static string ConvertToCSharpVariable(string typeName) => Arrays.InitializeArrayWithDefaultMethodNameUsingExplicitType(typeName);
}
