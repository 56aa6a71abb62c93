/*
 * Converts a tokenized source listing to Java text line by line and returns the joined output.
 * Convert splits the input with Tools.CTokenize and runs each line through the comment,
 * preprocessor, token-mapping and operator passes, appending the result to one StringBuilder. In
 * mapping mode it keeps looping after the last line while MethodImplementations still has pending
 * implementations to insert. After the loop the whole text is cleaned of extra semicolons after
 * braces, and the configured package text is inserted. replaceTemporaryRawStringLiterals rewrites
 * the marker-wrapped raw literals on each line into Java text blocks or into concatenated escaped
 * literals.
 */
using System;
using System.Collections.Generic;
using System.Text;

internal static partial class CRetokenizer
{
	public static string Convert(string Input, string fileName, bool OmitApplyingOptions = false)
	{
		int TickCount = Environment.TickCount;
		StringBuilder sb = new StringBuilder();

		if (MasterFiles.MappingFile)
		{
			MethodImplementations.Initialize();
		}
		string Comments = "";
		bool OpenBrace = false;

		List<string> lines = new List<string>(Tools.CTokenize(Input));
		int NextOpenBraceLineIndex = 0;
		int nextLine = -1;
		bool Profile = Profiling.Enabled;
		int LineCount = -1;

		// The second clause keeps the loop alive after the last tokenized line, so pending
		// implementations appended to lines are still processed.
		while (LineCount < lines.Count - 1 || MasterFiles.MappingFile && MethodImplementations.HasPendingImplementations)
		{
			if (App.CancelConversion)
			{
				return "";
			}
			// When lines remain, step forward; otherwise InsertPendingImplementations extends
			// lines, and the next pass advances into the new entries.
			if (LineCount < lines.Count - 1)
			{
				LineCount++;
				nextLine = LineCount;
			}
			else if (MasterFiles.MappingFile && LineCount == lines.Count - 1 && MethodImplementations.HasPendingImplementations)
			{
				MethodImplementations.InsertPendingImplementations(lines, ref nextLine);
				continue;
			}

			string line = lines[LineCount].TrimEnd('\r');
			// Lines marked "ignore" produce no output, not even a line break.
			if (line == "ignore")
			{
				continue;
			}

			if (Profile)
			{
				Profiling.RecordLine(line, "FinalPass.Execute", fileName, false);
			}

			// Each line opens a validation scope, which is closed by FinishConversionValidation
			// or, on an exception, by AbortConversionValidation.
			ErrorReporting.StartConversionValidation();

			bool added = false;
			string SectionComment = "";

			try
			{
				bool MethodIsPartOfAnObject = false;
				if (line.Trim().Length > 0)
				{
					bool lineFinished = false;
					// Only lines with at least two non-blank characters go through the rewriting
					// passes; shorter lines, such as a lone brace, are just trimmed.
					if (line.Trim().Length > 1)
					{
						bool convert;
						if (!MasterFiles.MappingFile)
						{
							bool MethodImplementation;
							// A true result means the implementation was consumed elsewhere and
							// this line emits nothing; an implementation that is detected but
							// unhandled is reported and passed through trimmed.
							if (MethodImplementations.HandleMethodImplementation(ref line, lines, ref nextLine, out MethodImplementation))
							{
								continue;
							}
							if (MethodImplementation)
							{
								ErrorReporting.ConversionValidationArray(ValidationMessage.MethodImplementationNotFound);
								ErrorReporting.FinishConversionValidation(sb);
								line = Tools.trimTrailing(line);
								lineFinished = true;
							}
						}

						if (!lineFinished)
						{
							// OpenBrace from the previous line sets added, which makes this line
							// append without a preceding line break.
							if (OpenBrace)
							{
								added = true;
								OpenBrace = false;
							}

							// When convert comes back true, the line skips every later rewrite
							// step below.
							CommentsToSectionsPass.isInCommentsOrStringLiteral(ref line, out Comments, out convert, out OpenBrace);
							lineFinished = convert;
						}

						if (!lineFinished)
						{
							// Comment lines skip token rewriting, and setting
							// MethodIsPartOfAnObject later routes them to RestoreComments and past
							// the preprocessor option handling.
							if (Tools.StartsWith(line, 0, CommentHandler.LineCommentStart, true, true))
							{
								if (CommentsToSectionsPass.CommandIsInternalToTranslator(lines, line, LineCount))
								{
									continue;
								}
								MethodIsPartOfAnObject = true;
								TokenMapping.commentLineAdjustments(ref line);
								CommentsPass.convertCommentLine(ref line, ref SectionComment);
							}
							else
							{
								if (!OmitApplyingOptions && MasterFiles.ReportProgress)
								{
									// A true result from the progress tick stops the loop, and the
									// partial output still goes through the post-processing below.
									if (App.timerTick(++NextOpenBraceLineIndex, sb))
									{
										break;
									}
								}
								// The trailing comment is moved into SectionComment and appended
								// again after the rewritten line.
								CommentHandler.ExtractComment(ref line, out SectionComment);
								MasterFiles.Comment = line;
								PreProcessorPass.singleLinePreProcessorDirectivesPass(ref line);

								if (Tools.StartsWith(line, 0, "package ", true, true))
								{
									line = Tools.replaceInText(line, "::", ".", true, true);
									lineFinished = true;
								}
								else if (Tools.StartsWith(line, 0, "@Deprecated", true, true))
								{
									line = Tools.trimTrailing(line);
									lineFinished = true;
								}
								else if (line.Trim() == "FunctionalInterface")
								{
									line = Tools.leadingWhitespace(line) + "@FunctionalInterface";
									line = Tools.trimTrailing(line);
									lineFinished = true;
								}
								else
								{
									if (Tools.indexOfToken(line, "sizeof", 0, true) > -1)
									{
										ErrorReporting.ConversionValidationArray(ValidationMessage.NoEquivalentToSizeOf);
									}
									else if (SectionComment.Contains("Tangible Orphaned Method Implementation") && MethodImplementations.HandleOrphanedImplementation(ref line, ref SectionComment, lines, LineCount))
									{
										continue;
									}

									// The Replace leaves the names List_readonly and Map_readonly,
									// so for example "List_readonly<String>" becomes
									// "List<String>".
									line = Tools.replaceInTextNotBuiltIn(line, "java.util.List_readonly".Replace("java.util.", ""), "List", true, true);
									line = Tools.replaceInTextNotBuiltIn(line, "java.util.Map_readonly".Replace("java.util.", ""), "Map", true, true);

									line = Tools.replaceInTextNotBuiltIn(line, Markers.safeOperatorAdjustment + " ", "", false, true);

									if (Tools.indexOfToken(line, Markers.overrideOperKeyword, 0, true) > -1)
									{
										// The marker is removed, and an @Override line at the same
										// indentation is emitted ahead of this line.
										line = Tools.replaceInTextNotBuiltIn(line, Markers.overrideOperKeyword + " ", "", false, true);
										sb.Append("\r\n" + Tools.trimTrailing(Tools.leadingWhitespace(line) + "@Override"));
									}

									ArrayHandling.tangibleArrayTemporaryHandler(ref line);
									ForMultiPass.temporaryForClauseMarkHandling(ref line);

									line = line.Replace(".tangible_method_reference.", "::");
									TokenMapping.storageAdjustments(ref line);
									TokenMapping.delegateAdjustments(ref line);
									TypeTestPass.instanceOfAndObjectLiteralForIsAsPass(ref line);
									FinalPass.temporaryNestedObjectHandling(ref line);
									TokenMapping.referenceAdjustments(ref line);
									TokenMapping.storageResiduals(ref line);
									TokenMapping.operatorResiduals(ref line);
									TokenMapping.basicTokenRecognition(ref line);
									OperatorPass.operatorAdjustments(ref line);

									int arrowIndex = -1;
									// Each "=>" becomes "->" unless a '<' precedes it, so "x => x
									// * 2" becomes "x -> x * 2" while "<=>" is kept; equal lengths
									// keep the scan index valid.
									while ((arrowIndex = Tools.indexOfText(line, "=>", arrowIndex + 1, true)) > -1)
									{
										if (arrowIndex <= 0 || line[arrowIndex - 1] != '<')
										{
											line = ReplacementFunction.Replace(line, arrowIndex, "=>".Length, "->");
										}
									}

									// A true result means the line was merged into a multi-line
									// construct and emits nothing now.
									if (FinalPass.multiLineMarkHandling(line, lines, ref nextLine, SectionComment))
									{
										continue;
									}

									Options.Conversion.RemoveOptions(ref line);

									ErrorReporting.FinishConversionValidation(sb);
								}
							}
						}
					}

					if (!lineFinished)
					{
						if (!MethodIsPartOfAnObject)
						{
							Options.Conversion.RestoreComment(ref line, lines, LineCount, false);
						}

						line = Tools.trimTrailing(line);
					}
				}

				// The length and dot checks avoid a replacement call on lines that cannot contain
				// "TangibleGlobalScope.".
				if (line.IndexOf('.') > -1 && line.Length > "TangibleGlobalScope".Length)
				{
					line = Tools.replaceInTextNotBuiltIn(line, "TangibleGlobalScope.", "Globals.", true, true);
				}

				if (MethodIsPartOfAnObject)
				{
					line = Options.Conversion.RestoreComments(line);
				}

				replaceTemporaryRawStringLiterals(ref line);

				if (!MethodIsPartOfAnObject)
				{
					if (Options.Conversion.ObjectToFixedConversion)
					{
						Options.Conversion.FixedDeclarationsProcessing(line, lines, LineCount);
					}

					bool skipIteration;
					Options.Conversion.RemovePreProcessorDirectivesIfOptionIsSet(ref line, lines, ref LineCount, out skipIteration);
					if (skipIteration)
					{
						continue;
					}
					Options.Output.PreProcessorReplacements(ref line, lines, LineCount);
				}

				// The non-short-circuit | is only a boolean test: the first output line, or a line
				// joined to the previous one, gets no leading line break.
				if (sb.Length == 0 | added)
				{
					sb.Append(line);
				}
				else
				{
					sb.Append("\r\n" + line);
				}

				// A section comment takes precedence; Comments is emitted and cleared only when
				// there is none, so otherwise it carries over to a later line.
				if (SectionComment.Length > 0)
				{
					sb.Append(" " + Options.Conversion.RestoreComments(CommentHandler.LineCommentStart + SectionComment));
				}
				else if (Comments.Length > 0)
				{
					sb.Append(" " + Comments);
					Comments = "";
				}
			}
			catch
			{
				// A line that throws is dropped from the output, and only its validation scope is
				// aborted.
				ErrorReporting.AbortConversionValidation(sb);
			}
		}
		if (!MasterFiles.MappingFile && !ReplacementFunction.EndsWith(sb.ToString(), "\r\n"))
		{
			sb.Append("\r\n");
		}

		if (Profile)
		{
			Profiling.RecordTime(fileName, Environment.TickCount - TickCount, "FP");
		}

		string result = sb.ToString();
		// This runs on the joined text, so it can see a brace and a semicolon that ended up on
		// different source lines.
		ASTMapping.RemoveExtraSemicolonAfterBrace(ref result);

		// insert the package text after a leading package statement
		if (!MasterFiles.MappingFile && Options.Output.packageString.Length > 0)
		{
			// For "package a.b;\r\nclass X" the result is "package a.b;", a blank line, the
			// package text, then "class X"; TrimStart with an empty array removes the leading
			// whitespace.
			if (Tools.StartsWith(result, 0, "package ", true, true))
			{
				int semicolonIndex = result.IndexOf(';');
				if (semicolonIndex > -1)
				{
					string packageAndImportSection = result.Substring(0, semicolonIndex + 1);
					if (semicolonIndex + 1 < result.Length)
					{
						return packageAndImportSection + "\r\n\r\n" + Options.Output.packageString + result.Substring(semicolonIndex + 1).TrimStart(new char[]{});
					}
					return packageAndImportSection + "\r\n\r\n" + Options.Output.packageString;
				}
				else
				{
					// Without a semicolon, or without a leading package statement, the package
					// text is simply prepended.
					return Options.Output.packageString + result;
				}
			}
			else
			{
				return Options.Output.packageString + result;
			}
		}
		else
		{
			return result;
		}
	}

