/*
 * Runs a conversion job on a background task, shows conversion messages, and compares original
 * source files with converted ones, all against the shared main form and `AppState`.
 * `RunConversion` sets the TreeView suppression flag and clears it again in `finally`, and it
 * keeps the UI thread pumping messages while the job runs. `GetFilesToCompare` builds the original
 * and converted file lists that the comparison form uses. Any path that is missing leads to a
 * message box instead of an exception.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

static partial class ConversionActions
{
    /// <summary>
    /// Blocks the calling thread until the job ends, but keeps the window responsive. Status, file,
    /// progress and maximum updates come back through `Progress&lt;T&gt;` objects bound to the main
    /// form's report methods.
    /// </summary>
    public static void RunConversion(ConversionJob job)
    {
        AppState.SuppressTreeViewEvents = true; // disables events from occurring while the TreeView is being filled

        try
        {
            // `Progress<T>` posts its callbacks to the synchronization context that is current
            // when it is created. Those callbacks only run when the loop below lets the message
            // queue be processed.
            job.AttachProgress(new Progress<string>(AppState.MainForm.ReportStatus), new Progress<string>(AppState.MainForm.ReportFile), new Progress<int>(AppState.MainForm.ReportProgress), new Progress<int>(AppState.MainForm.ReportMaximum));
            AppState.MainForm.ShowProgress(job.Caption);

            var conversionTask = new Task(job.Run);
            conversionTask.Start();
            // Polls rather than waits. `DoEvents` handles queued messages, including progress
            // callbacks, and the 10 ms sleep stops the loop from spinning the CPU while the job
            // runs.
            while (!conversionTask.IsCompleted)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            // Rethrows any exception from `job.Run` directly rather than wrapped in an
            // `AggregateException`. The `finally` block still runs afterwards.
            conversionTask.GetAwaiter().GetResult();
        }
        finally
        {
            // Runs even when the job throws, so the flag is reset and the progress display is
            // hidden either way.
            AppState.SuppressTreeViewEvents = false; // enables events since the TreeView is no longer being filled
            AppState.MainForm.HideProgress();
        }
    }

    public static void ShowConversionMessages(string path)
    {
        if (Directory.Exists(path))
        {
            try
            {
                AppState.BeginBusy();

                var messageFiles = new List<string>();

                // A C++ target yields both header and source files. Any other target collects only
                // files with the single target extension.
                if (App.TargetIsCpp)
                {
                    FileUtilities.CollectFiles(path, "*.h", messageFiles);
                    FileUtilities.CollectFiles(path, "*.cpp", messageFiles);
                }
                else
                {
                    FileUtilities.CollectFiles(path, "*" + App.TargetExtension, messageFiles);
                }

                // The constructor reports through `noMessages` whether the files held any
                // messages. The form is disposed whether or not it is shown.
                using (var form = new ConversionMessagesForm(messageFiles, out bool noMessages))
                {
                    if (noMessages)
                        MessageHelper.Show(AppState.MainForm, "There are no remaining conversion messages for this item.");
                    else
                        form.ShowDialog(AppState.MainForm);
                }
            }
            finally
            {
                // Pairs with `BeginBusy` even if building or showing the form throws.
                AppState.EndBusy();
            }
        }
        else
        {
            MessageHelper.Show("The path " + path + " was not found.");
        }
    }

    /// <summary>
    /// Picks a branch by the current mode. In folder, project, single-file and file-list modes this
    /// method checks the paths and reports any that are missing. Only the remaining statement,
    /// class and method levels open `FileComparisonForm`.
    /// </summary>
    public static void CompareOriginalAndConverted(string originalPath, string convertedPath)
    {
        // compare the two if in legacy folder mode or legacy project mode
        if (App.FolderMode || App.ProjectMode) // folder or project
        {
            // `originalPath` may name a file or a folder. The file test comes first, and a path
            // that is neither shows nothing.
            if (File.Exists(originalPath))
            {
                string firstFile = originalPath;
                if (File.Exists(firstFile))
                {
                    _ = Path.GetDirectoryName(firstFile);

                    string secondFile = convertedPath;
                    if (File.Exists(secondFile)) // second file exists
                    {
                        _ = Path.GetDirectoryName(secondFile);
                    }
                    else
                    {
                        MessageHelper.Show(AppState.MainForm, "The file " + secondFile + " was not found.");
                    }
                }
                else
                {
                    MessageHelper.Show(AppState.MainForm, "The file " + firstFile + " was not found.");
                }
            }
            else if (Directory.Exists(originalPath))
            {
                string firstFolder = originalPath;
                string secondFolder = convertedPath;
                {
                    GetFilesToCompare(firstFolder, secondFolder, out var originalFiles, out var convertedFiles);

                    _ = originalFiles.Count;
                }
            }
        }
        // compare the two if in legacy single file mode
        else if (App.SingleFileMode || App.FileListMode)
        {
            if (File.Exists(originalPath))
            {
                string firstFile = originalPath;
                if (File.Exists(firstFile))
                {
                    _ = Path.GetDirectoryName(firstFile);

                    string secondFolder = convertedPath;
                    // In these modes the converted side is a folder rather than a file, so a
                    // directory test is used here.
                    if (!Directory.Exists(secondFolder))
                    {
                        MessageHelper.Show(AppState.MainForm, "The path " + secondFolder + " was not found.");
                    }
                }
                else
                {
                    MessageHelper.Show(AppState.MainForm, "The file " + firstFile + " was not found.");
                }
            }
            else if (Directory.Exists(originalPath))
            {
                string firstFolder = originalPath;
                string secondFolder = convertedPath;
                {
                    GetFilesToCompare(firstFolder, secondFolder, out var originalFiles, out var convertedFiles);

                    _ = originalFiles.Count;
                }
            }
        }
        // compare the two if at one of the other 3 levels: statement, class, or method
        else
        {
            string firstFolder = originalPath;
            string secondFolder = convertedPath;
            {
                GetFilesToCompare(firstFolder, secondFolder, out var originalFiles, out var convertedFiles);

                // No form is shown when the list is empty, because `GetFilesToCompare` has already
                // shown a message for that case.
                if (originalFiles.Count > 0)
                {
                    using (var form = new FileComparisonForm(originalFiles, convertedFiles))
                        form.ShowDialog(AppState.MainForm);
                }
            }
        }
    }

    /// <summary>
    /// Both out lists are always assigned, and they stay empty on any failure, so callers can read
    /// `Count` safely. Each failure shows exactly one message.
    /// </summary>
    static void GetFilesToCompare(string originalFolder, string convertedFolder, out List<string> originalFiles, out List<string> convertedFiles)
    {
        originalFiles = new List<string>();
        convertedFiles = new List<string>();

        if (Directory.Exists(originalFolder))
        {
            if (Directory.Exists(convertedFolder))
            {
                // Each configured extension becomes a wildcard pattern; for example, ".cs" becomes
                // "*.cs".
                foreach (string extension in Options.Current.SourceExtensions)
                {
                    FileUtilities.CollectFiles(originalFolder, "*" + extension, originalFiles);
                }

                var sourceFiles = ProjectFiles.GetSourceFiles(originalFolder);

                // Runs before the count check, so the "no original source code files" message
                // reflects what `Restrict` leaves in `originalFiles`.
                FileFilter.Restrict(originalFiles, sourceFiles);

                if (originalFiles.Count > 0)
                {
                    // Converted files are gathered only when originals remain. Otherwise
                    // `convertedFiles` stays empty.
                    FileUtilities.CollectFiles(convertedFolder, "*" + App.TargetExtension, convertedFiles);
                }
                else
                {
                    MessageHelper.Show(AppState.MainForm, "The path " + originalFolder + " did not contain any original source code files.");
                }
            }
            else
            {
                MessageHelper.Show(AppState.MainForm, "The path " + convertedFolder + " was not found.");
            }
        }
        else
        {
            MessageHelper.Show(AppState.MainForm, "The path " + originalFolder + " was not found.");
        }
    }
}
