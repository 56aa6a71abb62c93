/*
 * Loads code into a RichTextBox and colors it, and provides shared helpers for the application's
 * windows: a shared main form reference, a nested wait-cursor counter, a busy flag for code
 * conversion, launchers for help, web pages and folders, and wrappers around the standard file,
 * folder and message dialogs. DisplayHighlightedCode colors in two passes over the control. The
 * first pass goes line by line for keywords, types, directives and comments. The second pass
 * covers string literals across the whole text, and it reads back the comment color set by the
 * first pass so that it skips quotes inside comments. Messages methods without a form argument use
 * MainForm as owner when it is set and fall back to unowned message boxes otherwise.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
static partial class Common
{
	/// <summary>
	/// Null until a caller assigns MainForm. While it is null, the Messages helpers show unowned
	/// message boxes and ShowBalloonTip falls back to a plain message box.
	/// </summary>
	private static frmMain mainForm = (null);

	public static frmMain MainForm
	{
	get
	{
		return mainForm;
	}
	set
	{
		mainForm = value;
	}
	}

	/// <summary>
	/// The result is reported through ShowBalloonTip, so it appears as a tray balloon when MainForm
	/// is set and as a message box otherwise. A count of zero or less gives the nothing-converted
	/// text instead of naming the target language.
	/// </summary>
	public static void ShowConversionCompleteMessage(int historyItemIndex, int convertedLineCount)
	{
		string conversionMessage;
		if (convertedLineCount > 0)
		{
			conversionMessage = "The conversion to " + App.TargetLanguageName + " is complete.";
		}
		else
		{
			conversionMessage = "No lines of code were converted.";
		}
		Messages.ShowBalloonTip(conversionMessage);
	}

	/// <summary>
	/// Counts nested ShowWaitCursor calls so the default cursor returns only after the same number
	/// of RestoreCursor calls. For example, two shows followed by one restore keep the wait cursor.
	/// </summary>
	private static int waitCursorCount = (0);
	/// <summary>
	/// Backing flag for IsConvertingCode; only its setter changes it.
	/// </summary>
	private static bool codeIsBeingConverted = (false);

	/// <summary>
	/// Each call adds one level of nesting. Pair it with RestoreCursor, or call ResetCursor to drop
	/// every level at once.
	/// </summary>
	public static void ShowWaitCursor()
	{
	waitCursorCount++;
		Cursor.Current = Cursors.WaitCursor;

	}

	public static void RestoreCursor()
	{
	waitCursorCount--;
		// Clamping at zero keeps an extra RestoreCursor from leaving the count at -1. Otherwise a
		// later show/restore pair would end at -1 instead of 0, and the wait cursor would stay.
		if (waitCursorCount < 0)
		{
		waitCursorCount = 0;
		}
		if (waitCursorCount == 0)
		{
			Cursor.Current = Cursors.Default;
		}
	}

	/// <summary>
	/// Zeroes the nesting count however many ShowWaitCursor calls are still unmatched, and restores
	/// the default cursor at once.
	/// </summary>
	public static void ResetCursor()
	{
		waitCursorCount = 0;
		Cursor.Current = Cursors.Default;
	}

	/// <summary>
	/// With a page name, the help file URL gets a '#page' anchor. It is handed to a browser
	/// executable when one of two browser install folders is found, and to the shell otherwise.
	/// With no page, the file URL is opened through the shell without an anchor.
	/// </summary>
	public static void ShowHelp(string page = "")
	{
		if (page.Length > 0)
		{
			//Try to open the help page in a browser window if Chrome or Firefox are installed.
			string browserProgramName = "";
			// The 32-bit Program Files folder is checked first. Its variable can be unset, and the
			// IsNullOrEmpty test skips that case.
			string programFilesX86Directory = Environment.GetEnvironmentVariable("ProgramFiles(x86)");
			if (! String.IsNullOrEmpty(programFilesX86Directory))
			{
				if (Directory.Exists(programFilesX86Directory + @"\Google\Chrome") == true)
				{
					browserProgramName = "chrome.exe";
				}
				else if (Directory.Exists(programFilesX86Directory + @"\Mozilla Firefox") == true)
				{
					browserProgramName = "firefox.exe";
				}
			}
			// The native Program Files folder is searched only when no browser folder was found
			// under the 32-bit one.
			if (browserProgramName == "")
			{
				string programFilesDirectory = Environment.GetEnvironmentVariable("ProgramFiles");
				if (! String.IsNullOrEmpty(programFilesDirectory))
				{
					if (Directory.Exists(programFilesDirectory + @"\Google\Chrome") == true)
					{
						browserProgramName = "chrome.exe";
					}
					else if (Directory.Exists(programFilesDirectory + @"\Mozilla Firefox") == true)
					{
						browserProgramName = "firefox.exe";
					}
				}
			}
			if (browserProgramName != "")
			{
			// The URL is wrapped in double quotes so that a help path containing spaces reaches
			// the browser as one argument.
			Process.Start(new ProcessStartInfo(browserProgramName, "\"file:///" + App.HelpFilePath + "#" + page + "\""){UseShellExecute = true});
			}
			else
			{
			// With no browser found, the quoted URL itself is the file name given to the shell,
			// which resolves it with the system's default handler.
			Process.Start(new ProcessStartInfo("\"file:///" + App.HelpFilePath + "#" + page + "\""){UseShellExecute = true});
			}
		}
		else
		{
		Process.Start(new ProcessStartInfo("\"file:///" + App.HelpFilePath + "\""){UseShellExecute = true});
		}
	}

	/// <summary>
	/// UseShellExecute is set so that the shell, not a direct process launch, resolves the URL or
	/// document to its handler.
	/// </summary>
	public static void OpenWebPage(string webPage)
	{
	Process.Start(new ProcessStartInfo(webPage){UseShellExecute = true});
	}

	/// <summary>
	/// Reading this property has a side effect: while a conversion is running it shows a
	/// please-wait message before returning true, so callers can test it as a guard and return. The
	/// setter only stores the flag and shows nothing.
	/// </summary>
	public static bool IsConvertingCode
	{
	get
	{
		if (codeIsBeingConverted)
		{
		Messages.ShowMessage("Code is being converted - please wait ...");
		return true;
		}
		else
		{
		return false;
		}
	}
	set
	{
		codeIsBeingConverted = value;
	}
	}

	/// <summary>
	/// Opens an existing folder in the shell's file browser. A missing path gives a message instead
	/// of an exception.
	/// </summary>
	public static void OpenFolder(string folderLocation)
	{
		if (Directory.Exists(folderLocation) == true)
		{
		Process.Start(new ProcessStartInfo(folderLocation){UseShellExecute = true});
		}
		else
		{
		Messages.ShowMessage("The path " + folderLocation + " was not found.");
		}
	}

	/// <summary>
	/// Opens the folder that contains an existing file. Both the file and its directory are
	/// checked, and each missing one gets its own message.
	/// </summary>
	public static void OpenFileFolder(string fileLocation)
	{
		if (File.Exists(fileLocation) == true)
		{
			string directoryLocation = Path.GetDirectoryName(fileLocation);
			if (Directory.Exists(directoryLocation) == true)
			{
			Process.Start(new ProcessStartInfo(directoryLocation){UseShellExecute = true});
			}
			else
			{
			Messages.ShowMessage("The path " + directoryLocation + " was not found.");
			}
		}
		else
		{
		Messages.ShowMessage("The file " + fileLocation + " was not found.");
		}
	}

	/// <summary>
	/// Maps the caret by relative position, not by line: the fraction of source text before the
	/// caret is applied to the target length. For example, caret 50 in 200 characters is 0.25,
	/// which puts the target caret at 100 in a 400-character text. Nothing happens when either box
	/// is empty, which also avoids dividing by zero.
	/// </summary>
	public static void SynchronizeCaret(RichTextBox sourceTextbox, RichTextBox targetTextbox)
	{
		if (sourceTextbox.Text.Length > 0 && targetTextbox.Text.Length > 0)
		{
			double position = (double) sourceTextbox.SelectionStart / (double) sourceTextbox.Text.Length;
			targetTextbox.SelectionStart = (int) Math.Floor(position * targetTextbox.Text.Length);
			targetTextbox.Focus();
			targetTextbox.ScrollToCaret();
		}
	}

	/// <summary>
	/// Returns the chosen path, or an empty string when the dialog is cancelled. A null owner shows
	/// the dialog unowned; otherwise it is modal to the given form.
	/// </summary>
	public static string GetSaveFileName(string title, string filter, string defaultFileExtension, string initialDirectory, string defaultFileName, Form frmThisForm)
	{
			using (SaveFileDialog saveDialog = new SaveFileDialog())
			{
				saveDialog.Title = title;
				saveDialog.Filter = filter;
				// The leading dot is trimmed so callers may pass either ".cs" or "cs" as the
				// default extension.
				saveDialog.DefaultExt = defaultFileExtension.TrimStart('.');
				saveDialog.RestoreDirectory = true;
				saveDialog.OverwritePrompt = true;
				saveDialog.AddExtension = true;
				// Empty strings keep the dialog's own defaults, and an initial folder that does
				// not exist is not passed on.
				if (defaultFileName.Length > 0)
				{
					saveDialog.FileName = defaultFileName;
				}
				if (initialDirectory.Length > 0 && Directory.Exists(initialDirectory) == true)
				{
					saveDialog.InitialDirectory = initialDirectory;
				}
				// The null test comes first in both conditions, so exactly one ShowDialog call is
				// made on every path.
				if (frmThisForm == null && saveDialog.ShowDialog() == DialogResult.OK)
				{
					return saveDialog.FileName;
				}
				else if (frmThisForm != null && saveDialog.ShowDialog(frmThisForm) == DialogResult.OK)
				{
					return saveDialog.FileName;
				}
				else
				{
					return "";
				}
			}
	}

	/// <summary>
	/// Same contract as GetSaveFileName: the chosen path, or an empty string on cancel. Here the
	/// file and path must exist, and the owner is passed straight to ShowDialog.
	/// </summary>
	public static string GetOpenFileName(string title, string filter, string defaultFileExtension, string initialDirectory, string defaultFileName, Form frmThisForm)
	{
			using (OpenFileDialog openDialog = new OpenFileDialog())
			{
				openDialog.Title = title;
				openDialog.Filter = filter;
				openDialog.DefaultExt = defaultFileExtension.TrimStart('.');
				openDialog.RestoreDirectory = true;
				openDialog.CheckFileExists = true;
				openDialog.CheckPathExists = true;
				openDialog.AddExtension = true;
				if (defaultFileName.Length > 0)
				{
					openDialog.FileName = defaultFileName;
				}
				if (initialDirectory.Length > 0 && Directory.Exists(initialDirectory) == true)
				{
					openDialog.InitialDirectory = initialDirectory;
				}
				if (openDialog.ShowDialog(frmThisForm) == DialogResult.OK)
				{
					return openDialog.FileName;
				}
				else
				{
					return "";
				}
			}
	}

	/// <summary>
	/// Returns the selected folder, or an empty string on cancel. Browsing is rooted at the
	/// computer level, and initialDirectory is preselected only when it exists.
	/// </summary>
	public static string GetFolderName(string description, string initialDirectory, bool showNewFolderButton, Form frmThisForm)
	{
			using (FolderBrowserDialog folderDialog = new FolderBrowserDialog())
			{
				folderDialog.Description = description;
				folderDialog.ShowNewFolderButton = showNewFolderButton;
				folderDialog.RootFolder = Environment.SpecialFolder.MyComputer;
				if (Directory.Exists(initialDirectory) == true)
				{
					folderDialog.SelectedPath = initialDirectory;
				}
				if (folderDialog.ShowDialog(frmThisForm) == DialogResult.OK)
				{
					return folderDialog.SelectedPath;
				}
				else
				{
					return "";
				}
			}
	}

	/// <summary>
	/// Replaces the box contents with textToDisplay and colors them. The box stays hidden while the
	/// many selection changes are made, and the finally block makes it visible again even if
	/// coloring throws.
	/// </summary>
	public static void DisplayHighlightedCode(RichTextBox thisTextbox, string textToDisplay, HashSet<string> keywords, IReadOnlyList<string> multiLineDirectives, string singleLineCommentCode, CodeLanguage conversionLanguage)
	{
		thisTextbox.Visible = false;
		thisTextbox.Clear();
		thisTextbox.Text = textToDisplay;


	    // Every index below is passed to Select on the control, so it is computed on the text as
	    // the control stores it, which may differ from the input string, for instance in line
	    // endings.
	    string displayText = thisTextbox.Text;

	    textToDisplay = displayText;

	    Color keywordColor = HighlightColors.GetColor(HighlightItemType.KeywordItems);
	    Color typeColor = HighlightColors.GetColor(HighlightItemType.TypeItems);
	    Color commentColor = HighlightColors.GetColor(HighlightItemType.CommentItems);
	    Color stringColor = HighlightColors.GetColor(HighlightItemType.StringLiteralItems);
	    Color includeFileOrModuleNameColor = HighlightColors.GetColor(HighlightItemType.IncludeFilesOrModuleNames);
	    Color preprocessorTermColor = HighlightColors.GetColor(HighlightItemType.PreprocessorTermItems);


		// Python lines use '#' as the comment marker, whatever marker the caller passed.
		if (conversionLanguage == CodeLanguage.PythonCode)
		{
			singleLineCommentCode = "#";
		}

		try
		{

			bool multiLineCommentProcessing;

			if (conversionLanguage == CodeLanguage.VBCode) //VB can use both double and single quotes for strings, but double quotes are best.
			{
				//Do nothing.
			}
			else //For C#, C++, Java and Python code convert \" to ~~ so that later the number of double-quotes (and any single-quotes) in each line can be counted accurately.
			{
				// Each escaped quote becomes "~~", which has the same length, so every position
				// still matches the control text while the line pass counts quotes to find markers
				// outside strings. The replacement is undone before the string pass.
				int startIndex = -1;
				while ((startIndex = StringHelper.IndexOfOrdinal(textToDisplay, "\\\"", startIndex + 1)) > -1)
				{
					if (CodeTextHelper.IsEscapedCharacter(textToDisplay, startIndex + 1))
					{
						textToDisplay = StringHelper.ReplaceAt(textToDisplay, startIndex, 2, "~~");
					}
				}
			}

			multiLineCommentProcessing = false;

			// Holds the index of the line break before the current line, so the line begins one
			// past it, and -1 stands for the start of the text. For "ab\ncd", the first pass reads
			// "ab" with its break at 2. The second pass starts at 3 and reads "cd", and the -1 it
			// gets back ends the loop.
			int currentLineStartIndex = -1;

			do
			{

				int lineEndIndex = textToDisplay.IndexOf('\n', currentLineStartIndex + 1);
				string currentLine;

				if (lineEndIndex == -1)
				{
					currentLine = textToDisplay.Substring(currentLineStartIndex + 1);
				}
				else
				{
					currentLine = textToDisplay.Substring(currentLineStartIndex + 1, lineEndIndex - currentLineStartIndex - 1);
				}

				// Empty lines are skipped but still advance the position, and an open multi-line
				// comment carries on across them.
				if (currentLine.Length > 0)
				{
					int commentStartIndex = -1;
					bool singleLineCommentInMultiLineComment = false;
					switch (conversionLanguage)
					{
						case CodeLanguage.VBCode:
						case CodeLanguage.PythonCode:
						break; //skip because there aren't multi-line comments in these languages.

						default:
							if (!multiLineCommentProcessing && !App.MaximumHighlightTimeExceeded) //Don't color multi-line comments when the maximum highlight color time has been exceeded.
							{
								commentStartIndex = CodeTextHelper.IndexOfOutsideStrings(currentLine, "/*", 0, true);
								multiLineCommentProcessing = commentStartIndex > -1 && (commentStartIndex - 1 <= -1 || currentLine[commentStartIndex - 1] != '/');
								if (multiLineCommentProcessing)
								{
									singleLineCommentInMultiLineComment = StringHelper.StartsWithOrdinal(currentLine.TrimStart(), "/*");
								}
							}
							break;
					}

					// A single-line comment is taken here only when MatchesAt finds the marker at
					// position 0. Markers later in the line are found by the trailing-comment
					// search in the code branch below.
					bool isSingleLineCommentLine = !singleLineCommentInMultiLineComment && CodeTextHelper.MatchesAt(currentLine, 0, singleLineCommentCode, true, true);


					if (multiLineCommentProcessing || isSingleLineCommentLine)
					{
						int commentEndIndex;
						//Format the line minus the "*/" characters because Select is to be called twice on this same string in the next if block.
						if (multiLineCommentProcessing)
						{
							// When a comment starts partway through a line, the code before it is
							// colored first, and the comment color applied afterwards overwrites
							// any token colors inside the comment part. On a line that continues
							// an open comment, the same token coloring runs over the whole line
							// and is then fully overwritten.
							if (! singleLineCommentInMultiLineComment)
							{
								List<TextRange> keywordTextIndexAndLengthList;
								List<TextRange> typeTextIndexAndLengthList;
								List<TextRange> includeFilesOrModuleNamesTextIndexAndLengthList;
								List<TextRange> preprocessorCodeTextIndexAndLengthList;

								CodeTokenizer.FindHighlightRanges(keywords, currentLine, conversionLanguage, multiLineDirectives, out keywordTextIndexAndLengthList, out typeTextIndexAndLengthList, out includeFilesOrModuleNamesTextIndexAndLengthList, out preprocessorCodeTextIndexAndLengthList);

								foreach (var keywordTextIndexAndLength in keywordTextIndexAndLengthList)
								{
									// Token ranges are relative to the line, so the line's start
									// offset is added to get control positions.
									thisTextbox.Select(keywordTextIndexAndLength.StartIndex + currentLineStartIndex + 1, keywordTextIndexAndLength.Length);
									thisTextbox.SelectionColor = keywordColor;
								}
								foreach (var includeFilesOrModuleNamesTextIndexAndLength in includeFilesOrModuleNamesTextIndexAndLengthList)
								{
									thisTextbox.Select(includeFilesOrModuleNamesTextIndexAndLength.StartIndex + currentLineStartIndex + 1, includeFilesOrModuleNamesTextIndexAndLength.Length);
									thisTextbox.SelectionColor = includeFileOrModuleNameColor;
								}
								foreach (var preprocessorCodeTextIndexAndLength in preprocessorCodeTextIndexAndLengthList)
								{
									thisTextbox.Select(preprocessorCodeTextIndexAndLength.StartIndex + currentLineStartIndex + 1, preprocessorCodeTextIndexAndLength.Length);
									thisTextbox.SelectionColor = preprocessorTermColor;
								}
								foreach (var typeTextIndexAndLength in typeTextIndexAndLengthList)
								{
									thisTextbox.Select(typeTextIndexAndLength.StartIndex + currentLineStartIndex + 1, typeTextIndexAndLength.Length);
									thisTextbox.SelectionColor = typeColor;
								}
							}

							commentEndIndex = StringHelper.IndexOfOrdinal(currentLine, "*/");

							if (commentEndIndex > -1 && commentEndIndex + 2 < currentLine.Length && StringHelper.StartsWithOrdinal(currentLine.Substring(commentEndIndex + 2).TrimStart(), "/*"))
							{
								commentEndIndex = StringHelper.IndexOfOrdinal(currentLine, "*/", commentEndIndex + 2);
							}
						}
						else
						{
							commentEndIndex = -1;
						}
						if (isSingleLineCommentLine || singleLineCommentInMultiLineComment)
						{
							if (commentEndIndex == -1)
							{
								thisTextbox.Select(currentLineStartIndex + 1, currentLine.Length);
							}
							else
							{
								thisTextbox.Select(currentLineStartIndex + 1, commentEndIndex + ("*/" .Length)); //Make sure "*/" is included in the selection.
							}
						}
						else if (multiLineCommentProcessing)
						{
							if (commentEndIndex == -1)
							{
								thisTextbox.Select(currentLineStartIndex + 1 + commentStartIndex, currentLine.Length - commentStartIndex);
							}
							else
							{
								thisTextbox.Select(currentLineStartIndex + 1 + commentStartIndex, commentEndIndex + ("*/" .Length) - commentStartIndex); //Make sure "*/" is included in the selection.
							}
						}
						thisTextbox.SelectionColor = commentColor;
						if (multiLineCommentProcessing && commentEndIndex > -1)
						{
							multiLineCommentProcessing = false;
						}
					}
					else
					{
						List<TextRange> keywordTextIndexAndLengthList;
						List<TextRange> typeTextIndexAndLengthList;
						List<TextRange> includeFilesOrModuleNamesTextIndexAndLengthList;
						List<TextRange> preprocessorCodeTextIndexAndLengthList;
						// On a plain code line, tokens are colored first so that a trailing
						// comment found next can overwrite their colors.
						CodeTokenizer.FindHighlightRanges(keywords, currentLine, conversionLanguage, multiLineDirectives, out keywordTextIndexAndLengthList, out typeTextIndexAndLengthList, out includeFilesOrModuleNamesTextIndexAndLengthList, out preprocessorCodeTextIndexAndLengthList);
						foreach (var keywordTextIndexAndLength in keywordTextIndexAndLengthList)
						{
							thisTextbox.Select(keywordTextIndexAndLength.StartIndex + currentLineStartIndex + 1, keywordTextIndexAndLength.Length);
							thisTextbox.SelectionColor = keywordColor;
						}
						foreach (var includeFilesOrModuleNamesTextIndexAndLength in includeFilesOrModuleNamesTextIndexAndLengthList)
						{
							thisTextbox.Select(includeFilesOrModuleNamesTextIndexAndLength.StartIndex + currentLineStartIndex + 1, includeFilesOrModuleNamesTextIndexAndLength.Length);
							thisTextbox.SelectionColor = includeFileOrModuleNameColor;
						}
						foreach (var preprocessorCodeTextIndexAndLength in preprocessorCodeTextIndexAndLengthList)
						{
							thisTextbox.Select(preprocessorCodeTextIndexAndLength.StartIndex + currentLineStartIndex + 1, preprocessorCodeTextIndexAndLength.Length);
							thisTextbox.SelectionColor = preprocessorTermColor;
						}
						foreach (var typeTextIndexAndLength in typeTextIndexAndLengthList)
						{
							thisTextbox.Select(typeTextIndexAndLength.StartIndex + currentLineStartIndex + 1, typeTextIndexAndLength.Length);
							thisTextbox.SelectionColor = typeColor;
						}
						{
							// A marker found outside strings anywhere in the line colors
							// everything from there to the line end.
							int commentLineStartIndex = CodeTextHelper.IndexOfOutsideStrings(currentLine, singleLineCommentCode, 0, true);
							if (commentLineStartIndex > -1)
							{
								thisTextbox.Select(commentLineStartIndex + currentLineStartIndex + 1, currentLine.Length - commentLineStartIndex);
								thisTextbox.SelectionColor = commentColor;
							}
						}
					}
				}
				// The loop also stops once the next line would start beyond character 100000. Text
				// past that point gets no token or comment coloring, though the string pass below
				// still scans the whole text.
				currentLineStartIndex = lineEndIndex;
			} while (currentLineStartIndex <= 100000 && currentLineStartIndex > -1);

			if (conversionLanguage != CodeLanguage.VBCode)
			{
				// Puts the backslashes back so that the string pass can check for escaped quotes.
				textToDisplay = textToDisplay.Replace("~~", "\\\"");
			}

			// This pass depends on the line pass having run, because it reads each quote's color
			// to skip quotes inside comments.
			int stringStartIndex = -1;
			while ((stringStartIndex = textToDisplay.IndexOf('"', stringStartIndex + 1)) > -1)
			{
				// Outside VB, a quote preceded by a single quote or a backslash is not taken as an
				// opening quote, which skips character literals and escaped quotes. In VB every
				// quote is considered.
				if (conversionLanguage == CodeLanguage.VBCode || stringStartIndex == 0 || (textToDisplay[stringStartIndex - 1] != '\'' && textToDisplay[stringStartIndex - 1] != '\\'))
				{
					thisTextbox.Select(stringStartIndex, 1);
					if (thisTextbox.SelectionColor == commentColor) //This means the current character is on a line that is commented out.
					{
						; //Do nothing in this case.
					}
					else
					{
						bool isVerbatimString = false;
						bool isCSharpRawString = false;
						string rawStringQuoteText = "";
						bool isCPlusRawString = false;
						bool isJavaStringBlock = false;
						bool isPythonStringBlock = false;
						string cPlusRawStringEndText = "";
						if (conversionLanguage == CodeLanguage.JavaCode)
						{
							// A triple quote opens a multi-line string block, which may span lines
							// and ends at a later unescaped triple quote.
							isJavaStringBlock = (stringStartIndex == 0 || textToDisplay[stringStartIndex - 1] != '\\') && (stringStartIndex + 2 < textToDisplay.Length && textToDisplay[stringStartIndex + 1] == '"' && textToDisplay[stringStartIndex + 2] == '"');
						}
						else if (conversionLanguage == CodeLanguage.PythonCode)
						{
							isPythonStringBlock = (stringStartIndex == 0 || textToDisplay[stringStartIndex - 1] != '\\') && (stringStartIndex + 2 < textToDisplay.Length && textToDisplay[stringStartIndex + 1] == '"' && textToDisplay[stringStartIndex + 2] == '"');
						}
						else if (conversionLanguage == CodeLanguage.CSharpCode)
						{
							// In C#, a quote preceded by '@' starts a verbatim string, in which a
							// doubled quote is one escaped quote. Otherwise, three or more quotes
							// start a raw string that is closed by the same number of quotes.
							isVerbatimString = stringStartIndex > 0 && textToDisplay[stringStartIndex - 1] == '@';
							if (! isVerbatimString)
							{
								isCSharpRawString = (stringStartIndex == 0 || textToDisplay[stringStartIndex - 1] != '\\') && (stringStartIndex + 2 < textToDisplay.Length && textToDisplay[stringStartIndex + 1] == '"' && textToDisplay[stringStartIndex + 2] == '"');
								if (isCSharpRawString)
								{
									// Counts the whole run of opening quotes. For example, four
									// quotes give a closing delimiter of four quotes, so shorter
									// quote runs inside the raw string do not end it.
									int rawStringQuoteLength = 3;
									for (int quoteIndex = stringStartIndex + 3;quoteIndex < textToDisplay.Length; quoteIndex++)
									{
										if (textToDisplay[quoteIndex] != '"')
										{
											break;
										}
										rawStringQuoteLength++;
									}
									rawStringQuoteText = CodeTextHelper.RepeatText(rawStringQuoteLength, "\"");
								}
							}
						}
						else if (conversionLanguage == CodeLanguage.CPlusCode)
						{
							// A quote after 'R' opens a C++ raw string whose delimiter is the text
							// between the quote and the first '('. So R"xy(abc)xy" gets the
							// closing text ")xy", while an empty delimiter gives just ")".
							if (stringStartIndex > 0 && textToDisplay[stringStartIndex - 1] == 'R')
							{
								//More information about "Raw String Literals" can be found here ...
								//http://en.cppreference.com/w/cpp/language/string_literal

								int cPlusRawStringPrefixEndIndex = textToDisplay.IndexOf('(', stringStartIndex + 1);
								if (cPlusRawStringPrefixEndIndex > -1)
								{
									isCPlusRawString = true;
									if (cPlusRawStringPrefixEndIndex > stringStartIndex + 1)
									{
										cPlusRawStringEndText = ")" + textToDisplay.Substring(stringStartIndex + 1, cPlusRawStringPrefixEndIndex - stringStartIndex - 1);
									}
									else
									{
										cPlusRawStringEndText = ")";
									}
								}
							}
						}

						int stringEndIndex = -1;

						// The search starts past the opening delimiter so that the opening quotes
						// are not mistaken for the end. For a raw string opened by three quotes at
						// 0, the index is set to 2 and IndexOf then looks from 3.
						int quoteSearchIndex = stringStartIndex;
						if (isCSharpRawString)
						{
							quoteSearchIndex = stringStartIndex + (rawStringQuoteText.Length - 1);
						}
						else if (isJavaStringBlock || isPythonStringBlock)
						{
							quoteSearchIndex = stringStartIndex + 2;
						}
						// Each quote found is tested against the rule for this kind of string, and
						// one that fails is passed over. Running out of quotes leaves
						// stringEndIndex at -1, so the string is not colored.
						while (true)
						{
							quoteSearchIndex = textToDisplay.IndexOf('\"', quoteSearchIndex + 1);
							if (quoteSearchIndex == -1)
							{
								break;
							}
							if (isCSharpRawString)
							{
								if (CodeTextHelper.MatchesAt(textToDisplay, quoteSearchIndex, rawStringQuoteText, false, true))
								{
									stringEndIndex = quoteSearchIndex;
									break;
								}
								else
								{
									; //Continue looking for the end of the raw string.
								}
							}
							else if (isJavaStringBlock || isPythonStringBlock)
							{
								if (quoteSearchIndex + 2 < textToDisplay.Length && textToDisplay[quoteSearchIndex + 1] == '"' && textToDisplay[quoteSearchIndex + 2] == '"')
								{
									// A run of four or more quotes is not taken as the end at its
									// first quote, so in a longer run the last three quotes close
									// the block, provided they are not escaped by a backslash.
									if (quoteSearchIndex + 3 == textToDisplay.Length || textToDisplay[quoteSearchIndex + 3] != '"')
									{
										if (textToDisplay[quoteSearchIndex - 1] != '\\' || !CodeTextHelper.IsEscapedByBackslash(textToDisplay, quoteSearchIndex))
										{
											stringEndIndex = quoteSearchIndex;
											break;
										}
										else
										{
											; //Continue looking for the end of the String Block string.
										}
									}
									else
									{
										; //Continue looking for the end of the String Block string.
									}
								}
								else
								{
									; //Continue looking for the end of the String Block string.
								}
							}
							else if (isVerbatimString || conversionLanguage == CodeLanguage.VBCode)
							{
								// A doubled quote is stepped over as one escaped quote; a lone
								// quote ends the string.
								if (quoteSearchIndex + 1 < textToDisplay.Length && textToDisplay[quoteSearchIndex + 1] == '"')
								{
									quoteSearchIndex++; //Skip the next escaped quote so that we don't incorrectly consider this the end of the string.
								}
								else
								{
									stringEndIndex = quoteSearchIndex;
									break;
								}
							}
							else if (isCPlusRawString)
							{
								// The quote ends the raw string only when the text just before it
								// is the closing text, such as ")xy".
								if (StringHelper.EndsWithOrdinal(textToDisplay.Substring(0, quoteSearchIndex), cPlusRawStringEndText))
								{
									stringEndIndex = quoteSearchIndex;
									break;
								}
								else
								{
									; //Continue looking for the end of the raw string.
								}
							}
							else
							{
								// An ordinary string ends at the first quote that
								// IsEscapedCharacter does not report as escaped.
								if (!CodeTextHelper.IsEscapedCharacter(textToDisplay, quoteSearchIndex))
								{
									stringEndIndex = quoteSearchIndex;
									break;
								}
							}
						}
						if (stringEndIndex > stringStartIndex)
						{
							if (isCSharpRawString)
							{
								// Selections include the whole closing delimiter. For the
								// 8-character text """ab""" at 0, the end quote is at 5, and the
								// length is 1 + (5 + 3 - 1) - 0 = 8.
								thisTextbox.Select(stringStartIndex, 1 + (stringEndIndex + rawStringQuoteText.Length - 1) - stringStartIndex);
							}
							else if (isJavaStringBlock || isPythonStringBlock)
							{
								thisTextbox.Select(stringStartIndex, 1 + (stringEndIndex + 2) - stringStartIndex);
							}
							else
							{
								thisTextbox.Select(stringStartIndex, 1 + stringEndIndex - stringStartIndex);
							}
							thisTextbox.SelectionColor = stringColor;
							if (isCSharpRawString)
							{
								// Moves the search position past the closing delimiter so its
								// quotes are not taken as the start of a new string; the outer
								// IndexOf begins one character later still.
								stringStartIndex = stringEndIndex + (rawStringQuoteText.Length - 1);
							}
							else if (isJavaStringBlock || isPythonStringBlock)
							{
								stringStartIndex = stringEndIndex + 2;
							}
							else
							{
								stringStartIndex = stringEndIndex;
							}
						}
					}
				}
			}
			// Clears the selection so the caret ends at the start of the text.
			thisTextbox.Select(0, 0);
		}
		finally
		{
			thisTextbox.Visible = true;
		}

}

	/// <summary>
	/// Fixed values, unlike the code colors above, which come from HighlightColors.
	/// </summary>
	public static Color HeaderColor
	{
	get
	{
		return Color.LightSteelBlue;
	}
	}

	public static Color TransparentColor
	{
	get
	{
		return Color.Transparent;
	}
	}


}
static partial class Messages
{
	/// <summary>
	/// When MainForm is set, it owns the box so that the box stays in front of the main window;
	/// otherwise the box has no owner.
	/// </summary>
	[DebuggerHidden]
	public static void ShowMessage(string message)
	{
	if (Common.MainForm == null)
	{
	MessageBox.Show(message, App.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
	}
	else
	{
	MessageBox.Show(Common.MainForm, message, App.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
	}
	}

	[DebuggerHidden]
	public static void ShowMessage(Form frmThisForm, string message)
	{
	MessageBox.Show(frmThisForm, message, App.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
	}

	/// <summary>
	/// Returns true only for Yes. defaultAnswer picks the button that starts focused: Yes for true,
	/// No for false.
	/// </summary>
	[DebuggerHidden]
	public static bool AskYesNo(Form frmThisForm, string message, bool defaultAnswer)
	{
		return MessageBox.Show(frmThisForm, message, App.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, defaultAnswer ? MessageBoxDefaultButton.Button1 : MessageBoxDefaultButton.Button2) == DialogResult.Yes;
	}

	[DebuggerHidden]
	public static void ShowError(string errorMessage)
	{
	if (Common.MainForm == null)
	{
		MessageBox.Show(errorMessage, App.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
	}
	else
	{
		MessageBox.Show(Common.MainForm, errorMessage, App.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
	}
	}

	[DebuggerHidden]
	public static void ShowError(Form frmThisForm, string errorMessage)
	{
	MessageBox.Show(frmThisForm, errorMessage, App.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
	}


	/// <summary>
	/// A null exception is reported as the text "null" instead of throwing. The trace section is
	/// added only when a trace is given.
	/// </summary>
	public static void ShowException(Exception e, string trace = "")
	{
		string errorMessage = "Exception:\r\n" + ((e == null) ? "null" : e.Message);
		if (trace.Length > 0)
		{
			errorMessage += "\r\n\r\nTrace:\r\n" + trace;
		}
		if (Common.MainForm == null)
		{
			MessageBox.Show(errorMessage, App.ProductName + " Application Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
		else
		{
			MessageBox.Show(Common.MainForm, errorMessage, App.ProductName + " Application Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
	}

	/// <summary>
	/// Without a main form the text appears as an ordinary message box. Otherwise the tray icon is
	/// made visible and the balloon is requested with a 20000 ms timeout.
	/// </summary>
	public static void ShowBalloonTip(string balloonTipMessage)
	{
		if (Common.MainForm == null)
		{
		Messages.ShowMessage(balloonTipMessage);
		}
		else
		{
		Common.MainForm.trayNotifyIcon.Icon = System.Drawing.SystemIcons.Information;
		Common.MainForm.trayNotifyIcon.Visible = true;
		Common.MainForm.trayNotifyIcon.ShowBalloonTip((int) 20000, App.ProductName, balloonTipMessage, ToolTipIcon.Info);
		// The tray icon text is the product name plus the message when that fits in 63 characters;
		// otherwise it is the message alone, cut to its first 63 characters.
		Common.MainForm.trayNotifyIcon.Text = ((App.ProductName + ": " + balloonTipMessage).Length > 63) ? ((balloonTipMessage.Length > 63) ? balloonTipMessage.Substring(0, 63) : balloonTipMessage) : (App.ProductName + ": " + balloonTipMessage);
		}
	}



	[DebuggerHidden]
	public static void ShowDebugLog()
	{
		// The log is shown only when there are entries, and the flag is cleared afterwards, so the
		// same entries are not shown again until HasEntries is set once more.
		if (DebugLog.HasEntries)
		{
			using (DebugLogForm frmDebugLog = new DebugLogForm(App.DebugLogText))
			{
				if (Common.MainForm != null)
				{
					frmDebugLog.ShowDialog(Common.MainForm);
				}
				else
				{
					frmDebugLog.ShowDialog();
				}
			}

			DebugLog.HasEntries = false;
		}

	}
}
