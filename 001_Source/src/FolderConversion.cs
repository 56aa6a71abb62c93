/// <summary>
/// Converts C++ source to another form, from one file or a whole folder, through a preprocessing
/// pass that splices in the text of headers named by #include directives and records #define macros
/// as it goes. RunCommandLine picks a folder or a single-file run from its arguments. ConvertFolder
/// checks the folders, gathers and filters the source files and scans them for headers paired with
/// a source file of the same base name. It then runs PreprocessFiles twice over shared result and
/// encoding dictionaries, once for the files the _g2244 check rejects and once for the rest.
/// PreprocessLines walks a line list that grows while it is walked, and ExpandInclude inserts
/// header lines plus marker comment lines into that list, which PreprocessLines later reads to
/// switch process-only mode and pop the include stack. The cancel flag on App is polled throughout,
/// and a set flag ends the work with an empty or false result.
/// </summary>
internal static class FolderConversion
{
    /// <summary>
    /// Applies the same three normalising steps PreprocessFiles uses (_g2930._g2935, splitting with
    /// _g2940._g2965, then _g449._g488) to text held in memory, then runs PreprocessLines with no
    /// paired-header list, so ExpandInclude's paired-header test is never taken for this text.
    /// </summary>
    public static string PreprocessSource(string source, string fileName, string sourceFolder, out bool hasIncludes)
    {
        // Copied into a local because _g2930._g2935 takes it by ref and may replace it, leaving
        // the caller's string as it was.
        string input = source;
        _g2930._g2935(ref input);
        System.Collections.Generic.List<string> lines = new System.Collections.Generic.List<string>(_g2940._g2965(input));
        _g449._g488(lines);
        int lineCount = 0;
        // The code line count is computed but dropped here; only the converted text and the
        // include flag reach the caller.
        return PreprocessLines(lines, out lineCount, fileName, sourceFolder, null, out hasIncludes);
    }

    /// <summary>
    /// When hasExtraArgument is true the last argument is left out of the count, so { src, dst,
    /// flag } counts as 2. Only a count of exactly 2 does any work; any other count, or a first
    /// argument that is neither an existing folder nor an existing file, returns with nothing done
    /// and nothing printed.
    /// </summary>
    public static void RunCommandLine(string[] args, bool hasExtraArgument)
    {
        int count;

        if (hasExtraArgument)
        {
            count = args.Length - 1;
        }
        else
        {
            count = args.Length;
        }

        if (count == 2)
        {
            // The folder test comes first, so a path that exists as a folder always takes the
            // folder route.
            if (System.IO.Directory.Exists(args[0].Trim()))
            {
                string sourcePath = System.IO.Path.GetFullPath(args[0].Trim());
                string targetPath = System.IO.Path.GetFullPath(args[1].Trim());
                // Both full paths are stored on the _g3530 object before ConvertFolder runs.
                // Passing silent as true skips the file-selection dialog and the closing "saved"
                // message.
                Copyright_LorriVik_g3526._g3530._g1800 = sourcePath;
                Copyright_LorriVik_g3526._g3530.Copyright_LorriVik_g1801 = targetPath;
                ConvertFolder(sourcePath, targetPath, true);
            }
            else if (System.IO.File.Exists(args[0].Trim()))
            {
                string sourcePath = System.IO.Path.GetFullPath(args[0].Trim());
                string targetPath = System.IO.Path.GetFullPath(args[1].Trim());
                // _g829._g833 is the first folder ExpandInclude searches for an included header,
                // so it must point at the input file's folder before conversion starts.
                _g829._g833 = System.IO.Path.GetDirectoryName(sourcePath);
                _g1097._g1110(sourcePath, out var sourceCode);
                string fileName = System.IO.Path.GetFileName(sourcePath);
                string folder = System.IO.Path.GetDirectoryName(sourcePath);
                Copyright_LorriVik_g3526._g3530._g1812 = sourceCode;
                // The converted text is then read back from _g1813 on the same object. Text that
                // is empty after trimming counts as no result and nothing is written.
                _g3954._g3958(Copyright_LorriVik_g3526._g3530._g1812, fileName, folder, false);

                if (Copyright_LorriVik_g3526._g3530._g1813.Trim().Length == 0)
                {
                    System.Console.WriteLine("There are no conversion results to save at this time.");
                }
                else
                {
                    // The result is written to the second argument taken as a file path, and a
                    // fixed message from _g2553 is printed.
                    _g274._g277(targetPath, Copyright_LorriVik_g3526._g3530._g1813);
                    System.Console.WriteLine(_g2553._g2584);
                }
            }
        }
    }

