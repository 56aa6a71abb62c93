/// <summary>
/// Forwards to _g2930._g2935, which may replace the caller's text.
/// </summary>
internal static class TextPreparation
{
	public static void Prepare(ref string text) => _g2930._g2935(ref text);
}
