/*
 * Decides whether a line opens a block. A trailing '{' means yes and a trailing ';' or '}' means
 * no. Otherwise the answer depends on whether the next line that is neither blank nor a // comment
 * starts with '{'.
 */
using System.Collections.Generic;

internal static class Blocks
    {
    public static bool IsBlockStart(string line, List<string> lines, int lineIndex)
        {
        string trimmed = line.Trim();
        if (trimmed.EndsWith("{"))
            return true;
        if (trimmed.EndsWith(";") || trimmed.EndsWith("}"))
            return false;
        for (int index = lineIndex + 1; index < lines.Count; index++)
            {
            string next = lines[index].Trim();
            if (next.Length == 0 || next.StartsWith("//"))
                continue;
            return next.StartsWith("{");
            }
        return false;
        }
    }
