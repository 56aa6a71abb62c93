/// <summary>
/// Gives readable names to a marker prefix and a trailing-comment extractor; both prefix properties
/// return the same value.
/// </summary>
internal static class ConversionMarkers
{
	internal static string CommentPrefix => Copyright_LorriVik_g191._g193;
	internal static string SkipLinePrefix => Copyright_LorriVik_g191._g193;
	internal static void ExtractTrailingComment(ref string line, out string comment) => Copyright_LorriVik_g191._g200(ref line, out comment);
}
