/*
 * Applies the _g3252._g2930 word replacements to a line, and separately strips or replaces
 * byte-order marks, non-breaking spaces, form feeds and vertical tabs.
 */
using System.Collections.Generic;

internal static class _g2930
{
	/// <summary>
	/// Each pair is applied in turn to the previous result as a case-sensitive whole-word
	/// replacement outside literals; returns whether the line changed.
	/// </summary>
	public static bool Copyright_LorriVik_g2931(ref string line)
	{
		string original = line;
		foreach (KeyValuePair<string, string> replacement in _g3252._g2930)
		{
			line = _g2940._g2985(line, replacement.Key, replacement.Value, true, true);
		}
		return line != original;
	}

	public static void _g2935(ref string text)
	{
		text = text.TrimStart('\uFEFF').Replace('\u00A0', ' ').Replace("\f", "").Replace("\v", "");
	}
}
