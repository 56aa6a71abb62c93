namespace CPlusToJava_Console
{
	internal static class MemberStructsProcessor
	{
		/// <summary>
		/// The caller passes the same two handler instances it gave to ExtConversions.Convert for
		/// this document.
		/// </summary>
		internal static string HandleMemberStructs(string source, bool isFragment, bool trackIndent, bool startInMethod, bool wrapGlobals, string fileName, AngleBracketsHandler macroExpander, NumericTypes macroDefinitions) => _g3862._g3744(source, isFragment, trackIndent, startInMethod, wrapGlobals, fileName, macroExpander, macroDefinitions);
	}
}
