/*
 * An immutable message with a kind and a global flag. ToString gives "text (Kind)", and
 * CommentText prefixes the text with a kind-specific _g295 constant for Note, Warning and Task, or
 * returns an empty string otherwise.
 */
using static Options;

public sealed partial class ConversionMessage {
	private readonly string text;

	public _g2552 Kind {
		get;
	}

	public bool IsGlobal {
		get;
	}

	public ConversionMessage(string text, _g2552 kind, bool isGlobal) {
		this.text = text;
		Kind = kind;
		IsGlobal = isGlobal;
	}

	public override string ToString() {
		return text + " (" + Kind.ToString() + ")";
	}

	public string CommentText {
		get {
			switch (Kind) {
			case _g2552.Note:
				return _g295._g310 + text;
			case _g2552.Warning:
				return _g295._g312 + text;
			case _g2552.Task:
				return _g295._g314 + text;
			}
			return "";
		}
	}
}
