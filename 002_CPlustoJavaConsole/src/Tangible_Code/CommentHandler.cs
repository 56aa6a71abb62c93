/// <summary>
/// Forwards the line-comment prefix and comment extraction to one shared helper.
/// </summary>
internal static class CommentHandler
{
	internal static string LineCommentStart => Copyright_LorriVik_g191._g193;
	internal static void ExtractComment(ref string line, out string comment) => Copyright_LorriVik_g191._g200(ref line, out comment);
}
