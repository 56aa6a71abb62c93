internal static class TempType
{
	public static string GenericSetFromJavaType => Arrays.ClassNameWithPackage;

	public static void SetFromJavaType(string typeName)
	{
		Arrays.AddToDefaultInitialized(typeName);
	}

	public static string ConvertToCSharpVariable(string typeName) => Arrays.InitializeArrayWithDefaultMethodNameUsingExplicitType(typeName);
}
