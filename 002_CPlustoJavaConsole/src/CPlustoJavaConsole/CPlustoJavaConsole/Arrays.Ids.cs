internal static partial class Arrays
{
	/// <summary>
	/// Each member below forwards straight to the Arrays member it names, passing arguments and
	/// results through unchanged.
	/// </summary>
	public static string _g3732 => ClassName;

	public static string _g3733 => ClassNameWithPackage;

	public static string _g3734 => DeleteArrayMethodName;

	public static void _g3735() => Clear();

	public static void _g3737(string variableType) => AddToPadded0(variableType);

	public static void _g3738(string variableType) => AddToPadded1(variableType);

	public static string _g3740(string variableType) => PadMethodNameUsingExplicitType(variableType);

	/// <summary>
	/// Returns whatever PadWithDefaultMethodNameUsingExplicitType gives for variableType.
	/// </summary>
	public static string Copyright_LorriVik_g3741(string variableType) => PadWithDefaultMethodNameUsingExplicitType(variableType);
}
