/*
 * Provides helpers for console runs. Two writers print a message, one with a trailing ellipsis and
 * one without. InitializeConsoleApp resets conversion state, then checks the license error, the
 * trial state and the last command-line argument. It reports through bStop whether the run must
 * end and through bOpt whether an options file was named.
 */
using System.IO;

internal static partial class ConsoleCommon
{
    public static void WriteLine(string msg)
    {
        System.Console.WriteLine(msg + "...");
    }

    public static void Console(string msg)
    {
        System.Console.WriteLine(msg);
    }

    public static void InitializeConsoleApp(string[] args, out bool bStop, out bool bOpt)
    {
        Log.Console("+ InitializeConsoleApp");
        bStop = false;
        bOpt = false;

        // Both resets happen before any early return, so state is cleared even when the run is
        // stopped.
        Conversions.ClearBuffer();
        Conversions.ClearDataSave();

        string msg;
        App.GetRuntimeLicenseError(out msg);
        // Any non-empty license error message stops the run before the arguments are looked at.
        if (msg.Length > 0)
        {
            System.Console.WriteLine(Messages.ErrorOccurred() + " (" + msg + "). " + Messages.NoLicenseInformation() + ".");
            bStop = true;
            return;
        }
        if (License.IsTrialNotActivated)
        {
            System.Console.WriteLine(Messages.TrialNotActivated());
            bStop = true;
            return;
        }

        // The extension is checked only with two or more arguments, and case is ignored through
        // ToLower. '.dat' is rejected, '.opt' sets bOpt, and any other extension leaves both flags
        // false.
        if (args.Length > 1)
        {
            if (args[args.Length - 1].ToLower().EndsWithOrdinal(".dat"))
            {
                System.Console.WriteLine("Command line conversion now only accepts the options file ('.opt' extension). You can generate this from the converter File menu in UI mode.");
                bStop = true;
                return;
            }
            else if (args[args.Length - 1].ToLower().EndsWithOrdinal(".opt"))
            {
                bOpt = true;

                string fileName = Path.GetFullPath(args[args.Length - 1].Trim());
                if (!FileUtility.FileExists(fileName))
                {
                    System.Console.WriteLine("The file " + fileName + " was not found.");
                    // bOpt stays true here even though the run is stopped.
                    bStop = true;
                }
            }
        }

        Log.Console("- InitializeConsoleApp");
    }
}
