using System;

internal static class Conversion_Output
{
	public static void Show_Message(Conversion_Notes note) => _g2553.Copyright_LorriVik_g2576(note);

	/// <summary>
	/// Ordinal test of the first characters only, so a line with leading whitespace returns false.
	/// </summary>
	public static bool Is_Comment_Line(string line) => line.StartsWith("//", StringComparison.Ordinal) || line.StartsWith("/*", StringComparison.Ordinal);
}