    /// <summary>
    /// Returns true only when every step finishes without cancellation. Each early exit shows a
    /// message or returns quietly and leaves the output list unsaved. The _g3539 flag is set for
    /// the whole run and cleared in the finally block, so a second call made while one is running
    /// returns false at once.
    /// </summary>
    public static bool ConvertFolder(string sourceFolder, string targetFolder, bool silent)
    {
        if (Copyright_LorriVik_g3526._g3539)
        {
            return false;
        }

        // Checks run in this order: empty source path, missing source folder, then target
        // validation by _g1097._g1098. Only the last one supplies its own message text.
        if (sourceFolder.Length == 0)
        {
            _g3547._g3548("Select a folder for the C++ source files.");
            Copyright_LorriVik_g3526._g3530._g1797();

            return false;
        }

        if (!System.IO.Directory.Exists(sourceFolder))
        {
            _g3547._g3548("The C++ source folder specified could not be found.");
            Copyright_LorriVik_g3526._g3530._g1797();

            return false;
        }

        if (!_g1097._g1098(targetFolder, sourceFolder, out var message))
        {
            _g3547._g3548(message);
            Copyright_LorriVik_g3526._g3530._g1798();

            return false;
        }

        // _g1735 is set false and _g3533 is called here, and the finally block undoes both on
        // every exit. These two steps sit before the try, so a failed check above never reaches
        // them.
        Copyright_LorriVik_g3526._g3530._g1735 = false;
        Copyright_LorriVik_g3526._g3533();

        try
        {
            Copyright_LorriVik_g3526._g3539 = true;
            // The target and source folders are published on _g278 before any file is read.
            _g278._g288 = targetFolder;
            _g278.Copyright_LorriVik_g286 = sourceFolder;
            _g2553.Copyright_LorriVik_g2566();
            System.Collections.Generic.List<string> files = new System.Collections.Generic.List<string>();
            string[] extensions = Options._g780._g812;

            // One search runs per configured extension, each adding into the same list, and the
            // list is used in the order these searches fill it.
            foreach (string extension in extensions)
            {
                _g1097._g1115(sourceFolder, "*" + extension, files);
            }

            if (files.Count == 0)
            {
                _g3547._g3548("No C++ source files were found in the folder specified.");
                Copyright_LorriVik_g3526._g3530._g1797();

                return false;
            }

            _g255._g138();
            bool cancelled = false;
            // SelectFiles may replace the list through ref and drop stored exclusions. A cancelled
            // dialog ends the run here, before anything is read or written.
            SelectFiles(sourceFolder, ref files, silent, out cancelled);

            if (cancelled)
            {
                return false;
            }

            Copyright_LorriVik_g3526._g3530._g1758 = false;
            System.Collections.Generic.List<string> existingFiles = new System.Collections.Generic.List<string>();
            // The target folder's existing files are collected before conversion so that _g1119
            // can act on that same list after the output has been written.
            _g1097._g1118(sourceFolder, targetFolder, sourceFolder, targetFolder, existingFiles);
            // _g829's _g831 is the third folder ExpandInclude searches, after the including file's
            // folder and the innermost open header's folder.
            _g829.Copyright_LorriVik_g831 = sourceFolder;
            System.Collections.Generic.List<string> pairedHeaders = new System.Collections.Generic.List<string>();

            // The paired-header scan runs only under the same two options that make ExpandInclude
            // consult pairedHeaders, so the list is left empty whenever it would not be read.
            if (Options._g780.Copyright_LorriVik_g806 || Options._g780._g808)
            {
                for (int i = 0; i < files.Count; i++)
                {
                    string file = files[i];

                    // Files the _g2244 check accepts are skipped here; PreprocessFiles handles
                    // those in its second pass.
                    if (Copyright_LorriVik_g2221._g2244(file))
                    {
                        continue;
                    }

                    _g1097._g1110(file, out var code);
                    int position = -1;

                    // Each search starts one character after the last hit, so every directive is
                    // visited once and the loop ends when the search returns -1. The cancel flag
                    // is polled at each directive.
                    while ((position = _g2940.Copyright_LorriVik_g2991(code, "#include", position + 1, true)) > -1)
                    {
                        if (App.Copyright_LorriVik_g131)
                        {
                            return false;
                        }

                        int start = position + "#include".Length;
                        string includeName;
                        // The delimiter the helper returns for the text after the keyword decides
                        // the form; a character other than '<' or '"' makes the directive count
                        // for nothing.
                        char delimiter = _g2940._g3005(code, start);

                        if (delimiter == '<')
                        {
                            // With _g808 set, angle-bracket includes are never paired; only quoted
                            // ones can be.
                            if (Options._g780._g808)
                            {
                                continue;
                            }

                            int openIndex = code.IndexOf('<', start);
                            int closeIndex = code.IndexOf('>', openIndex + 1);

                            // An include with no closing delimiter is skipped. The loop still
                            // moves on because the position has already advanced.
                            if (closeIndex == -1)
                            {
                                continue;
                            }

                            includeName = code.Substring(openIndex + 1, closeIndex - openIndex - 1).Trim();
                        }
                        else
                        {
                            if (delimiter != '"')
                            {
                                continue;
                            }

                            int openIndex = code.IndexOf('"', start);
                            int closeIndex = code.IndexOf('"', openIndex + 1);

                            if (closeIndex == -1)
                            {
                                continue;
                            }

                            includeName = code.Substring(openIndex + 1, closeIndex - openIndex - 1).Trim();
                        }

                        // Names with no dot are never paired. For a file widget.cpp the base name
                        // is widget; if _g2245 yields widget for the include name, the upper-cased
                        // WIDGET is added. Upper case matches the ToUpper lookup in ExpandInclude,
                        // so the pairing ignores case.
                        if (includeName.IndexOf('.') > -1)
                        {
                            Copyright_LorriVik_g2221._g2245(includeName, out var includeBaseName, out var _);
                            string name = new System.IO.FileInfo(file).Name;
                            int dotIndex = name.LastIndexOf('.');

                            if (dotIndex > -1)
                            {
                                string baseName = name.Substring(0, dotIndex);

                                if (string.Equals(baseName, includeBaseName, System.StringComparison.OrdinalIgnoreCase))
                                {
                                    pairedHeaders.Add(includeBaseName.ToUpper());
                                }
                            }
                        }
                    }
                }
            }

            // Both dictionaries are keyed by file path and shared by the two passes.
            // Dictionary.Add throws on a repeated key, so each path must appear only once in
            // files.
            System.Collections.Generic.Dictionary<string, System.Text.Encoding> encodings = new System.Collections.Generic.Dictionary<string, System.Text.Encoding>();
            System.Collections.Generic.Dictionary<string, string> results = new System.Collections.Generic.Dictionary<string, string>();
            int lineCount = 0;
            // The first pass takes the files that _g2244 rejects and the second takes the ones it
            // accepts. The second pass and all output run only if the first ends without
            // cancelling, for example on C++/CLI input.
            PreprocessFiles(sourceFolder, files, false, encodings, results, ref lineCount, out cancelled, pairedHeaders);

            if (!cancelled)
            {
                PreprocessFiles(sourceFolder, files, true, encodings, results, ref lineCount, out cancelled, pairedHeaders);

                if (!cancelled)
                {
                    // _g449._g529 derives extra results from the preprocessed text, and all of it,
                    // with the encodings, goes to _g813._g814 inside a single _g70 object.
                    _g449._g529(results, out var extraResults);
                    _g813._g814(new _g70(sourceFolder, targetFolder, results, encodings, extraResults));
                    _g1097._g1119(targetFolder, existingFiles);
                }
            }

            // This check runs whether a pass stopped on the cancel flag or not, so a cancel raised
            // at any point ends here with a message and false.
            if (App.Copyright_LorriVik_g131)
            {
                _g3547._g3552("The conversion was cancelled.");
                return false;
            }

            if (_g3662.Copyright_LorriVik_g3671(out var warning))
            {
                _g3547._g3548(warning);
            }

            // Runs only when both passes finished; the three counts come from _g2553 and are
            // stored against this source and target pair.
            if (!cancelled)
            {
                _g2553._g2563(out var firstCount, out var secondCount, out var thirdCount);
                Copyright_LorriVik_g3191._g3238(sourceFolder, targetFolder, firstCount, secondCount, thirdCount);

                // With _g308 set, every other file under the source folder is copied to its mapped
                // place in the target. Converted files and project, solution, user-settings and
                // filter files are left out.
                if (Options._g295._g308)
                {
                    System.Collections.Generic.List<string> allFiles = new System.Collections.Generic.List<string>();
                    _g1097._g1115(sourceFolder, "*.*", allFiles);
                    for (int i = 0; i < allFiles.Count; i++)
                    {
                        string file = allFiles[i];

                        if (!_g1097.Copyright_LorriVik_g1126(files, file))
                        {
                            System.IO.FileInfo fileInfo = new System.IO.FileInfo(file);

                            if (!string.Equals(fileInfo.Extension, ".vcxproj", System.StringComparison.OrdinalIgnoreCase) && !string.Equals(fileInfo.Extension, ".sln", System.StringComparison.OrdinalIgnoreCase) && !string.Equals(fileInfo.Extension, ".suo", System.StringComparison.OrdinalIgnoreCase) && !string.Equals(fileInfo.Extension, ".user", System.StringComparison.OrdinalIgnoreCase) && !string.Equals(fileInfo.Extension, ".filters", System.StringComparison.OrdinalIgnoreCase))
                            {
                                string targetFile = _g2940._g2984(file, sourceFolder, targetFolder, false, true);

                                // A mapped path equal to the source path, ignoring case, is
                                // skipped so that no file is copied onto itself.
                                if (!string.Equals(targetFile, allFiles[i], System.StringComparison.OrdinalIgnoreCase))
                                {
                                    System.IO.FileInfo targetInfo = new System.IO.FileInfo(targetFile);
                                    // Creates the target subfolder first so the copy has somewhere
                                    // to land.
                                    targetInfo.Directory.Create();
                                    _g1097._g1113(file, targetFile);
                                }
                            }
                        }
                    }
                }
            }

            if (cancelled)
            {
                return false;
            }

            if (!silent)
            {
                _g3547._g3552("The converted source code files have been saved.");
                Copyright_LorriVik_g3526._g3530.Copyright_LorriVik_g1786();
            }

            // _g1758 was cleared earlier in this run and is set true only here, after full
            // success.
            Copyright_LorriVik_g3526._g3530._g1758 = true;

            if (_g168.Copyright_LorriVik_g171)
            {
                _g3547._g3553();
            }

            return true;
        }
        finally
        {
            // Runs on every exit from the try, early returns included, restoring the running flag,
            // the _g3534 step and _g1735.
            Copyright_LorriVik_g3526._g3539 = false;
            Copyright_LorriVik_g3526._g3534();
            Copyright_LorriVik_g3526._g3530._g1735 = true;
        }
    }

