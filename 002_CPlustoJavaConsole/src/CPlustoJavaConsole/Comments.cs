/*
 * Finds and splits off comments in single source lines, and comments out the lines of a
 * preprocessor branch, using the text in CurrentCommentIndicator. Both indicators are "//" here,
 * so the two Use methods select the same text. SplitComment skips marks inside strings.
 * SplitTrailingComment skips marks inside literals and, for VB input with an apostrophe indicator,
 * also handles REM and apostrophes inside angle brackets. A line that begins with the indicator is
 * left whole as a full-line comment.
 */
using System.Collections.Generic;

public static partial class Comments
{
    public static void UseCodeCommentIndicator()
    {
        CurrentCommentIndicator = CodeCommentIndicator;
    }
    public static void UseNoteCommentIndicator()
    {
        CurrentCommentIndicator = NoteCommentIndicator;
    }
    /// <summary>
    /// Tries each occurrence after the previous one and returns the first that is not inside a
    /// string, or -1 when there is none or every one is quoted.
    /// </summary>
    internal static int FindCommentPosition(string line)
    {
        int index = -1;
        while ((index = CodeConverter.FindCodePosition(line, CurrentCommentIndicator, index + 1)) > -1)
        {
            if (!Utilities.IsInsideString(line, index))
                break;
        }
        return index;
    }
    /// <summary>
    /// For VB apostrophes inside angle brackets, counts the apostrophes up to the next '&gt;': an
    /// odd count accepts this mark, while an even count returns -1 at once without trying later
    /// marks.
    /// </summary>
    internal static int FindTrailingCommentPosition(string line)
    {
        int index = -1;
        while ((index = CodeConverter.FindCodePosition(line, CurrentCommentIndicator, index + 1)) > -1)
        {
            if (!Utilities.IsInsideLiteral(line, index))
            {
                if (!App.ConvertFromVB || CurrentCommentIndicator != "'" || !Brackets.IsInsideBrackets(line, index, BracketType.Angle))
                    break;

                int closing = Utilities.IndexOf(line, '>', index);
                if (Utilities.CountOccurrences(line.Substring(0, closing + 1), "'") % 2 != 0)
                    break;

                return -1;
            }
        }
        return index;
    }
    /// <summary>
    /// Example: "x = 1; // set" leaves line as "x = 1;" and comment as " set", which keeps its
    /// leading space and loses trailing whitespace.
    /// </summary>
    public static void SplitComment(ref string line, out string comment)
    {
        comment = "";
        if (CodeConverter.FindCodePosition(line, CurrentCommentIndicator) == -1)
            return;

        if (Utilities.StartsWithAt(line, 0, CurrentCommentIndicator, true, true))
            return;

        int index = FindCommentPosition(line);
        if (index > -1)
        {
            comment = line.Substring(index + CurrentCommentIndicator.Length).TrimEnd();
            line = line.Substring(0, index).TrimEnd(' ');
        }
    }
    public static void SplitTrailingComment(ref string line, out string comment)
    {
        comment = "";
        // The text after the first " REM " outside a literal becomes the comment, untrimmed,
        // unlike the path below.
        if (App.ConvertFromVB && CurrentCommentIndicator == "'")
        {
            int remIndex = -1;
            while ((remIndex = Utilities.IndexOfWord(line, " REM ", remIndex + 1, true)) > -1)
            {
                if (!Utilities.IsInsideLiteral(line, remIndex))
                {
                    comment = line.Substring(remIndex + " REM ".Length);
                    line = line.Substring(0, remIndex).TrimEnd(' ');
                    return;
                }
            }
        }

        if (CodeConverter.FindCodePosition(line, CurrentCommentIndicator) == -1)
            return;

        if (Utilities.StartsWithAt(line, 0, CurrentCommentIndicator, true, true))
            return;

        int index = FindTrailingCommentPosition(line);
        if (index > -1)
        {
            comment = line.Substring(index + CurrentCommentIndicator.Length).TrimEnd();
            line = line.Substring(0, index).TrimEnd(' ');
        }
    }
    /// <summary>
    /// Walks back from the line before index, turning each consecutive note line into "ignore"
    /// until a non-note line is reached.
    /// </summary>
    internal static void IgnorePrecedingNotes(List<string> lines, int index)
    {
        for (int i = index - 1; i > -1; i--)
        {
            if (!Utilities.StartsWithAt(lines[i], 0, NoteCommentIndicator, true, true))
                break;

            lines[i] = "ignore";
        }
    }
    public static string ToNote(string text)
    {
        return NoteCommentIndicator + Utilities.PrepareCommentText(text);
    }
    public static string ToComment(string text)
    {
        return CodeCommentIndicator + Utilities.PrepareCommentText(text);
    }
    /// <summary>
    /// The matching #endif and a top-level #elif or #else stay uncommented, while nested directives
    /// are commented. Example: #if A, x, #if B, y, #endif, #else comments x, #if B, y and the inner
    /// #endif.
    /// </summary>
    public static void CommentOutConditionalBranch(List<string> lines, int index)
    {
        int depth = 1;
        for (int i = index + 1; i < lines.Count; i++)
        {
            string code = CodeConverter.TrimCode(lines[i]);
            if (CodeConverter.StartsWithCode(code, "#if"))
            {
                depth++;
            }
            else if (CodeConverter.StartsWithCode(code, "#endif"))
            {
                depth--;
                if (depth == 0)
                    return;
            }
            else if ((CodeConverter.StartsWithCode(code, "#elif") || CodeConverter.StartsWithCode(code, "#else")) && depth == 1)
            {
                break;
            }

            lines[i] = CodeCommentIndicator + lines[i];
        }
    }
    public static string CodeCommentIndicator { get; } = "//";
    public static string NoteCommentIndicator { get; } = "//";
    public static string CurrentCommentIndicator { get; private set; } = CodeCommentIndicator;
}
