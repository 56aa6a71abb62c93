internal sealed partial class ImportSolver
{
    public ImportSolver Clone
    {
        get
        {
            // MemberwiseClone makes a shallow copy. The clone therefore shares the same
            // ListOfImportInfos instance, so a star-import flag set through either object is
            // visible in both.
            return (ImportSolver)MemberwiseClone();
        }
    }

    /// <summary>
    /// Removal runs only when ReservedWordSearcher.StartSearch returns false for "import " from
    /// index 0. In that case, any package with at least one stripped prefix is flagged so that a
    /// star import is generated for it later.
    /// </summary>
    public void UnusedImportsRemover(ref string content)
    {
        if (!ReservedWordSearcher.StartSearch(content, 0, "import ", true, true))
        {
            foreach (ImportInfo importInfo in ListOfImportInfos)
            {
                if (SearchForAndRemoveUnusedQualifiedTypes(ref content, importInfo.ImportName))
                    importInfo.AddStarImportForImportName = true;
            }
        }
    }

    private bool SearchForAndRemoveUnusedQualifiedTypes(ref string content, string importPackageName)
    {
        bool removedAtLeastOne = false;
        int foundIndex = -1;

        // The search restarts one position after the last match. After a removal the text at
        // foundIndex has shifted left, so the shortened content is searched again from just past
        // that point.
        while ((foundIndex = ReservedWordSearcher.FindReservedWord(content, importPackageName + ".", foundIndex + 1, true)) > -1)
        {
            // When the process is asked to stop, the method returns false at once, even if
            // prefixes have already been removed.
            if (App.stopProcess)
                return false;

            int temp_1 = foundIndex + importPackageName.Length + 1;

            // The prefix is stripped only when an uppercase character follows the dot. This
            // targets type names such as "java.util.ArrayList" and leaves subpackage paths such as
            // "java.util.concurrent" untouched.
            if (temp_1 < content.Length && char.IsUpper(content[temp_1]))
            {
                int identifierStartIndex = foundIndex + importPackageName.Length + 1;
                string identifier = StringHelper.GetIdentifier(content, identifierStartIndex);

                // The prefix is kept when the identifier matches any name that GeneralHelper
                // already knows as a found word, namespace-as-type, extension method, class,
                // property or enum. Stripping it in those cases could make the reference
                // ambiguous.
                if (!GeneralHelper.Instance.IsFoundWord(identifier, 0) && !GeneralHelper.Instance.isNamespaceUsedAsType(identifier) && !GeneralHelper.Instance.IsExtensionMethod(identifier) && !GeneralHelper.Instance.IsClass(identifier) && !GeneralHelper.Instance.IsProperty(identifier) && !GeneralHelper.Instance.IsEnum(identifier))
                {
                    // Only the package name and its dot are removed, so "java.util.ArrayList"
                    // becomes "ArrayList".
                    content = content.Remove(foundIndex, importPackageName.Length + 1);
                    removedAtLeastOne = true;
                }
            }
        }

        return removedAtLeastOne;
    }

    public string GenerateJavaImportsFromTrackedUsage(System.Text.StringBuilder stringBuilder)
    {
        // Returns the missing "import X.*;" lines separated by CRLF. The result is an empty string
        // when no package is flagged or all flagged imports are already present in the builder's
        // text.
        string missingImports = "";

        foreach (ImportInfo importInfo in ListOfImportInfos)
        {
            if (importInfo.AddStarImportForImportName)
            {
                string importLineToAdd = @"import " + importInfo.ImportName + ".*;";

                if (ReservedWordSearcher.IndexOfWord(stringBuilder.ToString(), importLineToAdd, 0, true) == -1)
                {
                    if (missingImports.Length > 0)
                        missingImports += "\r\n";

                    missingImports += importLineToAdd;
                }
            }
        }

        return missingImports;
    }

    public ImportSolver()
    {
    }
    /// <summary>
    /// The packages checked are fixed at these five, in this order. Each package's flag belongs to
    /// its own ImportInfo entry.
    /// </summary>
    private readonly System.Collections.Generic.IReadOnlyList<ImportInfo> ListOfImportInfos = new System.Collections.Generic.List<ImportInfo>(){new ImportInfo("java.util"), new ImportInfo("java.io"), new ImportInfo("java.nio.file"), new ImportInfo("java.time"), new ImportInfo("java.math")};

    private sealed class ImportInfo
    {
        public string ImportName
        {
            get;
        }
        public ImportInfo(string importName)
        {
            ImportName = importName;
        }
        /// <summary>
        /// This flag is set by UnusedImportsRemover and read by
        /// GenerateJavaImportsFromTrackedUsage.
        /// </summary>
        public bool AddStarImportForImportName;
    }
}