    /// <summary>
    /// Walks the whole file list but handles only one kind of file per call: with headerPass false,
    /// files the _g2244 check rejects; with headerPass true, files it accepts. The two passes never
    /// touch the same path, so adding to the shared dictionaries cannot hit a key twice across
    /// passes. lineCount builds up over both passes.
    /// </summary>
    private static void PreprocessFiles(string sourceFolder, System.Collections.Generic.List<string> files, bool headerPass, System.Collections.Generic.Dictionary<string, System.Text.Encoding> encodings, System.Collections.Generic.Dictionary<string, string> results, ref int lineCount, out bool cancelled, System.Collections.Generic.List<string> pairedHeaders)
    {
        cancelled = false;

        try
        {
            // Progress starts with the full file count even though a pass handles only part of the
            // list. It is updated per file with the name and 1-based position and always closed in
            // the finally block.
            Copyright_LorriVik_g3526._g3530._g1803(files.Count);

            for (int i = 0; i < files.Count; i++)
            {
                string file = files[i];

                if (Copyright_LorriVik_g2221._g2244(file))
                {
                    if (!headerPass)
                    {
                        continue;
                    }

                    // A file that the same header-name test ExpandInclude uses to force a
                    // process-only block accepts is skipped in the header pass as well.
                    string headerName = Copyright_LorriVik_g2221._g2252(file, out var _);

                    if (Copyright_LorriVik_g2221.Copyright_LorriVik_g2241(headerName))
                    {
                        continue;
                    }
                }
                else if (headerPass)
                {
                    continue;
                }

                Copyright_LorriVik_g3526._g3530._g1807(file);
                Copyright_LorriVik_g3526._g3530._g1808(i + 1);
                // The encoding read with each file is stored under its path for the writer that
                // runs later.
                _g1097._g1110(file, out var code, out var encoding);
                encodings.Add(file, encoding);
                System.IO.FileInfo fileInfo = new System.IO.FileInfo(file);
                // Set per file so that ExpandInclude searches the current file's own folder first.
                _g829._g833 = fileInfo.DirectoryName;
                string fileName = fileInfo.Name;

                // A C++/CLI line stops the whole pass and sets cancelled. The message quotes the
                // line, and the caller then skips the header pass and all output.
                if (_g449.Copyright_LorriVik_g486(code, out var cliLine))
                {
                    _g3547._g3548(Copyright_LorriVik_g3526._g3530, "C++/CLI code is not handled by this converter.\r\n\r\nC++/CLI is indicated by the line: \r\n\t" + cliLine);
                    cancelled = true;
                    break;
                }

                _g2930._g2935(ref code);
                System.Collections.Generic.List<string> lines = new System.Collections.Generic.List<string>(_g2940._g2965(code));
                _g449._g488(lines);
                // The include flag is not needed here and is dropped.
                string result = PreprocessLines(lines, out var fileLineCount, fileName, sourceFolder, pairedHeaders, out var _);

                // The cancel flag is checked after each file. A cancelled file's partial text is
                // neither counted nor stored.
                if (App.Copyright_LorriVik_g131)
                {
                    cancelled = true;
                    break;
                }

                lineCount += fileLineCount;

                // Output that is empty after trimming is not stored, so such files get no entry in
                // results.
                if (result.Trim().Length > 0)
                {
                    results.Add(file, result);
                }
            }
        }
        finally
        {
            Copyright_LorriVik_g3526._g3530._g1804();
        }
    }

