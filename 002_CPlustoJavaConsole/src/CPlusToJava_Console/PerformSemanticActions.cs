using System.Collections.Generic;

namespace CPlusToJava_Console
{
	internal static class PerformSemanticActions
	{
		internal static string GetSemantics(string source, Dictionary<string, string> moduleTranslations) => _g585.GetModuleImports(source, moduleTranslations);

		/// <summary>
		/// Has no return value. The caller runs it once for each pass type on the same text.
		/// </summary>
		internal static void PerformSemantic(string code, SemanticType pass, bool passThrough, bool registerGlobalMembers, string fileName) => _g585._g593(code, pass, passThrough, registerGlobalMembers, fileName);
	}
}
