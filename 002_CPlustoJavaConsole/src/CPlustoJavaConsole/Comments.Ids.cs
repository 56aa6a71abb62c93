using System.Collections.Generic;

public static partial class Comments
{
    internal static string _g192 => CodeCommentIndicator;
    internal static string _g193 => NoteCommentIndicator;
    internal static string _g194 => CurrentCommentIndicator;
    internal static void _g195() => UseCodeCommentIndicator();
    internal static int _g198(string line) => FindTrailingCommentPosition(line);
    internal static void _g200(ref string line, out string comment) => SplitTrailingComment(ref line, out comment);
    internal static string _g202(string text) => ToNote(text);
    internal static void _g204(List<string> lines, int index) => CommentOutConditionalBranch(lines, index);

    /// <summary>
    /// Several aliases below share a target. Prefix is the code indicator, and the three markers
    /// are all the note indicator.
    /// </summary>
    internal static string Prefix => CodeCommentIndicator;
    internal static string CommentMarker => NoteCommentIndicator;
    internal static string CommentLineMarker => NoteCommentIndicator;
    internal static string CommentStart => NoteCommentIndicator;
    /// <summary>
    /// Remove and SplitOffComment both split at the trailing comment.
    /// </summary>
    internal static void Remove(ref string line, out string comment) => SplitTrailingComment(ref line, out comment);
    internal static void SplitOffComment(ref string line, out string comment) => SplitTrailingComment(ref line, out comment);
    /// <summary>
    /// CommentOut and CommentOutLine both build a note line.
    /// </summary>
    internal static string CommentOut(string line) => ToNote(line);
    internal static string CommentOutLine(string line) => ToNote(line);
    /// <summary>
    /// Despite its name, this comments out the branch lines rather than deleting them.
    /// </summary>
    internal static void RemoveIfZeroBlock(List<string> lines, int index) => CommentOutConditionalBranch(lines, index);
}
