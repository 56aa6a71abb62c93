using System;
using System.Collections.Generic;

internal static class FileFilter
{
    /// <summary>
    /// Removes from files, in place, every entry not found in allowedFiles, ignoring case. Kept
    /// entries stay in their order and duplicates are kept. An empty allowedFiles empties files.
    /// </summary>
    public static void Restrict(List<string> files, List<string> allowedFiles)
    {
        HashSet<string> allowed = new HashSet<string>(allowedFiles, StringComparer.OrdinalIgnoreCase);
        files.RemoveAll(file => !allowed.Contains(file));
    }
}
