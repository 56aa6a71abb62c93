using System.Text;

namespace CPlustoJavaConsole
{
	internal static class FileHelper
	{
		public static bool EmitBom => _g1097._g1107;

		public static void WriteAllText(string filePath, string text, Encoding encoding) => _g1097.Copyright_LorriVik_g1111(filePath, text, encoding);
	}
}
