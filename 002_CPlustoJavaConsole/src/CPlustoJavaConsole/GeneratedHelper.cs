/// <summary>
/// Exposes Arrays.ClassName and Arrays.ClassDeclaration under GeneratedHelper names.
/// </summary>
internal static class GeneratedHelper
{
	public static string ClassName => Arrays.ClassName;

	public static string ClassText => Arrays.ClassDeclaration;
}