    /// <summary>
    /// Removes one matching entry per item, using ordinal string equality, so paths differing only
    /// in case are kept. A path listed twice in list loses only its first copy for each time it
    /// appears in itemsToRemove.
    /// </summary>
    public static void RemoveItems(System.Collections.Generic.List<string> list, System.Collections.Generic.IReadOnlyList<string> itemsToRemove)
    {
        foreach (string item in itemsToRemove)
        {
            if (list.Contains(item))
            {
                list.Remove(item);
            }
        }
    }

    /// <summary>
    /// Stored exclusions for the source folder are always applied first. In silent mode that is the
    /// only filtering. Otherwise the dialog shows the remaining and excluded files, and an accepted
    /// dialog replaces both lists. The exclusion list is saved even on cancel, in which case it is
    /// the list that was loaded.
    /// </summary>
    private static void SelectFiles(string sourceFolder, ref System.Collections.Generic.List<string> files, bool silent, out bool cancelled)
    {
        cancelled = false;
        System.Collections.Generic.List<string> excludedFiles = Copyright_LorriVik_g3191._g3230(sourceFolder);
        RemoveItems(files, excludedFiles);

        if (!silent)
        {
            using (_g1199 dialog = new _g1199(sourceFolder, files, excludedFiles))
            {
                dialog.ShowDialog(Copyright_LorriVik_g3526._g3530);

                if (dialog._g1205)
                {
                    files = dialog.Copyright_LorriVik_g1206;
                    excludedFiles = dialog._g1207;
                }

                Copyright_LorriVik_g3191.Copyright_LorriVik_g3231(sourceFolder, excludedFiles);

                // Cancelling returns before the loop below, so no excluded header names are
                // registered.
                if (!dialog._g1205)
                {
                    cancelled = true;
                    return;
                }
            }
        }

        // For each excluded file the _g2244 check accepts, only the part after the last directory
        // separator is passed on, for example a.h from a path ending in inc and a.h. An item with
        // no separator is skipped.
        foreach (string item in excludedFiles)
        {
            if (Copyright_LorriVik_g2221._g2244(item))
            {
                int separatorIndex = item.LastIndexOf(System.IO.Path.DirectorySeparatorChar);

                if (separatorIndex > -1)
                {
                    Copyright_LorriVik_g2221._g2242(item.Substring(separatorIndex + 1).Trim());
                }
            }
        }
    }

