/*
 * Runs a second conversion pass over source documents keyed by input path. Each document goes
 * through a fixed chain of static converters and semantic passes, and any non-blank result is
 * written out. After the loop it writes per-namespace global files, a define-constants file and
 * stub classes for each missing path, then package and include output. The static processors are
 * reset at fixed points, and App.cancelPorting is checked between steps to stop early. SetProgress
 * must be called before GenerateOutputFiles because the load text reporter is used without a null
 * check.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace CPlusToJava_Console
{
    public sealed partial class OutputFileGenerator
    {
        /// <summary>
        /// These four reporters are set only through SetProgress; GenerateOutputFiles reports
        /// through loadProgressText.
        /// </summary>
        private IProgress<string> loadProgressText;
        private IProgress<string> conversionProgressText;
        private IProgress<int> loadProgressPercentageCurrent;
        private IProgress<int> conversionProgressPercentageCurrent;
        private readonly string outputDirectory;
        private readonly string outputSubDirectory;
        /// <summary>
        /// The documents' text is keyed by input path. This holds the caller's dictionary itself,
        /// not a copy, so the Clear after the main loop also empties the caller's dictionary.
        /// </summary>
        private readonly Dictionary<string, string> combinedDocuments;
        /// <summary>
        /// This is keyed by input path. WriteOutputFile uses UTF-8 for any path missing from it.
        /// </summary>
        private readonly Dictionary<string, Encoding> inputEncodingsForReuse;
        private readonly Dictionary<string, string> fileSemanticsWithPathKeys;

        public OutputFileGenerator(string outputDir, string subDir, Dictionary<string, string> documents,
            Dictionary<string, Encoding> encodings, Dictionary<string, string> fileSemantics)
        {
            outputDirectory = outputDir;
            outputSubDirectory = subDir;
            combinedDocuments = documents;
            inputEncodingsForReuse = encodings;
            fileSemanticsWithPathKeys = fileSemantics;
        }

        public void SetProgress(IProgress<string> loadProgTxt, IProgress<string> conProgTxt,
            IProgress<int> loadProgNum, IProgress<int> conProgNum)
        {
            loadProgressText = loadProgTxt;
            conversionProgressText = conProgTxt;
            loadProgressPercentageCurrent = loadProgNum;
            conversionProgressPercentageCurrent = conProgNum;
        }

        /// <summary>
        /// This returns 0 once GenerateOutputFiles has finished its main loop and cleared the
        /// documents.
        /// </summary>
        public int DocumentCount => combinedDocuments.Count;

        public void GenerateOutputFiles()
        {
            // The include state is reset once per run, while CrossPlatformReplacementsTree is
            // reset once per document inside the loop.
            IncludeDirectiveProcessor.ResetState();

            // These lists are shared by every WriteOutputFile call in this run: smallFiles records
            // written paths so that later files can avoid extension collisions.
            List<string> includesClass = new List<string>();
            List<string> smallFiles = new List<string>();

            loadProgressText.Report("Second pass");

            foreach (string key in combinedDocuments.Keys)
            {
                CrossPlatformReplacementsTree.ResetState();
                string fileName = System.IO.Path.GetFileName(key);
                string doc = combinedDocuments[key];
                // Any module imports found are placed ahead of the document, wrapped between a
                // start marker line and an end marker line built from ConversionConstants.fpOut.
                string moduleImports = PerformSemanticActions.GetSemantics(doc, fileSemanticsWithPathKeys);
                if (moduleImports.Length > 0)
                    doc = ConversionConstants.fpOut + "Tangible Process Only Start\r\n" + moduleImports + "\r\n" + ConversionConstants.fpOut +
                          "Tangible Process Only End\r\n" + doc;
                List<string> lines = new List<string>(DocTransformUtil.SplitLines(doc));
                // Convert sets this by ref, and the value then feeds the Members semantic pass and
                // HandleMemberStructs.
                bool hasPortingAids = false;
                // The same handler instances go to Convert and to HandleMemberStructs for this
                // document, so any state they hold carries between those steps.
                AngleBracketsHandler angleBracketsHandler = new AngleBracketsHandler();
                NumericTypes numericTypes = new NumericTypes();
                doc = ExtConversions.Convert(lines, false, false, fileName, outputDirectory, ref hasPortingAids,
                    angleBracketsHandler, numericTypes);

                // Returning here skips all remaining documents, the Clear and the global, constant
                // and missing-file outputs.
                if (App.cancelPorting)
                    return;

                doc = ExtConversions.ConvertFunctionCasts(doc, fileName);

                if (App.cancelPorting)
                    return;

                // These four semantic passes do not reassign doc; they run in this fixed order on
                // the same converted text.
                PerformSemanticActions.PerformSemantic(doc, SemanticType.TypesAndStaticMembers, false, false, fileName);

                if (App.cancelPorting)
                    return;

                PerformSemanticActions.PerformSemantic(doc, SemanticType.BaseClasses, false, false, fileName);

                if (App.cancelPorting)
                    return;

                PerformSemanticActions.PerformSemantic(doc, SemanticType.Members, false, hasPortingAids, fileName);

                if (App.cancelPorting)
                    return;

                PerformSemanticActions.PerformSemantic(doc, SemanticType.BaseClassMembers, false, false, fileName);

                if (App.cancelPorting)
                    return;

                doc = MemberStructsProcessor.HandleMemberStructs(doc, false, false, false, hasPortingAids, fileName,
                    angleBracketsHandler, numericTypes);

                if (App.cancelPorting)
                    return;

                // Leading CR and LF characters are stripped so the written file does not open with
                // blank lines.
                doc = NativeCodeHandling.HandleNativeCode(doc, fileName, false).TrimStart(new char[] { '\n', '\r' });

                // A document that is empty or only whitespace after conversion produces no output
                // file.
                if (doc.Trim().Length > 0)
                {
                    WriteOutputFile(doc, outputDirectory, key, outputSubDirectory,
                        inputEncodingsForReuse, smallFiles, includesClass);
                }

                if (App.cancelPorting)
                    return;
            }

            combinedDocuments.Clear();

            if (NewlyAllocatedGlobalState.HasGlobalCConstNamespaces)
            {
                foreach (string globalsNS in NewlyAllocatedGlobalState.GlobalCConstNamespaces)
                {
                    StringBuilder sbGlobalsOut = NewlyAllocatedGlobalState.AppendToSBNamespace(
                        NativeCodeHandling.HandleNativeCode(
                            NewlyAllocatedGlobalState.GetNamespaceCharStack(globalsNS, false), "ConversionGlobals", false)
                        .TrimStart(new char[] { '\n', '\r' }));

                    // With an empty namespace the file is subDir/ConversionGlobals plus the
                    // extension; for namespace "ns" it is subDir/ns/ConversionGlobals plus the
                    // extension.
                    string globalsFileName = globalsNS.Length == 0
                        ? outputSubDirectory + System.IO.Path.DirectorySeparatorChar + "ConversionGlobals" + App.codeFileExt
                        : outputSubDirectory + System.IO.Path.DirectorySeparatorChar + globalsNS +
                          System.IO.Path.DirectorySeparatorChar + "ConversionGlobals" + App.codeFileExt;

                    TextFilesHandler.WriteAllText(globalsFileName, sbGlobalsOut.ToString(),
                        new UTF8Encoding(TextFilesHandler.encodingIfNotSpecified));
                }
            }

            string text = Conversions.DefineConstantsText;
            if (text.Length > 0)
            {
                // This file is written only when the collected define-constants text is non-empty,
                // always as UTF-8.
                string pathDefConst = outputSubDirectory + System.IO.Path.DirectorySeparatorChar + "DefineConstants" + App.codeFileExt;
                text = NativeCodeHandling.HandleNativeCode(text, "DefineConstants", false).TrimStart(new char[] { '\n', '\r' });
                TextFilesHandler.WriteAllText(pathDefConst, text, new UTF8Encoding(TextFilesHandler.encodingIfNotSpecified));
            }

            foreach (string filename in MissingFilesHandler.MissingOriginalPaths)
            {
                // The last dot splits package from class. For "a.b.Foo" this gives "package a.b;"
                // and class Foo. A name with no dot gets no package line, and the whole name
                // becomes the class.
                int packageNameEndIndex = filename.LastIndexOf('.');

                string className;
                string missingFile = "";
                if (packageNameEndIndex > -1)
                {
                    className = filename.Substring(packageNameEndIndex + 1);
                    string packageName = filename.Substring(0, packageNameEndIndex);
                    missingFile += "package " + packageName + ";";
                    missingFile += "\r\n";
                }
                else
                {
                    className = filename;
                }

                missingFile += "\r\n" + "public class " + className;
                missingFile += "\r\n" + "{";
                MissingFilesHandler.AddCodeForMissingFile(ref missingFile, filename, "");
                missingFile += "\r\n" + "}";

                // This built path is passed to WriteOutputFile as the input path, so it also
                // serves as the key for the encoding lookup.
                string pathAllocator = outputDirectory + System.IO.Path.DirectorySeparatorChar + filename + App.codeFileExt;
                missingFile = NativeCodeHandling.HandleNativeCode(missingFile, "", false).TrimStart(new char[] { '\n', '\r' });
                WriteOutputFile(missingFile, outputDirectory, pathAllocator, outputSubDirectory,
                    inputEncodingsForReuse, smallFiles, includesClass);

                if (App.cancelPorting)
                    return;
            }

            // The missing paths are cleared only after every stub has been written; a cancel
            // during the loop leaves them in place.
            MissingFilesHandler.ClearMissingPaths();

            if (Options.Instance.copyrightRemovalForAutoTimeStamps && Options.Instance.copyrightRemovalWarnIfNotFound)
                TextFilesHandler.CheckCopyright(outputSubDirectory);

            string smallFileDir;

            // Small helper classes go into a package subfolder only when a helper package name is
            // configured.
            if (App.HelperClassPackageName.Length > 0)
            {
                smallFileDir = outputSubDirectory + System.IO.Path.DirectorySeparatorChar + ConversionsJava.JavaCSharpCommonStaticCls.SmallClassesPackage;
            }
            else
            {
                smallFileDir = outputSubDirectory;
            }

            IncludeDirectiveProcessor.WritePackageAndInclude(smallFileDir);
        }

        /// <summary>
        /// The text after the last dot is replaced with App.codeFileExt. With extension E,
        /// "dir/Foo.h" becomes "dir/Foo"+E, but if "dir/Foo"+E is already in writtenFiles it
        /// becomes "dir/Foo.h"+E. A path with no dot is left unchanged.
        /// </summary>
        private static void SetOutputExtension(ref string path, List<string> writtenFiles)
        {
            int extensionIndex = path.LastIndexOf('.');
            if (extensionIndex > -1)
            {
                string candidate = path.Substring(0, extensionIndex) + App.codeFileExt;
                if (writtenFiles.Contains(candidate))
                {
                    path = path + App.codeFileExt;
                    return;
                }
                path = candidate;
            }
        }

        private static void WriteOutputFile(string doc, string outputDir, string inputPath, string subDir,
            Dictionary<string, Encoding> encodings, List<string> smallFiles, List<string> includesClass)
        {
            Encoding encoding;
            if (encodings.ContainsKey(inputPath))
                encoding = encodings[inputPath];
            else
                encoding = new UTF8Encoding(TextFilesHandler.encodingIfNotSpecified);

            // In this branch WriteSmallClasses writes into the output folder that mirrors the
            // input folder and reports through writeWholeFile whether the full document still
            // needs writing. The extension is replaced directly, and smallFiles is not consulted
            // or updated.
            if (Options.Instance.copyrightRemovalForAutoTimeStamps)
            {
                string outputPath = DocTransformUtil.GetOutputPath(inputPath, outputDir, subDir, false, true);
                int extensionIndex = outputPath.LastIndexOf('.');
                if (extensionIndex > -1)
                    outputPath = outputPath.Substring(0, extensionIndex) + App.codeFileExt;
                string inputFolder = System.IO.Path.GetDirectoryName(inputPath);
                string outputFolder = DocTransformUtil.GetOutputPath(inputFolder + System.IO.Path.DirectorySeparatorChar,
                    outputDir, subDir, false, true);
                bool writeWholeFile;
                ConversionsJava.JavaCSharpCommonStaticCls.WriteSmallClasses(doc, outputFolder, subDir, includesClass,
                    encoding, out writeWholeFile);
                if (writeWholeFile)
                    TextFilesHandler.WriteAllText(outputPath, doc, encoding);
            }
            else
            {
                // Here each path is recorded in smallFiles after the extension is chosen, so a
                // later input with the same base name keeps its original extension plus
                // App.codeFileExt.
                string outputPath = DocTransformUtil.GetOutputPath(inputPath, outputDir, subDir, false, true);
                SetOutputExtension(ref outputPath, smallFiles);
                smallFiles.Add(outputPath);
                TextFilesHandler.WriteAllText(outputPath, doc, encoding);
            }
        }
    }
}
