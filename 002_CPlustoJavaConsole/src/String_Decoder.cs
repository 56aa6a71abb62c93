/*
 * Collects the characters at odd indexes, from the last one down to index 1. Fewer than three
 * collected gives ""; otherwise the first two and the last one are dropped.
 */
using System.Text;

namespace JavaCPlusConsole
{
	internal static class String_Decoder
	{
		internal static string decode(string encoded)
		{
			StringBuilder decoded = new StringBuilder();
			for (int i = encoded.Length - 1 - encoded.Length % 2; i > 0; i -= 2)
			{
				decoded.Append(encoded[i]);
			}
			if (decoded.Length < 3)
				return "";
			return decoded.ToString(2, decoded.Length - 3);
		}
	}
}
