using System.IO;
using System.Text;

namespace CPlusToJava_Console
{
	internal static class TextFilesHandler
	{
		internal static bool encodingIfNotSpecified => _g1097._g1107;

		internal static void WriteAllText(string filePath, string text, Encoding encoding)
		{
			// Creates the whole parent folder chain first, so writing into new subdirectories does
			// not fail.
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(filePath)));
			_g1097.Copyright_LorriVik_g1111(filePath, text, encoding);
		}

		internal static void CheckCopyright(string folder)
		{
			// Searches every subfolder for files with the code extension. The match ignores case,
			// and the check only reports, changing no file.
			foreach (string filePath in Directory.GetFiles(folder, "*" + App.codeFileExt, SearchOption.AllDirectories))
			{
				_g1097._g1110(filePath, out string text);
				if (text.IndexOf("Copyright", System.StringComparison.OrdinalIgnoreCase) == -1)
				{
					System.Console.WriteLine("No copyright notice found in " + filePath);
				}
			}
		}
	}
}
