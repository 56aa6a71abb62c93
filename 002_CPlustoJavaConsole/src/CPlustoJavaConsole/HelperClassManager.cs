/*
 * Keeps one entry per helper-class kind and records which ones the converted code needs. Each
 * entry holds a class name, a file name and source text, plus a used flag. Conversion marks
 * entries through SetUsed. Output then either appends their text to the code, which clears the
 * flags, or writes them as separate files, which leaves the flags set until Reset. The
 * functional-interfaces entry has no name or text of its own; its content comes from
 * FunctionalInterfaces.Definitions. The generated helper takes its text from
 * GeneratedHelper.ClassText when output is produced.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace CPlustoJavaConsole
{
    internal static partial class HelperClassManager
    {
        private static readonly Dictionary<HelperClassType, HelperClass> helperClasses;

        /// <summary>
        /// Runs once before first use. The dictionary is static, so usage flags persist across
        /// conversions until Reset or AppendHelperClasses clears them.
        /// </summary>
        static HelperClassManager()
        {
            helperClasses = new Dictionary<HelperClassType, HelperClass>();
            Initialize();
        }

        private static void Initialize()
        {
            // Clearing first avoids a duplicate-key exception from Add. Each file name is a fixed
            // prefix plus the class name plus the output extension.
            helperClasses.Clear();
            helperClasses.Add(HelperClassType.FunctionalInterfaces, new HelperClass("", "", ""));
            helperClasses.Add(HelperClassType.GeneratedHelper, new HelperClass(GeneratedHelper.ClassName, "Corvex" + GeneratedHelper.ClassName + App.FileExtension, ""));
            helperClasses.Add(HelperClassType.VectorHelper, new HelperClass(HelperClasses.VectorHelperClassName, "Corvex" + HelperClasses.VectorHelperClassName + App.FileExtension, HelperClasses.VectorHelperText));
            helperClasses.Add(HelperClassType.RandomNumbersHelper, new HelperClass(HelperClasses.RandomNumberClassName, "Corvex" + HelperClasses.RandomNumberClassName + App.FileExtension, HelperClasses.RandomNumberClassText));
            helperClasses.Add(HelperClassType.RefObject, new HelperClass(HelperClasses.RefObjectClassName, "Corvex" + HelperClasses.RefObjectClassName + App.FileExtension, HelperClasses.RefObjectText));
            helperClasses.Add(HelperClassType.StringFunctionsHelper, new HelperClass(HelperClasses.StringFunctionsClassName, "Corvex" + HelperClasses.StringFunctionsClassName + App.FileExtension, HelperClasses.StringFunctionsClassText));
            helperClasses.Add(HelperClassType.ConsoleInput, new HelperClass(HelperClasses.ConsoleInputClassName, "Corvex" + HelperClasses.ConsoleInputClassName + App.FileExtension, HelperClasses.ConsoleInputClassText));
            helperClasses.Add(HelperClassType.PairTuple, new HelperClass(HelperClasses.PairTupleClassName, "Corvex" + HelperClasses.PairTupleClassName + App.FileExtension, HelperClasses.PairTupleClassText));
        }

        /// <summary>
        /// Unknown kinds are ignored rather than throwing.
        /// </summary>
        public static void SetUsed(HelperClassType type)
        {
            if (helperClasses.ContainsKey(type))
            {
                helperClasses[type].MarkUsed();
            }
        }

        public static bool IsUsed(HelperClassType type)
        {
            return helperClasses.ContainsKey(type) && helperClasses[type].IsUsed;
        }

        public static void Reset()
        {
            foreach (HelperClassType type in helperClasses.Keys)
            {
                // HelperClass is a reference type, so changing its field does not alter the
                // dictionary during enumeration.
                helperClasses[type].IsUsed = false;
            }
        }

        /// <summary>
        /// Each used helper gets a header comment line and its text appended to code. Functional
        /// interfaces get one header per definition.
        /// </summary>
        public static void AppendHelperClasses(ref string code)
        {
            foreach (HelperClassType type in helperClasses.Keys)
            {
                if (helperClasses[type].IsUsed)
                {
                    string helperText = "";

                    if (type == HelperClassType.FunctionalInterfaces)
                    {
                        foreach (string definition in FunctionalInterfaces.Definitions)
                        {
                            helperText = helperText + "\r\n\r\n" + CPlusPlusKeywords.CommentLine + " Helper class added by " + App.ProductName + ":";
                            helperText = helperText + "\r\n\r\n" + definition;
                        }
                    }
                    else
                    {
                        helperText = helperText + "\r\n\r\n" + CPlusPlusKeywords.CommentLine + " Helper class added by " + App.ProductName + ":";

                        if (type == HelperClassType.GeneratedHelper)
                        {
                            helperText = helperText + "\r\n\r\n" + GeneratedHelper.ClassText;
                        }
                        else
                        {
                            helperText = helperText + "\r\n\r\n" + helperClasses[type].Text;
                        }
                    }

                    code = code + helperText;
                    // The flag is cleared after appending, so a second call adds nothing until the
                    // helper is marked again.
                    helperClasses[type].IsUsed = false;
                }
            }
        }

        public static void WriteHelperClassFiles(string folder)
        {
            // Trailing separators are trimmed so exactly one separator is inserted below. Only
            // backslashes are trimmed when the path contains any backslash; otherwise forward
            // slashes are.
            if (StringUtility.LineContainsChar(folder, '\\'))
            {
                folder = folder.TrimEnd('\\');
            }
            else if (StringUtility.LineContainsChar(folder, '/'))
            {
                folder = folder.TrimEnd('/');
            }

            foreach (HelperClassType type in helperClasses.Keys)
            {
                if (helperClasses[type].IsUsed)
                {
                    string filePath = folder + Path.DirectorySeparatorChar + helperClasses[type].FileName;
                    string text = "";

                    if (type == HelperClassType.FunctionalInterfaces)
                    {
                        // Each functional interface gets its own file, named after the word
                        // following " interface ". Definitions without that word or a name are
                        // skipped.
                        foreach (string definition in FunctionalInterfaces.Definitions)
                        {
                            int idx = StringUtility.IndexOf(definition, " interface ");

                            if (idx > -1)
                            {
                                string interfaceName = WordHelper.WordAt(definition, idx + " interface ".Length);

                                if (interfaceName.Length > 0)
                                {
                                    FileHelper.WriteAllText(folder + Path.DirectorySeparatorChar + interfaceName + App.FileExtension, definition, new UTF8Encoding(FileHelper.EmitBom));
                                }
                            }
                        }

                        continue;
                    }

                    if (type == HelperClassType.GeneratedHelper)
                    {
                        text = GeneratedHelper.ClassText;
                    }
                    else
                    {
                        text = helperClasses[type].Text;
                    }

                    // Written files always end with CRLF.
                    if (!StringUtility.EndsWith(text, "\r\n"))
                    {
                        text += "\r\n";
                    }

                    FileHelper.WriteAllText(filePath, text, new UTF8Encoding(FileHelper.EmitBom));
                }
            }
        }

        public static bool AnyUsed
        {
            get
            {
                foreach (HelperClassType type in helperClasses.Keys)
                {
                    if (helperClasses[type].IsUsed)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        private sealed class HelperClass
        {
            private readonly string className;

            public bool IsUsed;

            public string FileName { get; }

            public string Text { get; }

            public HelperClass(string className, string fileName, string text)
            {
                this.className = className;
                FileName = fileName;
                Text = text;
            }

            /// <summary>
            /// Only entries with a class name are registered as types. The functional-interfaces
            /// entry never is, even when RegisterHelperTypes is set.
            /// </summary>
            public void MarkUsed()
            {
                IsUsed = true;

                if (Settings.RegisterHelperTypes && className.Length > 0)
                {
                    TypeRegistry.AddType(className);
                }
            }
        }
    }
}
