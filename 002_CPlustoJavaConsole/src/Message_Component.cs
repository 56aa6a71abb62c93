/*
 * Holds a message's text, severity and whether to include the original line; the stored text is
 * the CommentText form built by ConversionMessage.
 */
namespace JavaCPlusConsole
{
	public sealed class Message_Component
	{
		public readonly string text;
		public readonly SEVERITY severity;
		public readonly bool include_original_line;

		public Message_Component(string text, SEVERITY severity, bool include_original_line)
		{
			// Stores the formatted comment text, not the raw text passed in.
			this.text = new ConversionMessage(text, severity, false).CommentText;
			this.severity = severity;
			this.include_original_line = include_original_line;
		}
	}
}
