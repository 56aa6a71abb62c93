/*
 * Converts C++ sources by first running a textual preprocessing pass that inlines included headers
 * into a growing line list, tracks #define and conditional depth, and strips comments and blank
 * lines. The command-line entry either preprocesses one file and hands it to SingleFileConverter,
 * or walks a whole folder. The folder path first scans non-header sources for includes of
 * same-named headers, then preprocesses non-header files and, in a second call, headers not
 * already inlined, collecting output keyed by path before writing it. ExpandInclude wraps inlined
 * headers in comment marker lines that PreprocessLines reads later to switch its showing and
 * suspended state and to pop the include stack.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

internal static class PreprocessorCode
{
	/// <summary>
	/// Normalizes the text, splits it into lines and joins continuation lines, then runs
	/// PreprocessLines with no project-header list. The removed-line count is discarded;
	/// returnToCaller comes back true once any #include directive was met.
	/// </summary>
	public static string Preprocess(string @in, string filenameWithExt, string dirOfCSSource, out bool returnToCaller)
	{
		string copy = @in;
		TextPreparation.Prepare(ref copy);

		List<string> fileLines = new List<string>(StringUtils.SplitLines(copy));
		PreprocessorDirectives.RemoveLineContinuations(fileLines);

		int numLastLinesToIgnore;
		return PreprocessLines(fileLines, out numLastLinesToIgnore, filenameWithExt, dirOfCSSource, null, out returnToCaller);
	}

	/// <summary>
	/// Acts only when exactly two arguments count: the first is an existing source folder or file,
	/// the second the destination folder. When uniqueIncClassesOptionInvalid is true the last
	/// argument is not counted, so three raw arguments qualify. Any other count, or a first
	/// argument that is neither an existing folder nor file, produces no output.
	/// </summary>
	public static void ConvertFromCommandLine(string[] commandLineArgs, bool uniqueIncClassesOptionInvalid)
	{
		int numArgsToCheck;
		if (uniqueIncClassesOptionInvalid)
		{
			numArgsToCheck = commandLineArgs.Length - 1;
		}
		else
		{
			numArgsToCheck = commandLineArgs.Length;
		}

		if (numArgsToCheck == 2)
		{
			if (Directory.Exists(commandLineArgs[0].Trim())) // source folder
			{
				string srcFolder = Path.GetFullPath(commandLineArgs[0].Trim());
				string destFolder = Path.GetFullPath(commandLineArgs[1].Trim()); // destination folder
				ConvertFolder(srcFolder, destFolder, true);

				return;
			}

			if (File.Exists(commandLineArgs[0].Trim())) // single source file
			{
				string srcFile = Path.GetFullPath(commandLineArgs[0].Trim());
				string destFolder = Path.GetFullPath(commandLineArgs[1].Trim()); // destination folder
				// Set before preprocessing because ExpandInclude searches this folder first when
				// resolving headers.
				RecentFolders.prevCPlusCPlusDir = Path.GetDirectoryName(srcFile);

				string fileContents;
				FileUtils.ReadFile(srcFile, out fileContents);
				string filename = Path.GetFileName(srcFile);
				string dirOfCPlusPlusSource = Path.GetDirectoryName(srcFile);
				bool returnToCaller;
				fileContents = Preprocess(fileContents, filename, dirOfCPlusPlusSource, out returnToCaller);
				if (App.CancelRequested)
				{
					return;
				}
				string fileConverted, messagesSummary;
				bool preprocessorDirectivePresent;
				// The include flag from preprocessing is passed on to the converter together with
				// the console message callback.
				SingleFileConverter.Convert(fileContents, Path.GetFileName(srcFile), Path.GetDirectoryName(srcFile), DisplayMessage, returnToCaller, out fileConverted, out messagesSummary, out preprocessorDirectivePresent);

				if (messagesSummary.Length > 0)
				{
					Console.WriteLine(messagesSummary);
				}

				// A whitespace-only result is treated as nothing to save.
				if (fileConverted.Trim().Length == 0)
				{
					Console.WriteLine("There are no conversion results to save at this time.");
					return;
				}

				SingleFileConverter.Save(destFolder, fileConverted);

				Console.WriteLine(ConverterSingle.CompletedMessage);
			}
		}
	}

	private static void DisplayMessage(ConversionMessage msg)
	{
		msg.Display();
	}

	/// <summary>
	/// Returns false on a missing source folder, a destination that cannot be prepared, no source
	/// files with a configured extension, C++/CLI input, or cancellation; true after the results
	/// are written and any other files copied.
	/// </summary>
	public static bool ConvertFolder(string srcFolder, string destFolder, bool displayMessages)
	{
		if (!Directory.Exists(srcFolder))
		{
			Console.WriteLine("The C++ source folder specified could not be found.");
			return false;
		}
		string errorMessage;
		if (!FileUtils.PrepareDestinationFolder(destFolder, srcFolder, out errorMessage))
		{
			Console.WriteLine(errorMessage);
			return false;
		}

		ConverterSingle.Reset();

		List<string> fileList = new List<string>();
		foreach (string ext in Options.Conversion.SourceExtensions)
		{
			FileUtils.GetFiles(srcFolder, "*" + ext, fileList);
		}

		if (fileList.Count == 0)
		{
			Console.WriteLine("No C++ source files were found in the folder specified.  The source specified was " + srcFolder + ".");
			return false;
		}

		// Cleared once per folder run so that definitions cached during an earlier conversion are
		// not reused for this one.
		DefinitionCache.Clear();

		bool willExitMethod = false;
		List<string> createdConvertedFiles = new List<string>();

		// Files created here are recorded in createdConvertedFiles, which CleanUpCreatedFiles
		// receives after the results are written.
		FileUtils.CopyFolderStructure(srcFolder, destFolder, srcFolder, destFolder, createdConvertedFiles);

		RecentFolders.prevConvDir = srcFolder;
		List<string> includedProjectFilenames = new List<string>();
		// For each non-header source, every #include whose name without extension equals the
		// source's own name, ignoring case, is stored upper-cased. Example: foo.cpp containing
		// #include "Foo.h" adds FOO; ExpandInclude can then treat that header as process-only.
		if (Options.Conversion.IncludeProjectHeaders || Options.Conversion.QuotedIncludesOnly)
		{
			for (int f = 0; f < fileList.Count; f++)
			{
				string filepath = fileList[f];
				if (HeaderFiles.IsHeaderFile(filepath))
				{
					continue;
				}
				string fileText;
				FileUtils.ReadFile(filepath, out fileText);
				int i = -1;
				// The search start comes from the loop condition, so each continue below still
				// moves past the current match.
				while ((i = StringUtils.IndexOfWord(fileText, "#include", i + 1, true)) > -1)
				{
					if (App.CancelRequested)
					{
						return false;
					}
					int quoteIndex = i + "#include".Length;
					string includedFile;
					// The first non-whitespace character after the directive picks the form; angle
					// includes are skipped under QuotedIncludesOnly, and anything else, such as a
					// macro name, is skipped.
					char firstQuoteType = StringUtils.NextNonWhitespaceChar(fileText, quoteIndex);
					if (firstQuoteType == '<')
					{
						if (Options.Conversion.QuotedIncludesOnly)
						{
							continue;
						}
						int startQuoteIndex = fileText.IndexOf('<', quoteIndex);
						int endQuoteIndex = fileText.IndexOf('>', startQuoteIndex + 1);
						if (endQuoteIndex == -1)
						{
							continue;
						}
						includedFile = fileText.Substring(startQuoteIndex + 1, endQuoteIndex - startQuoteIndex - 1).Trim();
					}
					else if (firstQuoteType == '"')
					{
						int startQuoteIndex = fileText.IndexOf('"', quoteIndex);
						int endQuoteIndex = fileText.IndexOf('"', startQuoteIndex + 1);
						if (endQuoteIndex == -1)
						{
							continue;
						}
						includedFile = fileText.Substring(startQuoteIndex + 1, endQuoteIndex - startQuoteIndex - 1).Trim();
					}
					else
					{
						continue;
					}

					// Names without a dot are never matched to the source file.
					if (includedFile.IndexOf('.') > -1)
					{
						HeaderFiles.SplitFileName(includedFile, out string filenameWithoutExt, out _);
						string filenameOnly = new FileInfo(filepath).Name;
						int dotOffset = filenameOnly.LastIndexOf('.');
						if (dotOffset > -1)
						{
							string filePathMinusExt = filenameOnly.Substring(0, dotOffset);
							if (string.Equals(filePathMinusExt, filenameWithoutExt, StringComparison.OrdinalIgnoreCase))
							{
								includedProjectFilenames.Add(filenameWithoutExt.ToUpper());
							}
						}
					}
				} // while
			}
		}

		Dictionary<string, System.Text.Encoding> filesEncodings = new Dictionary<string, System.Text.Encoding>();
		Dictionary<string, string> convertedFiles = new Dictionary<string, string>();

		int totalNumLinesToConvert = 0;
		// The first call handles only non-header files; the second handles only headers that no
		// earlier include marked as included. Both fill the same encoding and output dictionaries,
		// and the second runs only if the first did not ask to stop.
		PreprocessFiles(srcFolder, fileList, false, filesEncodings, convertedFiles, ref totalNumLinesToConvert, out willExitMethod, includedProjectFilenames);
		if (!willExitMethod)
		{
			PreprocessFiles(srcFolder, fileList, true, filesEncodings, convertedFiles, ref totalNumLinesToConvert, out willExitMethod, includedProjectFilenames);
		}
		if (!willExitMethod)
		{
			Dictionary<string, string> messages;
			PreprocessorDirectives.CollectMessages(convertedFiles, out messages);
			// This call saves the results to the destination folder.
			ConvertedFilesWriter cs = new ConvertedFilesWriter(srcFolder, destFolder, convertedFiles, filesEncodings, messages);
			cs.Write(new Progress<string>(ConsoleCommon.ReportProgress), null, null, null);
			cs.Complete();
			FileUtils.CleanUpCreatedFiles(destFolder, createdConvertedFiles);
		}

		// Cancellation is checked after writing, so partial results may already be on disk.
		if (App.CancelRequested)
		{
			Console.WriteLine("The conversion was cancelled.");
			return false;
		}

		string commentsList;
		if (MessagesSummary.TryGetCommentsList(out commentsList))
		{
			Console.WriteLine(commentsList);
		}

		if (!willExitMethod)
		{
			ConverterSingle.GetMessageCounts(out int numComments, out int numNotes, out int numWarnings);
			ConversionHistory.RecordConversion(srcFolder, destFolder, numComments, numNotes, numWarnings);

			// Copies every file that was not a converted source, skipping project and solution
			// files by extension, into the mirrored destination path.
			if (Options.Output.CopyOtherFiles)
			{
				List<string> unparsedFiles = new List<string>();
				FileUtils.GetFiles(srcFolder, "*.*", unparsedFiles);
				for (int f = 0; f < unparsedFiles.Count; f++)
				{
					string currDir = unparsedFiles[f];
					if (FileUtils.ContainsPath(fileList, currDir))
					{
						continue;
					}
					FileInfo fi = new FileInfo(currDir);
					if (string.Equals(fi.Extension, ".vcxproj", StringComparison.OrdinalIgnoreCase) || string.Equals(fi.Extension, ".sln", StringComparison.OrdinalIgnoreCase) || string.Equals(fi.Extension, ".suo", StringComparison.OrdinalIgnoreCase) || string.Equals(fi.Extension, ".user", StringComparison.OrdinalIgnoreCase) || string.Equals(fi.Extension, ".filters", StringComparison.OrdinalIgnoreCase))
					{
						continue;
					}

					string convPath = StringUtils.ConvertPath(currDir, srcFolder, destFolder, false, true);
                    // Copying happens only when the mapped path differs from the source path,
                    // ignoring case, so a file is never copied onto itself.
                    if (!string.Equals(convPath, unparsedFiles[f], StringComparison.OrdinalIgnoreCase))
					{
						FileInfo fi2 = new FileInfo(convPath);
						fi2.Directory.Create();
						FileUtils.CopyFile(currDir, convPath);
					}
				}
			}
		}
		if (willExitMethod)
		{
			return false;
		}
		Console.WriteLine(ConverterSingle.CompletedMessage);
		return true;
	}

	/// <summary>
	/// Each standard name found in fileStrings is removed; List.Contains and Remove use the default
	/// string comparison, so matching is case-sensitive.
	/// </summary>
	public static void RemoveStandardHeaderFilenames(List<string> fileStrings, IReadOnlyList<string> standardHeaderFilenames)
	{
		foreach (string filename in standardHeaderFilenames)
		{
			if (fileStrings.Contains(filename))
			{
				fileStrings.Remove(filename);
			}
		}
	}

	/// <summary>
	/// With doSecondPass false only non-header files are processed; with it true only headers not
	/// already marked as included. Stops early on C++/CLI input or cancellation, setting
	/// willExitMethod.
	/// </summary>
	private static void PreprocessFiles(string srcFolder, List<string> fileList, bool doSecondPass, Dictionary<string, System.Text.Encoding> filesEncodings, Dictionary<string, string> convertedFiles, ref int totalNumLinesToConvert, out bool willExitMethod, List<string> includedProjectFilenames)
	{
		willExitMethod = false;
		if (doSecondPass)
		{
			Console.WriteLine("First pass...");
		}

		for (int f = 0; f < fileList.Count; f++)
		{
			string filepath = fileList[f];

			if (HeaderFiles.IsHeaderFile(filepath))
			{
				if (!doSecondPass)
				{
					continue;
				}
				// Headers inlined during the first pass were marked by ExpandInclude and are not
				// converted again on their own.
				if (HeaderFiles.WasIncluded(HeaderFiles.GetIncludeName(filepath, out _)))
				{
					continue;
				}
			}
			else if (doSecondPass)
			{
				continue;
			}

			string fileText;
			System.Text.Encoding textEncoding;
			FileUtils.ReadFile(filepath, out fileText, out textEncoding);
			// Dictionary.Add throws on a repeated key; the two passes pick disjoint files, so a
			// path listed once in fileList is added once.
			filesEncodings.Add(filepath, textEncoding);
			FileInfo fi = new FileInfo(filepath);
			// Updated per file so include lookups in ExpandInclude start from this file's folder.
			RecentFolders.prevCPlusCPlusDir = fi.DirectoryName;
			string filenameWithExt = fi.Name;

			// C++/CLI input aborts the whole folder conversion, not just this file.
			if (PreprocessorDirectives.IsCppCli(fileText, out _))
			{
				Console.WriteLine("C++/CLI code is not handled by this converter.");
				willExitMethod = true;
				return;
			}

			TextPreparation.Prepare(ref fileText);
			List<string> fileLines = new List<string>(StringUtils.SplitLines(fileText));
			PreprocessorDirectives.RemoveLineContinuations(fileLines);

			int numLinesToConvert;
			bool preprocessorDirectivePresent;
			string convertedFileStr;
			convertedFileStr = PreprocessLines(fileLines, out numLinesToConvert, filenameWithExt, srcFolder, includedProjectFilenames, out preprocessorDirectivePresent);
			if (App.CancelRequested)
			{
				willExitMethod = true;
				return;
			}
			totalNumLinesToConvert += numLinesToConvert;
			// Empty outputs are not stored, so no file is written for them.
			if (convertedFileStr.Trim().Length > 0)
			{
				convertedFiles.Add(filepath, convertedFileStr);
			}
		} // for
	}

	/// <summary>
	/// Walks fileLines by index while the list grows, because include expansion and directive
	/// splitting insert lines right after the current one. Each line has its comment removed,
	/// directives normalized and defines recorded, then is appended to the output with CRLF
	/// separators and its removed comment re-attached. Marker lines inserted by ExpandInclude
	/// switch showingCode and suspendingCode. numLinesRemoved is the final line count minus blank
	/// lines removed outside shown regions, lines shown and comment-prefixed lines; example: 100
	/// lines, 10 blank, 20 shown, 5 comment lines gives 65.
	/// </summary>
	private static string PreprocessLines(List<string> fileLines, out int numLinesRemoved, string filenameWithExt, string dirOfCSSource, List<string> includedProjectFilenames, out bool returnToCaller)
	{
		returnToCaller = false;
		int t1 = Environment.TickCount;
		// Receives each define with the current conditional depth and is told at every #elif,
		// #else and #endif which depth's branch ends.
		DefineTracker preprocessorIfDirectiveToRemove = new DefineTracker();
		numLinesRemoved = 0;
		int numOpenedConditionals = 0;
		StringBuilder newOutput = new StringBuilder("");
		int numBlankLinesRemoved = 0;
		int numCommentLinesRemoved = 0;
		bool showingCode = false;
		bool suspendingCode = false;
		bool processOnlyEnd = false;
		int linesShown = 0;
		Stack<System.IO.FileInfo> includedFileSource = new Stack<System.IO.FileInfo>();
		bool isLastIfdef = false;
		bool doDebugTimings = DebugTimings.Enabled;
		string prevLine = "";

		// using fileLines.Count instead of fileLines.Length as new lines are being inserted.
		int k = -1;
		// The bound is re-read each iteration, so lines inserted after k are visited in turn.
		while (k < fileLines.Count - 1)
		{
			if (App.CancelRequested)
			{
				return "";
			}
			ConverterSingle.CheckProgress();
			string lastCommentsRemoved = "";
			try
			{
				k++;
				int tempK = k;
				string currLine = fileLines[k].TrimEnd(new char[] {'\r', '\u200B'}); // get rid of trailing \r in case a line doesn't have a carriage return.
				// "ignore" is the sentinel written by ExpandInclude and by the blank-line step
				// below; such lines produce no output.
				if (currLine == "ignore")
				{
					continue;
				}
				// An embedded CR splits the line: the rest is inserted as the next line and
				// processed on its own, e.g. "a\rb" yields "a" now and "b" next.
				int indexOfNewline1 = currLine.IndexOf('\r');
				if (indexOfNewline1 > -1)
				{
					tempK++;
					fileLines.Insert(tempK, currLine.Substring(indexOfNewline1 + 1));
					currLine = currLine.Substring(0, indexOfNewline1);
				}

				if (doDebugTimings)
				{
					DebugTimings.LogLine(currLine, "PreprocessorPass", filenameWithExt, false);
				}


				// Reset per line so only the end-marker line turns showingCode off, and only after
				// that line has been appended.
				processOnlyEnd = false;

				// begin
				if (!showingCode && TextMatching.IsMarkerLine(currLine, "Tangible Process Only Start"))
				{
					showingCode = true;
				}
				else if (suspendingCode && TextMatching.IsMarkerLine(currLine, "Tangible Process Only Suspend End"))
				{
					suspendingCode = false;
					showingCode = true;
				}
				// end
				else if (showingCode && TextMatching.IsMarkerLine(currLine, "Tangible Process Only End"))
				{
					processOnlyEnd = true;
				}
				// temporarily suspend processing
				else if (showingCode && currLine.EndsWith("Tangible Process Only Suspend Start"))
				{
					showingCode = false;
					suspendingCode = true;
				}
				// end of included header file, pop source directory
				else if (TextMatching.IsMarkerLine(currLine, "Tangible Header File End"))
				{
					if (includedFileSource.Count > 0)
					{
						includedFileSource.Pop();
					}
					continue;
				}

				if (showingCode)
				{
					linesShown++;
				}

				// Lines already starting with the comment prefix are counted but still written
				// unchanged.
				if (StringUtils.StartsWithAt(currLine, 0, Comments.Prefix, true, true))
				{
					numCommentLinesRemoved++;
				}
				else
				{
					// The original line is kept so the catch block can echo it if conversion
					// fails.
					prevLine = currLine;
					Comments.Remove(ref currLine, out lastCommentsRemoved);

					if (currLine.Trim().Length == 0)
					{
						if (!showingCode)
						{
							numBlankLinesRemoved++;
						}
					}
					else if (currLine.Trim().Trim(new char[] {'\0'}).Length == 0) // lines holding only null characters
					{
						currLine = "";
						if (!showingCode)
						{
							numBlankLinesRemoved++;
						}
					}
					else
					{
						// The flag set by HandleFunctionMacro on the previous line is captured
						// here and passed to AddDefine for this line.
						bool wasLastIfdef = isLastIfdef;
						isLastIfdef = false;
						bool isErrorDirective = false;

						if (StringUtils.StartsWithAt(currLine, 0, '#', true))
						{
							// remove spaces between '#' and the directive name
							while (StringUtils.StartsWithAt(currLine, 0, "# ", true, true))
							{
								currLine = StringUtils.Replace(currLine, "# ", "#", false, true);
							}
							currLine = StringUtils.ReplaceWord(currLine, "_DEBUG", "DEBUG", true, true);

							if (currLine.Trim() == "#pragma once")
							{
								continue;
							}

							// A #define that appears after other text is moved onto its own line
							// below, keeping the indentation; the loop repeats for several.
							while (StringUtils.IndexOfToken(currLine.TrimStart(), "#define", -1, true) > 0)
							{
								int offset = StringUtils.IndexOfToken(currLine, "#define", -1, true);
								// move the #define to its own line
								fileLines.Insert(k + 1, StringUtils.GetLeadingWhitespace(currLine) + currLine.Substring(offset).Trim());
								currLine = currLine.Substring(0, offset).TrimEnd();
								prevLine = currLine;
							}

							bool handled;
							// When a splitter handles the line it has inserted replacement lines
							// after k, so the current line is skipped.
							DirectiveSplitter.SplitConditional(currLine, fileLines, k, out handled);
							if (handled)
							{
								continue;
							}
							DirectiveSplitter.SplitDefine(currLine, fileLines, k, out handled);
							if (handled)
							{
								continue;
							}

							if (PreprocessorDirectives.HandleFunctionMacro(currLine, fileLines, k, ref isLastIfdef))
							{
								continue;
							}

							StringUtils.NormalizeDirective(ref currLine);
							if (StringUtils.StartsWithAt(currLine, 0, "#include", true, true))
							{
								// Macros are expanded before resolving, so an include named
								// through a macro can be found.
								returnToCaller = true;
								bool removed;
								preprocessorIfDirectiveToRemove.ExpandMacros(ref currLine, null, out removed);
								bool dirToStdVersion;
								preprocessorIfDirectiveToRemove.ExpandFunctionMacros(ref currLine, null, out dirToStdVersion);
								currLine = currLine.Replace("TangibleTempFlag_", "");
								bool willExitMethod;

								ExpandInclude(ref currLine, fileLines, k, filenameWithExt, dirOfCSSource, showingCode, includedFileSource, out willExitMethod, false, includedProjectFilenames);
								if (willExitMethod)
								{
									App.EndConversion(out bool _);

									return "";
								}
								// The directive was inlined or dropped; a blank line right after
								// it is also marked ignore so no empty gap is left.
								if (currLine == "ignore")
								{
									if (k + 1 < fileLines.Count && fileLines[k + 1].Trim().Length == 0)
									{
										fileLines[k + 1] = "ignore";
									}
									continue;
								}
							}
							else if (currLine.Trim() == "#if 0" || currLine.Trim() == "#elif 0")
							{
								Comments.RemoveIfZeroBlock(fileLines, k);
							}
							else if (StringUtils.StartsWithAt(currLine, 0, "#error", true, true))
							{
								isErrorDirective = true;
							}

							if (!isErrorDirective)
							{
								// The prefix match also counts #ifdef and #ifndef as opened
								// conditionals.
								if (StringUtils.StartsWithAt(currLine, 0, "#if", true, true))
								{
									numOpenedConditionals++;
								}
								else if (StringUtils.StartsWithAt(currLine, 0, "#elif", true, true) || currLine.Trim() == "#else")
								{
									preprocessorIfDirectiveToRemove.EndBranch(numOpenedConditionals);
									preprocessorIfDirectiveToRemove.RestoreBranch(numOpenedConditionals);
								}
								else if (StringUtils.StartsWithAt(currLine, 0, "#endif", true, true))
								{
									preprocessorIfDirectiveToRemove.EndBranch(numOpenedConditionals);
									preprocessorIfDirectiveToRemove.RestoreBranch(numOpenedConditionals);
									numOpenedConditionals--;
								}

								// Example: "#define MAX 10" gives defVal "MAX 10", defName "MAX"
								// and value "10"; "#define FLAG" is added with an empty value.
								if (StringUtils.StartsWithAt(currLine, 0, "#define ", true, true))
								{
									int defIndex = TextMatching.IndexOfToken(currLine, "#define ");
									string defVal = currLine.Substring(defIndex + "#define ".Length).Trim();
									string defName = Identifiers.ReadIdentifier(defVal, 0);
									if (!PreprocessorDirectives.HandleSpecialDefine(defVal, defName, preprocessorIfDirectiveToRemove, showingCode, numOpenedConditionals, true))
									{
										if (defVal == defName)
										{
											preprocessorIfDirectiveToRemove.AddDefine(defName, "", showingCode, numOpenedConditionals, false, wasLastIfdef);
										}
										else
										{
											string valSubstr = defVal.Substring(defName.Length).Trim();
											if (valSubstr.Length > 0)
											{
												preprocessorIfDirectiveToRemove.AddDefine(defName, valSubstr, showingCode, numOpenedConditionals, true, wasLastIfdef);
											}
										}
									}
								}
							}
						}

						// #error lines keep the temporary flag prefix; all others have it removed.
						if (!isErrorDirective)
						{
							currLine = currLine.Replace("TangibleTempFlag_", "");
						}
					}
				}

				if (showingCode)
				{
					if (processOnlyEnd)
					{
						showingCode = false;
					}
				}
				ConverterSingle.FlushPendingComments(newOutput);
				// The separator goes only between lines, so the output has no leading line break.
				if (newOutput.Length == 0)
				{
					newOutput.Append(currLine);
				}
				else
				{
					newOutput.Append("\r\n" + currLine);
				}
				if (lastCommentsRemoved.Length > 0)
				{
					newOutput.Append(" " + Comments.Prefix + lastCommentsRemoved);
					lastCommentsRemoved = "";
				}
			}
			catch
			{
				if (!showingCode)
				{
					ConverterSingle.AddComment(newOutput, CommentKind.Task, "The following line could not be converted:");
					newOutput.Append("\r\n" + prevLine);
				}
			}
		}

		numLinesRemoved = (fileLines.Count) - (numBlankLinesRemoved + linesShown + numCommentLinesRemoved);

		if (doDebugTimings)
		{
			DebugTimings.LogElapsed(filenameWithExt, Environment.TickCount - t1, "PP");
		}

		return newOutput.ToString();
	}

	/// <summary>
	/// Resolves the #include in lineContents and, when a file is found, inserts its lines after
	/// fileIndex in newConverted wrapped in marker comments, then sets lineContents to "ignore" so
	/// the directive line itself is not output. Headers without an extension, ignored, standard,
	/// already on the include stack or recursive are also turned into "ignore"; unsupported ones,
	/// and unfound ones unless KeepUnfoundIncludes, are commented out with a message.
	/// </summary>
	private static void ExpandInclude(ref string lineContents, List<string> newConverted, int fileIndex, string filenameWithExt, string dirOfCSSource, bool doingConvFolder, Stack<System.IO.FileInfo> includedFileSource, out bool willExitMethod, bool isLastIfdef, List<string> includedProjectFilenames)
	{
		willExitMethod = false;
		if (StringUtils.StartsWithAt(lineContents, 0, "#include", true, true))
		{
			string includedFile = lineContents.Trim().Substring("#include".Length).Trim();
            // No dot means no extension, e.g. <vector>, and such includes are dropped.
            if (includedFile.IndexOf('.') == -1)
            {
				lineContents = "ignore";
                // if the included file has no extension, ignore the line.
				return;
            }

            string filenameMinusExt;
            int offset = filenameWithExt.LastIndexOf('.');
            if (offset > -1)
            {
                filenameMinusExt = filenameWithExt.Substring(0, offset); // chop off extension
            }
            else
            {
                filenameMinusExt = filenameWithExt;
            }

            // Strips the first and last characters, the quotes or angle brackets: "\"util.h\""
            // becomes util.h.
            includedFile = includedFile.Substring(1, includedFile.Length - 2).Trim();
            HeaderFiles.SplitFileName(includedFile, out string specifiedFilenameWithoutExt, out _);
			
            if (HeaderFiles.IsIgnoredHeader(specifiedFilenameWithoutExt))
            {
				lineContents = "ignore";
                return;
            }

			if (HeaderFiles.IsUnsupportedHeader(includedFile))
			{
				ConverterSingle.AddMessage(MessageKind.FollowingIncludeDirectiveIgnored);
				lineContents = Comments.CommentOutLine(lineContents);

				return;
			}

			// Compares the bare file names of headers still being expanded, so a header that
			// includes itself through the chain is dropped.
			if (includedFileSource.Count > 0)
			{
				System.IO.FileInfo[] includedFileSourceAsArr = new System.IO.FileInfo[includedFileSource.Count];
				includedFileSource.CopyTo(includedFileSourceAsArr, 0);
				for (int p = 0; p < includedFileSourceAsArr.Length; p++)
				{
					if (includedFileSourceAsArr[p].Name == includedFile)
					{
						lineContents = "ignore";
						return;
					}
				}
			}

			bool matchingProjectFilename = string.Equals(filenameMinusExt, specifiedFilenameWithoutExt, StringComparison.OrdinalIgnoreCase);
			string includeFileName = HeaderFiles.GetIncludeName(includedFile, out string isPrecompiledHeaderOverrideName);
			bool isPrecompiledHeaderOverride = !string.IsNullOrEmpty(isPrecompiledHeaderOverrideName);

			// Search order: last C++ folder, folder of the innermost included header, last
			// conversion folder, last header folder, then the path as written, a ".." path
			// relative to dirOfCSSource, the project include folders searched recursively, and
			// finally any file whose name starts with the include name.
			bool includedFileFound = HeaderFiles.TryFindFile(RecentFolders.prevCPlusCPlusDir, includedFile, isPrecompiledHeaderOverride, isPrecompiledHeaderOverrideName, includeFileName, out string includedFilePath);
			if (!includedFileFound && includedFileSource.Count > 0)
			{
				includedFileFound = HeaderFiles.TryFindFile(includedFileSource.Peek().DirectoryName, includedFile, isPrecompiledHeaderOverride, isPrecompiledHeaderOverrideName, includeFileName, out includedFilePath);
			}
			if (!includedFileFound)
			{
				includedFileFound = HeaderFiles.TryFindFile(RecentFolders.prevConvDir, includedFile, isPrecompiledHeaderOverride, isPrecompiledHeaderOverrideName, includeFileName, out includedFilePath);
			}
			if (!includedFileFound)
			{
				includedFileFound = HeaderFiles.TryFindFile(RecentFolders.prevHeaderDir, includedFile, isPrecompiledHeaderOverride, isPrecompiledHeaderOverrideName, includeFileName, out includedFilePath);
			}

			// standard header file check # 1
			if (!includedFileFound)
			{
				if (includedFile.IndexOf('/') > -1 || includedFile.Contains("\\"))
				{
					// just checking the file path as specified
					if (HeaderFiles.IsStandardHeader(includedFile))
					{
						lineContents = "ignore";
						return;
					}
					if (System.IO.File.Exists(includedFile))
					{
						includedFilePath = includedFile;
						includedFileFound = true;
					}
				}
			}
			// relative includes starting with ".." are resolved against the source folder.
			if (!includedFileFound && dirOfCSSource.Length > 0)
			{
				if (TextMatching.StartsWithText(includedFile, ".."))
				{
					string newComb = System.IO.Path.GetFullPath(System.IO.Path.Combine(dirOfCSSource, includedFile));
					if (newComb.Length > 0 && System.IO.File.Exists(newComb))
					{
						includedFileFound = true;
						includedFilePath = newComb;
					}
				}
			}

			// standard header file check # 2
			if (!includedFileFound)
			{
				foreach (string currIncDir in ProjectSettings.IncludeDirectories)
				{
					string dirToSearch = currIncDir.TrimEnd('\\').TrimEnd('/');

					if (TextMatching.StartsWithText(dirToSearch, ".."))
					{
						dirToSearch = System.IO.Path.GetFullPath(System.IO.Path.Combine(dirOfCSSource, dirToSearch));
					}

					if (System.IO.Directory.Exists(dirToSearch))
					{
						if (TextMatching.StartsWithText(includedFile, ".."))
						{
							string newComb = System.IO.Path.GetFullPath(System.IO.Path.Combine(dirToSearch, includedFile));
							if (newComb.Length > 0 && System.IO.File.Exists(newComb))
							{
								includedFileFound = true;
								includedFilePath = newComb;
								break;
							}
						}

						if (!includedFileFound)
						{
							// Searches subfolders too and takes the first hit returned.
							string[] filesFound = System.IO.Directory.GetFiles(dirToSearch, includeFileName, System.IO.SearchOption.AllDirectories);
							if (filesFound != null && filesFound.Length > 0)
							{
								includedFileFound = true;
								includedFilePath = filesFound[0];
								break;
							}
							else
							{
								includedFilePath = "";
							}
						}
					}
				}
			}

			if (!includedFileFound) // try to find a file whose name starts with the include name
			{
				includedFilePath = HeaderFiles.FindFileStartingWith(includeFileName);

				if (includedFilePath.Length > 0)
				{
					includedFileFound = true;
				}
			}
			if (!includedFileFound && !Options.Conversion.KeepUnfoundIncludes)
			{
				ConverterSingle.AddMessage(MessageKind.FollowingIncludeDirectiveIgnored);
				lineContents = Comments.CommentOutLine(lineContents);
				return;
			}

			// With KeepUnfoundIncludes set, an unfound include stays in the output unchanged.
			if (!includedFileFound)
			{
				return;
			}

			if (includedFileFound)
			{
				if (HeaderFiles.IsStandardHeader(includedFilePath))
				{
					lineContents = "ignore";
					return;
				}

			}

			// Recursive includes are dropped; otherwise the pair is recorded with the path
			// upper-cased for later checks.
			if (HeaderFiles.IsRecursiveInclude(filenameMinusExt, includedFilePath))
			{
				lineContents = "ignore";
				return;
			}

            HeaderFiles.RecordInclude(filenameMinusExt, includedFilePath.ToUpper());

			// processOnly wraps the header in process-only markers, suspendProcessing in suspend
			// markers; markIncluded registers the header so the second folder pass does not
			// convert it again.
			bool markIncluded = false;
			bool suspendProcessing = false;
			bool processOnly = false;
			if (doingConvFolder)
			{
				if (matchingProjectFilename)
				{
					suspendProcessing = true;
					markIncluded = true;
				}
			}
			else if (HeaderFiles.IsProcessOnly(includeFileName))
			{
				processOnly = true;
			}
			else if (matchingProjectFilename || isLastIfdef)
			{
				markIncluded = true;
			}
			else if (Options.Conversion.IncludeProjectHeaders || Options.Conversion.QuotedIncludesOnly || filenameWithExt.Length == 0)
			{
				if (includedProjectFilenames != null && includedProjectFilenames.Contains(specifiedFilenameWithoutExt.ToUpper()))
				{
					processOnly = true;
				}
				else if (HeaderFiles.WasIncluded(includeFileName))
				{
					processOnly = true;
				}
				else
				{
					markIncluded = true;
				}
			}
			else
			{
				processOnly = true;
			}

			if (markIncluded)
			{
				HeaderFiles.MarkIncluded(includeFileName);
			}

			FileInfo newFile = new FileInfo(includedFilePath);
			// Pushed before its lines are processed so nested includes search its folder; popped
			// when the header-end marker is read.
			includedFileSource.Push(newFile);
			FileUtils.ReadFile(includedFilePath, out string includedFileContents);
			TextPreparation.Prepare(ref includedFileContents);
			List<string> includedFileLines = new List<string>(StringUtils.SplitLines(includedFileContents));
			PreprocessorDirectives.RemoveLineContinuations(includedFileLines);

			// Each insert goes one past the previous; example: fileIndex 5 with processOnly puts
			// the start marker at 6, three header lines at 7 to 9, the end marker at 10 and the
			// header-end marker at 11.
			int numToAdd = 0;
			if (processOnly)
			{
				numToAdd++;
				newConverted.Insert(fileIndex + numToAdd, Comments.Prefix + "Tangible Process Only Start");
			}
			else if (suspendProcessing)
			{
				numToAdd++;
				newConverted.Insert(fileIndex + numToAdd, Comments.Prefix + "Tangible Process Only Suspend Start");
			}

			if (Options.Conversion.MarkOriginalFiles && !processOnly)
			{
				numToAdd++;
				newConverted.Insert(fileIndex + numToAdd, Comments.Prefix + "Tangible Original File Option Start:" + includedFile);
			}

			for (int p = 0; p < includedFileLines.Count; p++)
			{
				includedFileLines[p] = includedFileLines[p].TrimEnd(new char[] {'\r'});
				numToAdd++;
				newConverted.Insert(fileIndex + numToAdd, includedFileLines[p]);
			}

			if (processOnly)
			{
				numToAdd++;
				newConverted.Insert(fileIndex + numToAdd, Comments.Prefix + "Tangible Process Only End");
			}
			else if (suspendProcessing)
			{
				numToAdd++;
				newConverted.Insert(fileIndex + numToAdd, Comments.Prefix + "Tangible Process Only Suspend End");
			}

			numToAdd++;
			newConverted.Insert(fileIndex + numToAdd, Comments.Prefix + "Tangible Header File End");

			// The original-file end marker is placed after the header-end marker.
			if (Options.Conversion.MarkOriginalFiles && !processOnly)
			{
				numToAdd++;
				newConverted.Insert(fileIndex + numToAdd, Comments.Prefix + "Tangible Original File Option End:" + includedFile);
			}
			lineContents = "ignore";
		}
	}
}
