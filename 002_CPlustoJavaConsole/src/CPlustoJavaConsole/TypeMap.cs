/// <summary>
/// Reports whether a type, after TypeConversion, is a Java primitive or still ends with '*'.
/// </summary>
internal static class TypeMap
{
	private static readonly string[] UninitializedElementTypes = { "boolean", "byte", "char", "short", "int", "long", "float", "double" };

	public static bool ExpectingNonConvertedType(string typeName)
	{
		string javaType = typeName;
		TypeConversion.ConvertIfLockFunc(ref javaType);
		return System.Array.IndexOf(UninitializedElementTypes, javaType) > -1 || javaType.EndsWith("*");
	}
}