	/// <summary>
	/// Each literal spans from a quote plus the open tag to the close tag and the next quote; the
	/// whole span is replaced in Input, and the search resumes one character past its start.
	/// </summary>
	private static void replaceTemporaryRawStringLiterals(ref string Input)
	{
		bool replacementDone = false;
		int searchStart = -1;
		while ((searchStart = ReplacementFunction.Find(Input, "\"TangibleTempRawStringOpenTag", searchStart + 1)) > -1)
		{
			if (App.CancelConversion)
			{
				return;
			}
			replacementDone = true;
			int ClosingTag = ReplacementFunction.Find(Input, "TangibleTempRawStringCloseTag", searchStart + "TangibleTempRawStringOpenTag".Length);
			// A missing close tag or closing quote stops processing of all later literals on this
			// line.
			if (ClosingTag == -1)
			{
				break;
			}

			int ClosingQuote = ReplacementFunction.Find(Input, "\"", ClosingTag);
			if (ClosingQuote == -1)
			{
				break;
			}

			int literalStart = searchStart + "\"".Length + "TangibleTempRawStringOpenTag".Length;
			string stringLiteral = Input.Substring(literalStart, ClosingTag - literalStart);
			if (Options.Language.UseTextBlocks)
			{
				stringLiteral = stringLiteral.Replace("TangibleTempRawStringDoubleQuote", "\"");
				int doubleQuoteIndex = -1;
				// Quote runs that reach the end of the literal, or are three or more long, are
				// escaped so they cannot close the text block; for example a"""b becomes a\"\"\"b.
				while (doubleQuoteIndex < stringLiteral.Length && (doubleQuoteIndex = stringLiteral.IndexOf('"', doubleQuoteIndex + 1)) > -1)
				{
					int doubleQuoteCount = 1;
					for (int charIndex = doubleQuoteIndex + 1; charIndex < stringLiteral.Length; charIndex++)
					{
						if (stringLiteral[charIndex] != '"')
						{
							break;
						}
						doubleQuoteCount++;
					}

					if (doubleQuoteIndex + doubleQuoteCount == stringLiteral.Length)
					{
						stringLiteral = ReplacementFunction.Replace(stringLiteral, doubleQuoteIndex, doubleQuoteCount, Tools.StringOfChar(doubleQuoteCount, "\\\""));
						break;
					}
					else if (doubleQuoteCount > 2)
					{
						stringLiteral = ReplacementFunction.Replace(stringLiteral, doubleQuoteIndex, doubleQuoteCount, Tools.StringOfChar(doubleQuoteCount, "\\\""));
						// Each escaped quote now takes two characters, so the index moves past the
						// run's new width.
						doubleQuoteIndex += doubleQuoteCount * 2;
					}
					else
					{
						doubleQuoteIndex += doubleQuoteCount;
					}
				}

				stringLiteral = stringLiteral.Replace("TangibleTempRawStringBackslash", @"\\");
				stringLiteral = stringLiteral.Replace("TangibleTempRawStringStringLiteralLineJoin", "\r\n");

				// Content with no leading whitespace gets the closing """ right after it;
				// otherwise the delimiter goes on its own line and .stripTrailing() is appended.
				if (Tools.leadingWhitespace(stringLiteral.TrimStart(new char[]{'\r'})).Length == 0)
				{
					Input = ReplacementFunction.Replace(Input, searchStart, (1 + ClosingQuote - searchStart), "\"\"\"\r\n" + stringLiteral + "\"\"\"");
				}
				else
				{
					Input = ReplacementFunction.Replace(Input, searchStart, (1 + ClosingQuote - searchStart), "\"\"\"\r\n" + stringLiteral + "\r\n\"\"\".stripTrailing()");
				}
			}
			else
			{
				stringLiteral = stringLiteral.Replace("TangibleTempRawStringDoubleQuote", "\\\"");
				// Line joins become concatenations, so ab<join>cd becomes "ab" + "\r\n" + "cd";
				// the next steps collapse empty segments and drop a dangling trailing + "".
				stringLiteral = stringLiteral.Replace("TangibleTempRawStringStringLiteralLineJoin", "\" + \"\\r\\n\" + \"");
				stringLiteral = stringLiteral.Replace("TangibleTempRawStringBackslash", @"\\");

				stringLiteral = stringLiteral.Replace(" + \"\" + ", " + ");

				if (ReplacementFunction.EndsWith(stringLiteral, "\" + \""))
				{
					stringLiteral = stringLiteral.Substring(0, stringLiteral.Length - "\" + \"".Length);
				}

				Input = ReplacementFunction.Replace(Input, searchStart, (1 + ClosingQuote - searchStart), "\"" + stringLiteral + "\"");
			}
		}

		if (replacementDone && !Options.Language.UseTextBlocks)
		{
			// When any literal was rewritten this way, a line break is inserted after each "\r\n"
			// + so every concatenated piece starts on a new output line.
			Input = Input.Replace("\"\\r\\n\" + ", "\"\\r\\n\" + \r\n");
		}
	}
}
