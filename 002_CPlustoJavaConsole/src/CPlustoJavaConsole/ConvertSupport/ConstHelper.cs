/*
 * Strips every whole-word constexpr and const from a declaration, collapsing doubled spaces.
 * constModifiers lists the removed keywords joined by spaces, in removal order.
 */
using System.Collections.Generic;

internal static class ConstHelper
{
	private static readonly string[] constKeywords = { "constexpr", "const" };

	public static void RemoveConstModifiers(ref string declaration, out string constModifiers)
	{
		List<string> removed = new List<string>();
		foreach (string keyword in constKeywords)
		{
			int index;
			// The loop repeats until none is left, so "const int* const p" records const twice.
			while ((index = StringUtility.IndexOfWord(declaration, keyword, 0, true)) > -1)
			{
				declaration = (declaration.Substring(0, index) + declaration.Substring(index + keyword.Length)).Replace("  ", " ").Trim();
				removed.Add(keyword);
			}
		}
		constModifiers = string.Join(" ", removed);
	}
}