    /// <summary>
    /// Walks lines by index and re-reads lines.Count on every turn, because directive handlers and
    /// ExpandInclude insert lines just after the current one, which are then handled next in the
    /// same loop. Kept lines are joined with CRLF and no trailing break. Cancellation returns an
    /// empty string. codeLineCount is the final list length minus blank, process-only and comment
    /// lines.
    /// </summary>
    private static string PreprocessLines(System.Collections.Generic.List<string> lines, out int codeLineCount, string fileName, string sourceFolder, System.Collections.Generic.List<string> pairedHeaders, out bool hasIncludes)
    {
        hasIncludes = false;
        // The start tick is used only for the elapsed time logged at the end.
        int tickCount = System.Environment.TickCount;
        // A fresh macro table per call, so defines never carry from one file to the next.
        _g2809 defines = new _g2809();
        codeLineCount = 0;
        int ifDepth = 0;
        System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
        int blankLineCount = 0;
        int commentLineCount = 0;
        bool processOnly = false;
        bool processOnlySuspended = false;
        bool processOnlyEnding = false;
        int processOnlyLineCount = 0;
        System.Collections.Generic.Stack<System.IO.FileInfo> includeStack = new System.Collections.Generic.Stack<System.IO.FileInfo>();
        bool conditionalFlag = false;
        bool logging = _g1077._g1093;
        string originalLine = "";
        // Starts at -1 because the index is incremented at the top of each pass inside the try
        // block.
        int index = -1;

        while (index < lines.Count - 1)
        {
            if (App.Copyright_LorriVik_g131)
            {
                return "";
            }

            _g2553._g2567();
            // Reset each line so a trailing comment split off an earlier line is never attached
            // again.
            string trailingComment = "";

            try
            {
                // Incrementing inside the try means a line that throws has already been consumed,
                // and a continue anywhere in the try goes straight to the loop test.
                index++;
                int insertIndex = index;
                // Trailing carriage returns and zero-width spaces are stripped before any
                // comparison.
                string line = lines[index].TrimEnd(new char[2] { '\r', '\u200b' });
                // An ignore line stands in for an expanded or dropped include. It is skipped with
                // no output and no blank, comment or process-only count, yet it stays in
                // lines.Count.
                if (line == "ignore")
                {
                    continue;
                }

                // An embedded carriage return splits the line: for text a, CR, b the part a is
                // handled now and b is inserted to be handled next.
                int returnIndex = line.IndexOf('\r');

                if (returnIndex > -1)
                {
                    insertIndex++;
                    lines.Insert(insertIndex, line.Substring(returnIndex + 1));
                    line = line.Substring(0, returnIndex);
                }

                if (logging)
                {
                    _g1077._g1095(line, "PreprocessorPass", fileName, false);
                }

                // Cleared every line. Setting it at the end marker instead of clearing processOnly
                // at once lets the marker line itself still be counted as process-only and
                // emitted.
                processOnlyEnding = false;

                // Marker checks run before the comment test. Start takes effect only outside
                // process-only mode, suspend-end resumes it, end only flags the ending, and
                // suspend-start, matched with EndsWith, pauses it. The header end marker pops the
                // include stack and produces no output.
                if (!processOnly && Copyright_LorriVik_g2916._g2924(line, "Tangible Process Only Start"))
                {
                    processOnly = true;
                }
                else if (processOnlySuspended && Copyright_LorriVik_g2916._g2924(line, "Tangible Process Only Suspend End"))
                {
                    processOnlySuspended = false;
                    processOnly = true;
                }
                else if (processOnly && Copyright_LorriVik_g2916._g2924(line, "Tangible Process Only End"))
                {
                    processOnlyEnding = true;
                }
                else if (processOnly && line.EndsWith("Tangible Process Only Suspend Start"))
                {
                    processOnly = false;
                    processOnlySuspended = true;
                }
                else if (Copyright_LorriVik_g2916._g2924(line, "Tangible Header File End"))
                {
                    if (includeStack.Count > 0)
                    {
                        includeStack.Pop();
                    }

                    continue;
                }

                // Counted after the marker checks, so the start and end markers of a process-only
                // block count as process-only lines too.
                if (processOnly)
                {
                    processOnlyLineCount++;
                }

                // A whole-line comment starting with _g192 is counted and emitted unchanged,
                // skipping all directive handling.
                if (_g2940._g2968(line, 0, Copyright_LorriVik_g191._g192, true, true))
                {
                    commentLineCount++;
                }
                else
                {
                    // The text before the trailing comment is split off is kept so that the catch
                    // block can echo the line as it came in.
                    originalLine = line;
                    Copyright_LorriVik_g191._g200(ref line, out trailingComment);

                    if (line.Trim().Length == 0)
                    {
                        if (!processOnly)
                        {
                            blankLineCount++;
                        }
                    }
                    else if (line.Trim().Trim(new char[1]).Length == 0)
                    {
                        line = "";
                        if (!processOnly)
                        {
                            blankLineCount++;
                        }
                    }
                    else
                    {
                        // The flag set by the previous directive line goes along with a #define on
                        // this line, and then it is cleared. Only _g449's handler below can set it
                        // again, by ref.
                        bool previousConditionalFlag = conditionalFlag;
                        conditionalFlag = false;
                        bool errorDirective = false;

                        if (_g2940._g2968(line, 0, '#', true))
                        {
                            // Runs _g2983 with "# " and "#" until the line no longer starts with
                            // "# ", so the directive checks below see the keyword straight after
                            // the hash.
                            while (_g2940._g2968(line, 0, "# ", true, true))
                            {
                                line = _g2940._g2983(line, "# ", "#", false, true);
                            }

                            line = _g2940._g2985(line, "_DEBUG", "DEBUG", true, true);

                            if (line.Trim() == "#pragma once")
                            {
                                continue;
                            }

                            // Splits several #define directives on one line. Each one found after
                            // the start of the trimmed line is moved to a new line inserted just
                            // after this one, with _g2961's text for the line in front. The loop
                            // repeats until only the first directive is left here.
                            while (_g2940._g2993(line.TrimStart(System.Array.Empty<char>()), "#define", -1, true) > 0)
                            {
                                int defineIndex = _g2940._g2993(line, "#define", -1, true);
                                lines.Insert(index + 1, _g2940.Copyright_LorriVik_g2961(line) + line.Substring(defineIndex).Trim());
                                line = line.Substring(0, defineIndex).TrimEnd(System.Array.Empty<char>());
                                originalLine = line;
                            }

                            // Either handler may take the directive whole, possibly changing the
                            // list; a taken directive emits nothing.
                            _g2789.Copyright_LorriVik_g2791(line, lines, index, out var handled);

                            if (handled)
                            {
                                continue;
                            }

                            _g2789._g2792(line, lines, index, out handled);

                            if (handled)
                            {
                                continue;
                            }

                            if (_g449.Copyright_LorriVik_g531(line, lines, index, ref conditionalFlag))
                            {
                                continue;
                            }

                            _g2940._g2992(ref line);

                            // The defines object runs over the include line twice before the
                            // temp-flag prefix is stripped. Then ExpandInclude may splice header
                            // lines in after this index.
                            if (_g2940._g2968(line, 0, "#include", true, true))
                            {
                                hasIncludes = true;
                                defines._g2829(ref line, null, out var _);
                                defines._g2830(ref line, null, out var _);
                                line = line.Replace("TangibleTempFlag_", "");
                                ExpandInclude(ref line, lines, index, fileName, sourceFolder, processOnly, includeStack, out var includeCancelled, false, pairedHeaders);

                                // A cancel from the header-location prompt drops this file's whole
                                // output.
                                if (includeCancelled)
                                {
                                    App._g137(out var _);
                                    return "";
                                }

                                // The directive was replaced by spliced lines. One blank line
                                // right after it is also turned into ignore, so the removed
                                // directive leaves no blank gap.
                                if (line == "ignore")
                                {
                                    if (index + 1 < lines.Count && lines[index + 1].Trim().Length == 0)
                                    {
                                        lines[index + 1] = "ignore";
                                    }

                                    continue;
                                }
                            }
                            else if (line.Trim() == "#if 0" || line.Trim() == "#elif 0")
                            {
                                Copyright_LorriVik_g191._g204(lines, index);
                            }
                            else if (_g2940._g2968(line, 0, "#error", true, true))
                            {
                                errorDirective = true;
                            }

                            // A #error line skips depth tracking and macro recording and keeps its
                            // temp-flag prefix.
                            if (!errorDirective)
                            {
                                // Depth goes up on lines matching #if and down on #endif. #elif,
                                // #else and #endif first pass the current depth to the defines
                                // object. Example: #if A gives depth 1, a #define inside is stored
                                // at depth 1, and #endif calls with 1 and then returns the depth
                                // to 0.
                                if (_g2940._g2968(line, 0, "#if", true, true))
                                {
                                    ifDepth++;
                                }
                                else if (_g2940._g2968(line, 0, "#elif", true, true) || line.Trim() == "#else")
                                {
                                    defines._g2825(ifDepth);
                                    defines.Copyright_LorriVik_g2826(ifDepth);
                                }
                                else if (_g2940._g2968(line, 0, "#endif", true, true))
                                {
                                    defines._g2825(ifDepth);
                                    defines.Copyright_LorriVik_g2826(ifDepth);
                                    ifDepth--;
                                }

                                // For #define MAX 10, when _g2263 yields MAX, the value 10 is
                                // stored with the value flag true. A bare #define MAX stores an
                                // empty value with the flag false. Anything _g449._g494 takes is
                                // not stored here, and a remainder that is empty after trimming
                                // stores nothing.
                                if (_g2940._g2968(line, 0, "#define ", true, true))
                                {
                                    int defineIndex = Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(line, "#define ");
                                    string defineText = line.Substring(defineIndex + "#define ".Length).Trim();
                                    string macroName = _g2253._g2263(defineText, 0);

                                    if (!_g449._g494(defineText, macroName, defines, processOnly, ifDepth, true))
                                    {
                                        if (defineText == macroName)
                                        {
                                            defines._g2827(macroName, "", processOnly, ifDepth, false, previousConditionalFlag);
                                        }
                                        else
                                        {
                                            string macroValue = defineText.Substring(macroName.Length).Trim();

                                            if (macroValue.Length > 0)
                                            {
                                                defines._g2827(macroName, macroValue, processOnly, ifDepth, true, previousConditionalFlag);
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        if (!errorDirective)
                        {
                            line = line.Replace("TangibleTempFlag_", "");
                        }
                    }
                }

                // The end marker has now been counted and emitted, so process-only mode ends
                // before the next line.
                if (processOnly && processOnlyEnding)
                {
                    processOnly = false;
                }

                _g2553._g2568(stringBuilder);

                // Lines are joined with CRLF placed before each line but the first, so the result
                // has no trailing line break.
                if (stringBuilder.Length == 0)
                {
                    stringBuilder.Append(line);
                }
                else
                {
                    stringBuilder.Append("\r\n" + line);
                }

                // A trailing comment that was split off goes back after the line, separated by one
                // space and the _g192 prefix.
                if (trailingComment.Length > 0)
                {
                    stringBuilder.Append(" " + Copyright_LorriVik_g191._g192 + trailingComment);
                    trailingComment = "";
                }
            }
            catch
            {
                if (!processOnly)
                {
                    _g2553._g2577(stringBuilder, _g2552.Task, "The following line could not be converted:");
                    stringBuilder.Append("\r\n" + originalLine);
                }
            }
        }

        // The length used includes inserted header lines, split lines and ignore placeholders, so
        // the count is not that of the file as read.
        codeLineCount = lines.Count - (blankLineCount + processOnlyLineCount + commentLineCount);

        if (logging)
        {
            _g1077._g1094(fileName, System.Environment.TickCount - tickCount, "PP");
        }

        return stringBuilder.ToString();
    }

    /// <summary>
    /// Resolves one include and splices the header's lines into lines right after index, returning
    /// the outcome through line. Ignore means the directive vanishes; _g202's form with a note
    /// means the include was skipped and kept as text. The folder search order is: the including
    /// file's folder, the innermost open header's folder, the source root, the last folder picked
    /// by hand, the name as a path, the name joined to sourceFolder, the configured search folders
    /// and then _g2239. Only after all of these may the user be prompted.
    /// </summary>
    private static void ExpandInclude(ref string line, System.Collections.Generic.List<string> lines, int index, string fileName, string sourceFolder, bool processOnly, System.Collections.Generic.Stack<System.IO.FileInfo> includeStack, out bool cancelled, bool inlineAlways, System.Collections.Generic.List<string> pairedHeaders)
    {
        cancelled = false;

        if (_g2940._g2968(line, 0, "#include", true, true))
        {
            string includeName = line.Trim().Substring("#include".Length)
                .Trim();

            // Names with no dot, such as vector, are dropped at once.
            if (includeName.IndexOf('.') == -1)
            {
                line = "ignore";
                return;
            }

            int dotIndex = fileName.LastIndexOf('.');
            string baseName;

            if (dotIndex > -1)
            {
                baseName = fileName.Substring(0, dotIndex);
            }
            else
            {
                baseName = fileName;
            }

            // Removes the first and last characters, the delimiters, so "<util.h>" becomes util.h.
            includeName = includeName.Substring(1, includeName.Length - 2)
                .Trim();
            Copyright_LorriVik_g2221._g2245(includeName, out var includeBaseName, out var _);

            if (Copyright_LorriVik_g2221._g2247(includeBaseName))
            {
                line = "ignore";
                return;
            }

            if (Copyright_LorriVik_g2221._g2237(includeName))
            {
                _g2553.Copyright_LorriVik_g2576(Copyright_LorriVik_g426.FollowingIncludeDirectiveIgnored);
                line = Copyright_LorriVik_g191._g202(line);
                return;
            }

            // If any open header has a file name equal, ordinally, to the include name, the
            // directive is dropped, which stops a header from splicing itself in again while it is
            // open.
            if (includeStack.Count > 0)
            {
                System.IO.FileInfo[] stackFiles = new System.IO.FileInfo[includeStack.Count];
                includeStack.CopyTo(stackFiles, 0);

                for (int i = 0; i < stackFiles.Length; i++)
                {
                    if (stackFiles[i].Name == includeName)
                    {
                        line = "ignore";
                        return;
                    }
                }
            }

            bool sameBaseName = string.Equals(baseName, includeBaseName, System.StringComparison.OrdinalIgnoreCase);
            string headerFileName = Copyright_LorriVik_g2221._g2252(includeName, out var includeFolder);
            bool hasFolder = includeFolder.Length > 0;
            bool found = Copyright_LorriVik_g2221.Copyright_LorriVik_g2246(_g829._g833, includeName, hasFolder, includeFolder, headerFileName, out var path);

            // Peek gives the innermost open header, so nested relative includes resolve against
            // the header that names them.
            if (!found && includeStack.Count > 0)
            {
                found = Copyright_LorriVik_g2221.Copyright_LorriVik_g2246(includeStack.Peek().DirectoryName, includeName, hasFolder, includeFolder, headerFileName, out path);
            }

            if (!found)
            {
                found = Copyright_LorriVik_g2221.Copyright_LorriVik_g2246(_g829.Copyright_LorriVik_g831, includeName, hasFolder, includeFolder, headerFileName, out path);
            }

            if (!found)
            {
                found = Copyright_LorriVik_g2221.Copyright_LorriVik_g2246(_g829._g835, includeName, hasFolder, includeFolder, headerFileName, out path);
            }

            // A name containing separators is tried as written. File.Exists resolves a relative
            // path against the process's current directory, not against the source folder.
            if (!found && (includeName.IndexOf('/') > -1 || includeName.Contains("\\")))
            {
                if (Copyright_LorriVik_g2221._g2250(includeName))
                {
                    line = "ignore";
                    return;
                }

                if (System.IO.File.Exists(includeName))
                {
                    path = includeName;
                    found = true;
                }
            }

            if (!found && sourceFolder.Length > 0 && Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(includeName, ".."))
            {
                string fullPath = System.IO.Path.GetFullPath(System.IO.Path.Combine(sourceFolder, includeName));

                if (fullPath.Length > 0 && System.IO.File.Exists(fullPath))
                {
                    found = true;
                    path = fullPath;
                }
            }

            // Each configured folder loses trailing separators. When _g2921 holds for it and "..",
            // it is resolved against sourceFolder. The first folder with a hit wins, and within a
            // folder the first file of a recursive GetFiles search, whose order the API does not
            // fix, is taken.
            if (!found)
            {
                foreach (string searchFolder in _g3252._g3362)
                {
                    string folder = searchFolder.TrimEnd(new char[1] { '\\' })
                            .TrimEnd(new char[1] { '/' });

                    if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(folder, ".."))
                    {
                        folder = System.IO.Path.GetFullPath(System.IO.Path.Combine(sourceFolder, folder));
                    }

                    if (System.IO.Directory.Exists(folder))
                    {
                        if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(includeName, ".."))
                        {
                            string fullPath = System.IO.Path.GetFullPath(System.IO.Path.Combine(folder, includeName));

                            if (fullPath.Length > 0 && System.IO.File.Exists(fullPath))
                            {
                                found = true;
                                path = fullPath;
                                break;
                            }
                        }

                        if (!found)
                        {
                            string[] matches = System.IO.Directory.GetFiles(folder, headerFileName, System.IO.SearchOption.AllDirectories);

                            if (matches != null && matches.Length != 0)
                            {
                                found = true;
                                path = matches[0];
                                break;
                            }

                            path = "";
                        }
                    }
                }
            }

            if (!found)
            {
                path = Copyright_LorriVik_g2221._g2239(headerFileName);

                if (path.Length > 0)
                {
                    found = true;
                }
            }

            // When nothing is found and _g804 is off, there is no prompt; the include is kept as
            // text with a note.
            if (!found && !Options._g780._g804)
            {
                _g2553.Copyright_LorriVik_g2576(Copyright_LorriVik_g426.FollowingIncludeDirectiveIgnored);
                line = Copyright_LorriVik_g191._g202(line);
                return;
            }

            // A found path that _g2250 flags is dropped silently rather than spliced.
            if (found && Copyright_LorriVik_g2221._g2250(path))
            {
                line = "ignore";
                return;
            }

            // Prompts until a file with exactly the wanted name, ignoring case, is chosen. A wrong
            // name shows a message and asks again. A flagged path asks whether to keep searching,
            // and a continue here returns to the while test, which is still false. An empty pick
            // asks whether to go on; no sets cancelled, yes records the name and keeps the include
            // as text.
            if (!found)
            {
                bool located = false;

                do
                {
                    int extensionIndex = headerFileName.LastIndexOf('.');
                    string extension;

                    if (extensionIndex > -1)
                    {
                        extension = headerFileName.Substring(extensionIndex);
                    }
                    else
                    {
                        extension = ".h";
                    }

                    string title;

                    if (fileName.Length > 0)
                    {
                        // Stack.CopyTo copies the top item first, so with a.h then b.h open the
                        // title reads main.cpp, b.h, a.h, joined by backslashes, innermost header
                        // first.
                        if (includeStack.Count > 0)
                        {
                            string referencedFrom = fileName;
                            System.IO.FileInfo[] stackFiles = new System.IO.FileInfo[includeStack.Count];
                            includeStack.CopyTo(stackFiles, 0);

                            for (int i = 0; i < stackFiles.Length; i++)
                            {
                                referencedFrom = referencedFrom + "\\" + stackFiles[i].Name;
                            }

                            title = "Find the File: " + headerFileName + " (referenced from " + referencedFrom + ")";
                        }
                        else
                        {
                            title = "Find the File: " + headerFileName + " (referenced from " + fileName + ")";
                        }
                    }
                    else
                    {
                        title = "Find the File: " + headerFileName;
                    }

                    // The filter's description and pattern are both the exact file name, so only
                    // that name is listed.
                    string filter = headerFileName + "|" + headerFileName;
                    path = Copyright_LorriVik_g3526._g3544(title, filter, extension, _g829._g835, "", Copyright_LorriVik_g3526._g3530);

                    if (path.Length > 0)
                    {
                        System.IO.FileInfo fileInfo = new System.IO.FileInfo(path);

                        if (string.Equals(fileInfo.Name, headerFileName, System.StringComparison.OrdinalIgnoreCase))
                        {
                            if (Copyright_LorriVik_g2221._g2250(path))
                            {
                                if (_g3547._g3549(Copyright_LorriVik_g3526._g3530, "The header file selected is located in a system header file folder (" + path + ") and will be ignored.  Would you like to continue searching for a non-system version of " + headerFileName + "?", true))
                                {
                                    continue;
                                }

                                line = "ignore";
                                return;
                            }

                            located = true;
                            // Saving the chosen folder in _g835 makes it the fourth search
                            // location for every later include.
                            _g829._g835 = fileInfo.DirectoryName;
                            Copyright_LorriVik_g2221._g2238(fileInfo.DirectoryName);
                        }
                        else
                        {
                            _g3547._g3548("The header file selected (" + fileInfo.Name + ") does not match the include file you need to find (" + headerFileName + ").");
                            continue;
                        }
                    }
                    else
                    {
                        if (!_g3547._g3549(Copyright_LorriVik_g3526._g3530, "Continue the conversion?", true))
                        {
                            cancelled = true;
                            return;
                        }

                        Copyright_LorriVik_g2221.Copyright_LorriVik_g2236(includeName);
                        _g2553.Copyright_LorriVik_g2576(Copyright_LorriVik_g426.FollowingIncludeDirectiveIgnored);
                        line = Copyright_LorriVik_g191._g202(line);
                        return;
                    }
                }
                while (!located);
            }

            // When _g2235 holds for the including file's base name and the path, nothing is
            // spliced; otherwise the pair is recorded with the path upper-cased.
            if (Copyright_LorriVik_g2221._g2235(baseName, path))
            {
                line = "ignore";
                return;
            }

            Copyright_LorriVik_g2221._g2234(baseName, path.ToUpper());
            // Chooses how the header text is wrapped. Inside process-only mode a same-base header
            // is suspended, so it is output normally. Otherwise _g2243 forces process-only. A
            // same-base header or inlineAlways gets inlined. Under the paired-header options or
            // with no file name, paired or _g2241-accepted headers become process-only and the
            // rest are inlined. In every other case the header is process-only.
            bool processOnlyBlock = false;
            bool suspendBlock = false;
            bool inlineHeader = false;

            if (processOnly)
            {
                if (sameBaseName)
                {
                    suspendBlock = true;
                    inlineHeader = true;
                }
            }
            else if (Copyright_LorriVik_g2221._g2243(headerFileName))
            {
                processOnlyBlock = true;
            }
            else if (sameBaseName || inlineAlways)
            {
                inlineHeader = true;
            }
            else if (Options._g780.Copyright_LorriVik_g806 || Options._g780._g808 || fileName.Length == 0)
            {
                if (pairedHeaders != null && pairedHeaders.Contains(includeBaseName.ToUpper()))
                {
                    processOnlyBlock = true;
                }
                else if (Copyright_LorriVik_g2221.Copyright_LorriVik_g2241(headerFileName))
                {
                    processOnlyBlock = true;
                }
                else
                {
                    inlineHeader = true;
                }
            }
            else
            {
                processOnlyBlock = true;
            }

            if (inlineHeader)
            {
                Copyright_LorriVik_g2221._g2240(headerFileName);
            }

            System.IO.FileInfo headerInfo = new System.IO.FileInfo(path);
            // Pushed here and popped only when PreprocessLines later reaches the header end marker
            // inserted below.
            includeStack.Push(headerInfo);
            _g1097._g1110(path, out var headerCode);
            _g2930._g2935(ref headerCode);
            System.Collections.Generic.List<string> headerLines = new System.Collections.Generic.List<string>(_g2940._g2965(headerCode));
            _g449._g488(headerLines);

            // Lines go in one after another after index. For a two-line process-only header with
            // _g796 off, index+1 holds the start marker, +2 and +3 the header lines, +4 the end
            // marker and +5 the header end marker.
            int offset = 0;

            if (processOnlyBlock)
            {
                offset++;
                lines.Insert(index + offset, Copyright_LorriVik_g191._g192 + "Tangible Process Only Start");
            }
            else if (suspendBlock)
            {
                offset++;
                lines.Insert(index + offset, Copyright_LorriVik_g191._g192 + "Tangible Process Only Suspend Start");
            }

            // With _g796 set, a header that is not process-only gets original-file start and end
            // markers carrying its name. The end marker goes after the header end marker.
            if (Options._g780.Copyright_LorriVik_g796 && !processOnlyBlock)
            {
                offset++;
                lines.Insert(index + offset, Copyright_LorriVik_g191._g192 + "Tangible Original File Option Start:" + includeName);
            }

            for (int i = 0; i < headerLines.Count; i++)
            {
                // Each header line loses its trailing carriage returns before insertion, as
                // PreprocessLines expects.
                headerLines[i] = headerLines[i].TrimEnd(new char[1] { '\r' });
                offset++;
                lines.Insert(index + offset, headerLines[i]);
            }

            if (processOnlyBlock)
            {
                offset++;
                lines.Insert(index + offset, Copyright_LorriVik_g191._g192 + "Tangible Process Only End");
            }
            else if (suspendBlock)
            {
                offset++;
                lines.Insert(index + offset, Copyright_LorriVik_g191._g192 + "Tangible Process Only Suspend End");
            }

            offset++;
            lines.Insert(index + offset, Copyright_LorriVik_g191._g192 + "Tangible Header File End");

            if (Options._g780.Copyright_LorriVik_g796 && !processOnlyBlock)
            {
                offset++;
                lines.Insert(index + offset, Copyright_LorriVik_g191._g192 + "Tangible Original File Option End:" + includeName);
            }

            // The directive itself becomes ignore, so PreprocessLines skips it and goes straight
            // on to the spliced lines.
            line = "ignore";
        }
    }
}
