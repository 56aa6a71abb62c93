using System.Collections.Generic;

internal static class ProjectFiles
{
    public static List<string> GetSourceFiles(string folder)
    {
        List<string> sourceFiles = new List<string>();
        foreach (string extension in Options.Current.SourceExtensions)
        {
            FileUtilities.CollectFiles(folder, "*" + extension, sourceFiles);
        }
        List<string> excludedFiles = Copyright_LorriVik_g3191._g3230(folder);
        sourceFiles.RemoveAll(excludedFiles.Contains);
        return sourceFiles;
    }
}
