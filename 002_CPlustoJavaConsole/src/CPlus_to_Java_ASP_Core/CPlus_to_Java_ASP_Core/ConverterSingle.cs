using System.Text;

/// <summary>
/// Static entry points that each forward their arguments unchanged.
/// </summary>
internal static class ConverterSingle
{
	public static string CompletedMessage => _g2553._g2584;

	public static void Reset() => _g2553.Copyright_LorriVik_g2566();

	public static void GetMessageCounts(out int numNotes, out int numWarnings, out int numTasks) => _g2553._g2563(out numNotes, out numWarnings, out numTasks);

	public static void CheckProgress() => _g2553._g2567();

	public static void FlushPendingComments(StringBuilder output) => _g2553._g2568(output);

	public static void AddMessage(MessageKind message) => _g2553.Copyright_LorriVik_g2576(message);

	/// <summary>
	/// The comment text is written into the given builder.
	/// </summary>
	public static void AddComment(StringBuilder output, CommentKind kind, string text) => _g2553._g2577(output, kind, text);
}
