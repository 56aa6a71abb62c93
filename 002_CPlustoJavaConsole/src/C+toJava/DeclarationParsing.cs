/// <summary>
/// Gives declaration checks and name lookups different names, forwarding to DeclarationAnalysis.
/// Any change in behavior belongs there.
/// </summary>
internal static class DeclarationParsing
{
	public static bool IsClassDeclaration(string line) => DeclarationAnalysis.IsClassHeader(line);
	public static bool IsStructDeclaration(string line) => DeclarationAnalysis.IsStructHeader(line);
	public static bool IsEnumDeclaration(string line) => DeclarationAnalysis.IsEnumHeader(line);
	public static string GetDeclaredName(string line, string keyword) => DeclarationAnalysis.GetNameAfterKeyword(line, keyword);
	public static string GetNamespaceName(string line) => DeclarationAnalysis.GetNamespaceName(line);
}
