/*
 * Removes square-bracketed groups from code text. One overload cuts the first bracket group it
 * finds. The other cuts a leading run of groups and collects them. GetJaggedArrayDeclaration
 * decides whether a pending statement becomes newStatement, based on an assembly/module prefix or
 * on the next line being a preprocessor line.
 */
using System.Collections.Generic;

internal static class BufferUsing
{
    public static void ReplaceArrayPlaceHolders(ref string sCode)
    {
        int bracketIndex = sCode.IndexOf('[');
        int closeBracket = Utility.GetCloseSquareBracketIndex(sCode, bracketIndex);
        // Keeps the text before '[' and the text after the matching ']', with leading whitespace
        // trimmed, so "[A] x" becomes "x".
        sCode = sCode.Substring(0, bracketIndex) + sCode.Substring(closeBracket + 1).TrimStart();
    }

    public static void ReplaceArrayPlaceHolders(ref string sCode, out List<string> arrayDeclarations)
    {
        arrayDeclarations = new List<string>();

        int index;
        // The search restarts at 0 because each removal shifts the text. For example, "[A][B] int
        // x" yields "[A]" and "[B]" and leaves "int x".
        while ((index = sCode.IndexOf('[', 0)) > -1)
        {
            if (App.WasProgressStopped)
                return;

            int closeBracket = Utility.GetCloseBraceOrBracketIndex(sCode, index);
            // An unmatched bracket ends the scan and leaves the text from that '[' onward in
            // place.
            if (closeBracket == -1)
                return;
            arrayDeclarations.Add(sCode.Substring(index, 1 + closeBracket - index));
            sCode = sCode.Substring(0, index) + sCode.Substring(closeBracket + 1).TrimStart();
            // The scan stops once the start of the text is no longer '[', so only a leading run of
            // groups is taken.
            if (sCode.GetCharAtOrAfter(0) != '[')
                break;
        }
    }

    public static void GetJaggedArrayDeclaration(ref string newStatement, ref string pendingStatement, List<string> statementLines, int index)
    {
        string compactPendingStatement = pendingStatement.RemoveAllWhitespace();
        // Whitespace is removed first, so "[ assembly :" also matches.
        if (compactPendingStatement.StartsWithOrdinal("[assembly:") || compactPendingStatement.StartsWithOrdinal("[module:"))
        {
            newStatement = pendingStatement.TrimEnd(';');
        }
        else
        {
            int nextLine = CodeConverter.GetNextNonEmptyStatementLineIndex(statementLines, index + 1);
            if (nextLine > -1 && statementLines[nextLine].TestForWordAtIndex(0, '#', true) && !statementLines[nextLine].TestForWordAtIndex(0, "#pragma region", true, true))
                newStatement = pendingStatement;
        }
        // Cleared in every branch, so the pending text is used only once.
        pendingStatement = "";
    }
}
