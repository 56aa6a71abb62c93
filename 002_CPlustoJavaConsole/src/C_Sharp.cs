/*
 * Returns _g168._g169 with each _g449._g480 keyword's '@'-prefixed form passed through
 * _g2940._g2985, or returns null unchanged.
 */
namespace JavaCPlusConsole
{
	internal static class C_Sharp
	{
		internal static string ORIGINAL_LINE
		{
			get
			{
				string line = _g168._g169;
				if (line != null)
					foreach (string keyword in _g449._g480)
						line = _g2940._g2985(line, "@" + keyword, keyword, true, true);
				return line;
			}
		}
	}
}
