using System.Collections.Generic;
using System.Text;

namespace CPlusToJava_Console
{
	internal static class NewlyAllocatedGlobalState
	{
		internal static bool HasGlobalCConstNamespaces => _g740._g755;

		internal static IEnumerable<string> GlobalCConstNamespaces
		{
			get
			{
				if (_g740._g755)
				{
					// Yields a single empty name, which the caller maps to ConversionGlobals at
					// the subdirectory root.
					yield return "";
				}
			}
		}

		internal static string GetNamespaceCharStack(string namespaceName, bool isNested)
		{
			StringBuilder globals = new StringBuilder();
			foreach (string section in _g740.Copyright_LorriVik_g751)
			{
				if (globals.Length > 0)
				{
					// Sections are separated by one blank line, with none before the first.
					globals.Append("\r\n\r\n");
				}
				globals.Append(_g740._g757(section, isNested));
			}
			return globals.ToString();
		}

		internal static StringBuilder AppendToSBNamespace(string code) => new StringBuilder(code);
	}
}
