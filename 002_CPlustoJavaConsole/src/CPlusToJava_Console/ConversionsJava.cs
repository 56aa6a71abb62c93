using System.Collections.Generic;
using System.Text;

namespace CPlusToJava_Console
{
	internal static class ConversionsJava
	{
		internal static class JavaCSharpCommonStaticCls
		{
			internal static string SmallClassesPackage => JavaFileSplitter.HelperClassPath;

			/// <summary>
			/// The caller writes the complete document itself only when writeWholeFile comes back
			/// true.
			/// </summary>
			internal static void WriteSmallClasses(string code, string outputFolder, string outputRoot, List<string> writtenFiles, Encoding encoding, out bool writeWholeFile) => JavaFileSplitter.SplitTypes(code, outputFolder, outputRoot, writtenFiles, encoding, out writeWholeFile);
		}
	}
}
