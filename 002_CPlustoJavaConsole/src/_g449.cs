/*
 * Converts a list of source lines, one line at a time, into one string of output lines joined by
 * CRLF, and returns that string. The loop walks index k over `lines` and edits the list as it
 * goes: it inserts split or generated lines after the current one, marks consumed lines "ignore",
 * and writes rewritten lines back before stepping k back to run them again. Local flags track
 * process-only and suspended blocks, a pending multi-line statement whose text is held in
 * sbConditional, a scope block, and the depth of #if-style conditionals. typedefHandler and
 * macroHandler are given that depth at each #elif, #else and #endif. #define lines whose values
 * are recognised become typed constant declarations in one of three forms, chosen by App._g93,
 * _g94 or _g95, while typedef and using-alias lines go to typedefHandler.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;

public static partial class _g449
{
	/// <summary>
	/// The result is built in sb and returned at the end, but an App flag checked at the top of
	/// each pass and during macro expansion makes the method return "" at once. A statement that
	/// would straddle a conditional directive also ends the method early with _g530's result.
	/// needsFileParameters is only ever set to true here, never reset, so the caller decides its
	/// starting value.
	/// </summary>
	internal static string _g489(List<string> lines, bool applyLineFilter, bool additionalOption, string fileName, string auxiliaryName, ref bool needsFileParameters, _g2834 typedefHandler, _g2809 macroHandler)
	{
  // Read only at the end, for the debug timing entry written in debug mode.
  var startTime = Environment.TickCount;
  var endConditionalLevel = 0;
  // Static state shared with the rest of the class is reset on each call, so results from a
  // previous file do not carry over.
  _g479 = new List<_g474>();
  _g2795._g2804();
  var sb = new StringBuilder();
  // Not read in this method; it is handed to _g502 and _g934, which can use it across lines.
  var namespaceLineNumbers = new Stack<string>();
  var inMultiLineStatement = false;
  var inTemplateConditional = false;
  // Holds the text of a statement that has been held back to be joined with the next non-blank
  // line. It is "" whenever no statement is pending.
  var sbConditional = "";
  // Set by the start marker and cleared one line after the end marker. The suspend markers move
  // the state into inProcessOnlySuspendedBlock and back again.
  var inProcessOnlyBlock = false;
  var inProcessOnlySuspendedBlock = false;
  var inScopeBlock = false;
  // Counts the following lines whose cleanup steps are skipped. Only _g934 sets it, through ref,
  // and each pass takes one off.
  var skipLines = 0;
  // Passed to both macro passes. It lives through re-runs of a rewritten line and is cleared only
  // when a line comes out of expansion unchanged.
  var processedMacros = new HashSet<string>();
  // Updated by _g523 on brace lines and passed to every typedefHandler call, so later typedef
  // substitutions see the current nesting.
  var extraVisibilityIndent = 0;
  // Namespace entries and enum/struct entries are added further down. _g487 reads both lists to
  // choose a visibility string, and their _g472 members go to typedefHandler.
  Copyright_LorriVik_g466<_g463> namespaceInfoList = new Copyright_LorriVik_g466<_g463>();
  Copyright_LorriVik_g466<_g464> enumInfoList = new Copyright_LorriVik_g466<_g464>();
  // The added first and last lines start with the same prefix the tab and pass-through checks
  // below test for, so they are not converted like code.
  if (Options._g780.Copyright_LorriVik_g796 && fileName.Length > 0)
  {
      lines.Insert(0, Copyright_LorriVik_g191._g192 + "Tangible Original File Option Start:" + fileName);
      lines.Add(Copyright_LorriVik_g191._g192 + "Tangible Original File Option End:" + fileName);
  }

  // Read once, so the trace call on each line and the timing entry at the end agree.
  var inDebugMode = _g1077._g1093;

  // k starts at -1 because it is increased first thing inside the try. The loop test reads
  // lines.Count on each pass, so lines inserted during processing are visited too. Setting k back
  // by one makes the next pass handle the same index again.
  var k = -1;
  while (k < lines.Count - 1)
  {
      // Checked once per line, so a long file can be stopped between lines. The partial output is
      // thrown away.
      if (App.Copyright_LorriVik_g131)
          return "";

      // Per-line state in _g2553 is cleared here. Its collected output is moved into sb by _g2568
      // before each line is appended.
      _g2553._g2567(); // reset for each line being converted

      var convertedLineComment = "";

      try
      {
        // k is increased before anything that can throw. A line that fails in the catch block is
        // therefore not tried again, and the loop still ends.
        k++;
        // m is the insertion cursor. Each new line goes at m after m is increased, so several
        // inserted lines keep their order right after line k.
        var m = k;
        // Trailing carriage returns and zero-width spaces (U+200B) are removed, so the suffix
        // checks below see the real last character.
        var line = lines[k].TrimEnd(new [] { '\r', '\x200b' });
        // "ignore" is the marker written over lines already merged into another line. continue
        // skips the output step, so these lines produce nothing.
        if (line == "ignore")
            continue;

        // A doubled ";;" at the end becomes a single ';', unless the helper check on the last
        // index holds.
        if (Copyright_LorriVik_g2916._g2924(line, ";;") && !_g2940.Copyright_LorriVik_g2996(line, line.Length-1))
            line = line.Substring(0, line.Length-1);

        // A carriage return still left in the middle means two physical lines arrived as one. For
        // example, "a;\rb;" keeps "a;" here and inserts "b;" at k+1, where it gets its own pass.
        var carriageReturnIndex = line.IndexOf('\r');
        if (carriageReturnIndex > -1)
        {
            m++;
            lines.Insert(m, line.Substring(carriageReturnIndex + 1));
            line = line.Substring(0, carriageReturnIndex);
        }

        if (inDebugMode)
            _g1077._g1095(line, "CleanupPassOne", fileName, false);

        // Can rewrite the line in place before any marker or tab test sees it.
        _g3662._g3688(ref line);

        bool skipLine;
        // skipLine only controls the cleanup block below. Marker handling, macro expansion and
        // output still run for a skipped line.
        if (skipLines > 0)
        {
            skipLines--;
            skipLine = true;
        }
        else
        {
            skipLine = false;
        }

        // For lines starting with the pass-through prefix, only the leading tabs become
        // _g3662._g3673, so tabs inside the comment text stay as written. Other lines have all
        // tabs replaced, except while a template conditional is pending.
        if (_g2940._g2968(line, 0, Copyright_LorriVik_g191._g192))
        {
            if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(line, "\t") > -1)
            {
                var firstNonWhitespaceCharIndex = line.Length - line.TrimStart().Length;
                line = line.Substring(0, firstNonWhitespaceCharIndex).Replace("\t", _g3662._g3673) + line.Substring(firstNonWhitespaceCharIndex);
            }
        }
        else if (!inTemplateConditional)
            line = _g2940._g2983(line, "\t", _g3662._g3673, true, true);

        // The end marker only sets this flag. The block is closed after the marker line has been
        // emitted, so that line is still treated as inside the block.
        var endOfProcessOnlySection = false;
        // The tests form an else-if chain, so each line causes at most one marker change. The
        // header-end marker line is dropped with no output.
        if (!inProcessOnlyBlock && Copyright_LorriVik_g2916._g2924(line, "Tangible Process Only Start"))
        {
            inProcessOnlyBlock = true;
        }
        else if (inProcessOnlySuspendedBlock && Copyright_LorriVik_g2916._g2924(line, "Tangible Process Only Suspend End"))
        {
            inProcessOnlySuspendedBlock = false;
            inProcessOnlyBlock = true;
        }
        else if (inProcessOnlyBlock && Copyright_LorriVik_g2916._g2924(line, "Tangible Process Only End"))
        {
            endOfProcessOnlySection = true;
        }
        else if (inProcessOnlyBlock && line.EndsWith("Tangible Process Only Suspend Start"))
        {
            inProcessOnlyBlock = false;
            inProcessOnlySuspendedBlock = true;
        }
        else if (Copyright_LorriVik_g2916._g2924(line, "Tangible Header File End"))
        {
            continue; // skip this marker at end of some headers
        }

        // Prefixed lines skip conversion. In the App._g94 mode, a line that starts with _g193
        // followed by '#' is rebuilt as its indentation, a '/', and its trimmed text. While a
        // statement is pending, prefixed lines are dropped entirely.
        if (_g2940._g2968(line, 0, Copyright_LorriVik_g191._g192))
        {
            if (App._g94 && _g2940._g2968(line, 0, Copyright_LorriVik_g191._g193 + "#"))
            {
                line = _g2940.Copyright_LorriVik_g2961(line) + "/" + line.TrimStart();
            }

            if (inMultiLineStatement)
                continue;
        }
        else
        {
            // The trailing comment is split off into convertedLineComment and added back after the
            // converted line. _g168._g169 keeps a copy of the line, which the catch block and
            // several #define and typedef branches go back to.
            Copyright_LorriVik_g191._g200(ref line, out convertedLineComment);
            _g168._g169 = line;

            _g3105._g3188(ref line, '\'', '_');

            // The cleanup below reshapes the line's text, so it is left out while skipLines is
            // still counting down.
            if (!skipLine) // don't need the rest when skipping a line
            {
                Copyright_LorriVik_g536(ref line, lines, k);
                if (!App._g94)
                    _g2629._g2682(ref line);

                // Starting or continuing a multi-line statement.

                if (inMultiLineStatement)
                {
                  // Blank lines do not end a pending statement. They are skipped with no output,
                  // and sbConditional stays set.
                  if (line.Trim().Length == 0)
                      continue;
                  if (inTemplateConditional)
                  {
                      line = sbConditional + line;
                      if (Copyright_LorriVik_g2916._g2924(line, "*/"))
                      {
                          var commentStart = _g2940._g2989(line, "/*", 0, true);
                          if (commentStart > -1)
                          {
                              line = line.Remove(line.Length - 2, 2);
                              line = Copyright_LorriVik_g2916._g2918(line, commentStart, 2, "//");
                          }
                      }
                      Copyright_LorriVik_g191._g200(ref line, out convertedLineComment);
                  }
                  else
                  {
                      // An #include that arrives while a statement is pending is dropped and the
                      // statement stays open. Any other line is joined with one space after its
                      // leading whitespace is removed. For example, "int f(int a," followed by "
                      // int b)" gives "int f(int a, int b)".
                      if (_g2940._g2968(line, 0, "#include"))
                      {
                          continue;
                      }
                      line = sbConditional + " " + line.TrimStart();
                  }
                  // After a join, all three pending-statement values are reset, so the joined line
                  // is processed as a finished statement.
                  inMultiLineStatement = false;
                  sbConditional = "";
                  inTemplateConditional = false;
                    // The saved copy is updated to the joined text, so later fallbacks to
                    // _g168._g169 keep the whole statement.
                    _g168._g169 = line;
                }

                // Removes each `__attribute__((...))` span. _g222._g230 returns the matching close
                // of the first '(' after the keyword, and everything from the keyword through that
                // close is removed. For example, "int x __attribute__((packed));" becomes "int x
                // ;". The search starts again one character after the removal point.
                var attributeIndex = -1;
                while ((attributeIndex = _g2940.Copyright_LorriVik_g2991(line, "__attribute__", attributeIndex + 1)) > -1)
                {
                    if (_g2940._g2968(line, attributeIndex + "__attribute__".Length, "(("))
                    {
                        var openParenIndex = line.IndexOf('(', attributeIndex);
                        int closeParenIndex = _g222._g230(line, openParenIndex);
                        if (closeParenIndex > -1)
                        {
                            line = line.Remove(attributeIndex, 1 + closeParenIndex - attributeIndex);
                            // Stops once the removal point is at or past the last character,
                            // because there is nothing left to search.
                            if (attributeIndex + 1 > line.Length - 1)
                                break;
                        }
                    }
                }

                // deal with "={;" in initializer list
                if (line.Trim() == "{;")
                    line = _g2940.Copyright_LorriVik_g2961(line) + "{";

                // Joins "} ;" into "};" so that the exact "};" comparisons further down match.
                line = line.Replace("} ;", "};");

                // Runs before the brace is moved to its own line, so MoveOpeningBraceToOwnLine
                // sees the reshaped text.
                _g2940._g2992(ref line);
                MoveOpeningBraceToOwnLine(ref line, lines, k);
                _g3105._g3179(ref line);


                // With the filter on, a true result from _g3105._g3180 sends the line straight to
                // output and skips all conversion.
                if (applyLineFilter)
                {
                  if (_g3105._g3180(ref line))
                      goto line_false_k_23_continue;
                }
            }

            // A line made only of spaces and NUL characters is emptied and emitted as a blank
            // line.
            if (line.Trim().Length != 0)
            {
              if (line.Trim().Trim('\0').Length == 0)
                  line = "";
              else
              {
                var isPreprocessorLine = false;
                // Directives are reshaped again. #include lines are dropped, and a line that
                // _g3773._g3778 turns into "ignore" is dropped too. A result starting with _g193
                // is emitted unchanged.
                if (_g2940._g2968(line, 0, '#'))
                {
                    _g2940._g2992(ref line);
                    if (_g2940._g2968(line, 0, "#include"))
                        continue; // remove #include statements from the given line

                    _g3773._g3778(ref line);

                    if (line == "ignore")
                        continue;

                    if (_g2940._g2968(line, 0, Copyright_LorriVik_g191._g193))
                        goto line_false_k_23_continue;

                    isPreprocessorLine = true;
                }

                // Macro expansion runs on every line except #define, #undef, #if..., #elif, and,
                // in the App._g94 and _g95 modes, #undefine. Those directives are left with their
                // names unexpanded.
                if (!_g2940._g2968(line, 0, "#define ") && !((App._g94 || App._g95) && _g2940._g2968(line, 0, "#undefine ")))
                {
                  if (!_g2940._g2968(line, 0, "#undef ") && !_g2940._g2968(line, 0, "#if") && !_g2940._g2968(line, 0, "#elif "))
                  {
                    var tempLine = line;
                    var anyAppliedChanges = false;
                    if (macroHandler != null)
                    {
                        bool foundAppliedChanges1, foundAppliedChanges2;
                        // Both passes run again until neither reports a change. This lets a macro
                        // whose expansion holds another macro be expanded fully, with
                        // processedMacros shared across all rounds.
                        do
                        {
                            if (App.Copyright_LorriVik_g131)
                                return "";

                            macroHandler._g2829(ref line, processedMacros, out foundAppliedChanges1);
                            if (foundAppliedChanges1)
                                anyAppliedChanges = true;

                            macroHandler._g2830(ref line, processedMacros, out foundAppliedChanges2);
                            if (foundAppliedChanges2)
                                anyAppliedChanges = true;

                        } while (foundAppliedChanges1 || foundAppliedChanges2);
                    }

                    _g2795.Copyright_LorriVik_g2806(ref line);
                    // When expansion changed the line, it is written back into lines[k] with its
                    // comment re-attached. k is then stepped back, so the next pass starts over on
                    // the new text, including tab, marker and multi-line handling. Token-paste
                    // "##" is removed from expanded typedefs first.
                    if (anyAppliedChanges && line != tempLine)
                    {
                        if (_g2940._g2968(line, 0, "typedef "))
                          line = _g2940._g2984(line, "##", "");

                        if (convertedLineComment.Length > 0)
                            lines[k] = line + " " + Copyright_LorriVik_g191._g192 + convertedLineComment;
                        else
                            lines[k] = line;

                        k--; // process the changed line again
                        continue;
                    }

                    // Cleared only once a line is stable, so the set builds up across re-runs of
                    // one line and starts empty for the next.
                    processedMacros.Clear();
                  }
                }


                // Preprocessor lines skip the statement logic below and go straight to the
                // conditional and #define handling.
                if (!isPreprocessorLine)
                {
                    _g528(ref line, inScopeBlock);

                    // Removes the space before a colon after each of the three keywords _g1054,
                    // _g1052 and _g1053, so text such as "<keyword> :" becomes "<keyword>:".
                    line = _g2940._g2985(line, _g1017._g1054 + " :", _g1017._g1054 + ":", false, true);
                    line = _g2940._g2985(line, _g1017._g1052 + " :", _g1017._g1052 + ":", false, true);
                    line = _g2940._g2985(line, _g1017._g1053 + " :", _g1017._g1053 + ":", false, true);

                    // nextLine is the trimmed text at the index _g3105 returns when searching from
                    // k+1, with its comment split off into a discarded variable. It stays "", with
                    // index -1, when there is no such line.
                    var nextLine = "";
                    var nextLineIndex = _g3105.Copyright_LorriVik_g3156(lines, k + 1, true);
                    if (nextLineIndex > -1)
                    {
                      nextLine = lines[nextLineIndex].Trim();
                      string dummy;
                      Copyright_LorriVik_g191._g200(ref nextLine, out dummy);
                    }

                    // A template header followed by a concept records a note and passes the header
                    // through _g202. It then gathers the concept from nextLineIndex onward into
                    // one prefixed line, marking every later line "ignore". Gathering stops at the
                    // first line ending in ';' where the Curly check on the last character fails.
                    // For example, "concept C =" and "  requires x;" become "<prefix>concept C
                    // =requires x;". The result is stored at nextLineIndex, so it takes the
                    // pass-through path when reached.
                    if (_g2940._g2968(line, 0, "template") && _g2940._g3005(line.TrimStart(), "template".Length) == '<')
                    {
                      if (nextLineIndex > -1 && Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(nextLine, "concept "))
                      {
                        _g2553.Copyright_LorriVik_g2576(Copyright_LorriVik_g426.ConceptsNotConverted);
                        line = Copyright_LorriVik_g191._g202(line);
                        string fullLine = Copyright_LorriVik_g191._g192;
                        for (int i = nextLineIndex; i < lines.Count; i++)
                        {
                            var tempLine = lines[i].TrimEnd();
                            if (i > nextLineIndex)
                                fullLine += tempLine.TrimStart();
                            else
                                fullLine += tempLine;
                            if (i > nextLineIndex)
                                lines[i] = "ignore";
                            if (Copyright_LorriVik_g2916._g2923(tempLine, ';') && !_g222.Copyright_LorriVik_g241(fullLine, fullLine.Length - 1, _g220.Curly))
                            {
                                lines[nextLineIndex] = fullLine;
                                goto line_false_k_23_continue;
                            }
                        }
                        // The loop can run to the end of the list without finding its stopping
                        // line. Either way, the header line itself goes straight to output.
                        goto line_false_k_23_continue;
                      }
                      else
                      {
                        // Other template headers go to _g524, which can change the line, the
                        // next-line text and index, and the split-off comment.
                        _g524(ref line, lines, k, ref nextLine, ref nextLineIndex, ref convertedLineComment);
                      }
                    }
                    var noMultiLineStatementNeeded = false;
                    // When _g502 reports noMultiLineStatementNeeded as true and a next line
                    // exists, the current line is held back and joined with that next line. The
                    // two out indexes tell it to merge from a given line instead.
                    _g502(ref line, nextLine, lines, k, ref nextLineIndex, namespaceLineNumbers, inScopeBlock, out noMultiLineStatementNeeded, out var continueLineIndex, out var continueBeyondLineIndex);

                    // On the last line there is nothing to join. An InvalidSyntax note is
                    // recorded, the line goes through _g202, and it is handled as a finished
                    // statement.
                    if (noMultiLineStatementNeeded && (k == lines.Count-1))
                    {
                        _g2553.Copyright_LorriVik_g2576(Copyright_LorriVik_g426.InvalidSyntax);
                        line = Copyright_LorriVik_g191._g202(line);
                        noMultiLineStatementNeeded = false;
                    }

                    // _g934 merges from continueLineIndex. It may set skipLines and change the
                    // comment, so the following lines skip their cleanup.
                    if (continueLineIndex > -1)
                      _g934.Copyright_LorriVik_g936(ref line, continueLineIndex, lines, k, ref skipLines, ref convertedLineComment, namespaceLineNumbers);
                    else if (lines.Count > k+1 && nextLine.Length > 0)
                    {
                        if (noMultiLineStatementNeeded)
                        {
                            // Lines between k and nextLineIndex are checked: the first line from
                            // k+1 that _g3105._g3154 picks is examined. If it is #if, #elif,
                            // #else, #endif or #define outside a scope block, the statement
                            // straddles a conditional and cannot simply be joined.
                            if (nextLineIndex > k + 1)
                            {
                              int fileIndex = _g3105._g3154(lines, k + 1);
                              var fileLine = Copyright_LorriVik_g2916._g2917(lines[fileIndex]);
                              if (Copyright_LorriVik_g2916._g2920(fileLine, '#') && !inScopeBlock)
                              {
                                if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(fileLine, "#if") || Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(fileLine, "#elif") || Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(fileLine, "#else") || Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(fileLine, "#endif") || Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(fileLine, "#define"))
                                {
                                  // Inside a process-only block, the block ends here, _g490
                                  // handles the line, and the pending state is reset with no
                                  // output. Outside one, App._g133 is called and the method
                                  // returns _g530's result, leaving the remaining lines
                                  // unprocessed.
                                  if (inProcessOnlyBlock)
                                  {
                                    inProcessOnlyBlock = false;
                                    _g490(line, lines, k);
                                    inMultiLineStatement = false;
                                    sbConditional = "";
                                    inTemplateConditional = false;
                                    continue;
                                  }
                                  else
                                  {
                                    App._g133(line.TrimStart(), fileName);
                                    return _g530(line.TrimStart(), fileName);
                                  }
                                }
                              }
                            }
                            // Two string literals on adjacent lines are joined with " + ". For
                            // example, `"ab"` followed by `"cd"` becomes `"ab" +  "cd"` once the
                            // space is added.
                            if (Copyright_LorriVik_g2916._g2924(line, "\"") && Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(nextLine, "\""))
                                line += " + ";
                            // The line is held in sbConditional and nothing is output for it. Its
                            // own comment is dropped, and _g2553's pending output is still moved
                            // into sb.
                            inMultiLineStatement = true;
                            sbConditional = line;
                            if (convertedLineComment.Length > 0)
                                convertedLineComment = "";
                            _g2553._g2568(sb);
                            continue;
                        }
                        else
                        {
                            inMultiLineStatement = false;
                            sbConditional = "";
                            inTemplateConditional = false;
                        }
                    } // end of multi-line check

                    // An exact "using namespace std;" line sets a class-level flag. The line
                    // itself continues through conversion.
                    if (line.TrimStart() == "using namespace std;")
                        Copyright_LorriVik_g456 = true;

                    _g3105._g3144(ref line);

                    // The scope-block test comes before the brace test below, so a closing "}" or
                    // "};" first ends the block and is then handed to _g523. A block opens only
                    // when both _g585 and _g965._g970 accept the line.
                    if (inScopeBlock)
                    {
                        if (line.Trim() == "};" || line.Trim() == "}")
                            inScopeBlock = false;
                    }
                    else if (_g585.Copyright_LorriVik_g601(line) && _g965._g970(line, lines, k))
                        inScopeBlock = true;

                    // Lines that are only "{", and lines starting with '}', go to _g523, which
                    // updates the visibility indent and both info lists. They are then emitted
                    // with no further conversion.
                    if (line.Trim() == "{" || Copyright_LorriVik_g2916._g2920(line.TrimStart(), '}'))
                    {
                        _g523(ref line, typedefHandler, ref extraVisibilityIndent, namespaceInfoList, enumInfoList, lines, k);
                        goto line_false_k_23_continue;
                    }
                }

                _g2537._g2547(ref line, lines, k);
                _g168._g169 = line;

                // Every line except #define goes through _g495, including the other directives.
                if (!_g2940._g2968(line, 0, "#define"))
                    _g495(ref line);

                // Tracks conditional depth. Any directive starting with "#if" adds one, and #endif
                // removes one after the handlers are told the depth. For example, "#if A" gives
                // depth 1, "#else" tells both handlers 1, and "#endif" tells them 1 and then sets
                // depth 0. typedefHandler is used without a null test, unlike macroHandler.
                if (isPreprocessorLine)
                {
                  string ifKeyword = "#if";
                  string elseKeyword = "#else";
                  string elseIfKeyword = "#elif";
                  string endIfKeyword = "#endif";
                  if (_g2940._g2968(line, 0, ifKeyword))
                      endConditionalLevel = endConditionalLevel + 1; // E.g. #ifndef ORIGINAL
                  else if (_g2940._g2968(line, 0, elseIfKeyword) || line.Trim() == elseKeyword)
                  {
                      typedefHandler._g2848(endConditionalLevel);
                      if (macroHandler != null)
                      {
                          macroHandler._g2825(endConditionalLevel);
                          macroHandler.Copyright_LorriVik_g2826(endConditionalLevel);
                      }
                  }
                  else if (_g2940._g2968(line, 0, endIfKeyword))
                  {
                      typedefHandler._g2848(endConditionalLevel);
                      if (macroHandler != null)
                      {
                          macroHandler._g2825(endConditionalLevel);
                          macroHandler.Copyright_LorriVik_g2826(endConditionalLevel);
                      }
                      endConditionalLevel--; // E.g. #endif
                  }

                  // convert #define to a constant
                  if (_g2940._g2968(line, 0, "#define "))
                  {
                    bool isBoolLiteral;
                    if (Options._g780._g784)
                    {
                        var untabbedDefineLine = Copyright_LorriVik_g2916._g2917(line);
                        if (untabbedDefineLine == "#defineTRUE1" || untabbedDefineLine == "#defineFALSE0")
                            continue;  // skip "#define TRUE 1" and "#define FALSE 0" to avoid changing "TRUE" and "FALSE" in the body of functions
                    }

                    // lineLessDefine is the text after "#define ", and defineMacroName is its
                    // first name. If _g494 accepts the define, the line goes back to its saved
                    // copy and is emitted.
                    var definePosition = Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(line, "#define ");
                    var lineLessDefine = line.Substring(definePosition + "#define ".Length).Trim();
                    var defineMacroName = _g2253._g2263(lineLessDefine, 0);
                    if (_g494(lineLessDefine, defineMacroName, macroHandler, inProcessOnlyBlock, endConditionalLevel, false))
                    {
                      if (line == _g168._g169)
                          goto line_false_k_23_continue;
                      else
                        line = _g168._g169;
                      goto line_false_k_23_continue;
                    }
                    else
                    {
                        // A define with no value is registered in macroHandler with an empty value
                        // and emitted unchanged.
                        if (lineLessDefine == defineMacroName)
                        {
                            if (macroHandler != null)
                                macroHandler._g2827(defineMacroName, "", inProcessOnlyBlock, endConditionalLevel, false, false);
                            goto line_false_k_23_continue;
                        }

                        // Every generated constant uses "public". The three modes produce "const"
                        // declarations (App._g93), "static final" declarations (_g94), or a plain
                        // "name = value" assignment (_g95).
                        var accessLevel = "public";
                        var defineValue = lineLessDefine.Substring(defineMacroName.Length).Trim();
                        var convertedLine = "";


                        if (defineValue.Length > 0)
                        {
                            bool goodConversion = false;
                            // The value gets typedef substitution first. It is then tested in this
                            // order: string-like (_g2974 or _g517), char literal (_g2970), any
                            // type _g2629._g2690 reports (mapped by _g3473), and finally the
                            // numeric-suffix rules below.
                            typedefHandler._g2849(ref defineValue, false, _g487(namespaceInfoList, enumInfoList), extraVisibilityIndent, namespaceInfoList._g472, enumInfoList._g472);
                            if (_g2940._g2974(defineValue) || _g517(ref defineValue))
                            {
                              goodConversion = true;
                              if (App._g93)
                                convertedLine = accessLevel + " const string " + defineMacroName + " = " + defineValue + ";";
                              else if (App._g94)
                                convertedLine = accessLevel + " static final String " + defineMacroName + " = " + defineValue + ";";
                              else if (App._g95)
                                convertedLine = defineMacroName + " = " + defineValue;
                            }
                            else if (_g2940._g2970(defineValue))
                            {
                              goodConversion = true;
                              if (App._g93)
                                convertedLine = accessLevel + " const char " + defineMacroName + " = " + defineValue + ";";
                              else if (App._g94)
                                convertedLine = accessLevel + " static final char " + defineMacroName + " = " + defineValue + ";";
                              else if (App._g95)
                                convertedLine = defineMacroName + " = " + defineValue;
                            }
                            else if (_g2629._g2669(defineValue))
                            {
                              goodConversion = true;
                              var dataType = Copyright_LorriVik_g3406._g3473(_g2629._g2690(defineValue, out var ignoredBoolLiteral));
                              if (App._g93)
                                convertedLine = accessLevel + " const " + dataType + " " + defineMacroName + " = " + defineValue + ";";
                              else if (App._g94)
                                convertedLine = accessLevel + " static final " + dataType + " " + defineMacroName + " = " + defineValue + ";";
                              else if (App._g95)
                                convertedLine = defineMacroName + " = " + defineValue;
                            }
                            else
                            {
                              // validNumber is the helper's result over the arithmetic character
                              // set. The suffix and cast rules only run when it is true and the
                              // value is not a bool literal.
                              var validNumber = _g2940.Copyright_LorriVik_g2976(defineValue, "+-*/%() .0123456789");
                              isBoolLiteral = false;
                              var isFloat = false;
                              var isULong = false;
                              var isUInt = false;
                              var isLong = false;
                              var isPlainLong = false;

                              if (validNumber)
                              {
                                isBoolLiteral = _g2629._g2633(defineValue);
                                if (!isBoolLiteral)
                                {
                                    // Suffixes are tested longest first: F, ULL, UL or LU, U, LL,
                                    // L. This matters because "10ULL" also ends in "L" and "LL".
                                    // Each rule needs the remainder to pass the digit check, and
                                    // all but F remove the suffix. For example, "10ULL" becomes
                                    // "10" with isULong set.
                                    if (Copyright_LorriVik_g2916._g2925(defineValue, "F") && !_g2940.Copyright_LorriVik_g2976(defineValue.Substring(0, defineValue.Length - 1), "-.0123456789"))
                                        isFloat = true;
                                    else if (Copyright_LorriVik_g2916._g2925(defineValue, "ULL") && !_g2940.Copyright_LorriVik_g2976(defineValue.Substring(0, defineValue.Length - 3), "-.0123456789"))
                                    {
                                        isULong = true;
                                        defineValue = defineValue.Substring(0, defineValue.Length - 3);
                                    }
                                    else
                                    {
                                        if ((Copyright_LorriVik_g2916._g2925(defineValue, "UL") || Copyright_LorriVik_g2916._g2925(defineValue, "LU")))
                                            if (!_g2940.Copyright_LorriVik_g2976(defineValue.Substring(0, defineValue.Length - 2), "-.0123456789"))
                                            {
                                                isUInt = true;
                                                defineValue = defineValue.Substring(0, defineValue.Length - 2);
                                                // Once UL or LU has matched, the shorter U, LL and L
                                                // tests are skipped, so "10UL" cannot then be cut
                                                // again.
                                                goto JustPastElseIf_132;
                                            }
                                        if (Copyright_LorriVik_g2916._g2925(defineValue, "U") && !_g2940.Copyright_LorriVik_g2976(defineValue.Substring(0, defineValue.Length - 1), "-.0123456789"))
                                        {
                                            isUInt = true;
                                            defineValue = defineValue.Substring(0, defineValue.Length - 1);
                                        }
                                        else if (Copyright_LorriVik_g2916._g2925(defineValue, "LL") && !_g2940.Copyright_LorriVik_g2976(defineValue.Substring(0, defineValue.Length - 2), "-.0123456789"))
                                        {
                                            isLong = true;
                                            defineValue = defineValue.Substring(0, defineValue.Length - 2);
                                        }
                                        else if (Copyright_LorriVik_g2916._g2925(defineValue, "L") && !_g2940.Copyright_LorriVik_g2976(defineValue.Substring(0, defineValue.Length - 1), "-.0123456789"))
                                        {
                                            isPlainLong = true;
                                            defineValue = defineValue.Substring(0, defineValue.Length - 1);
                                        }
                                        else if (Copyright_LorriVik_g2916._g2920(defineValue, '('))
                                        {
                                            if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(defineValue, "(unsigned long long)") && defineValue != "(unsigned long long)")
                                            {
                                                var tempValue = defineValue.Substring("(unsigned long long)".Length);
                                                if (!_g2940.Copyright_LorriVik_g2976(tempValue, "-0123456789"))
                                                {
                                                    isULong = true;
                                                    defineValue = tempValue;
                                                }
                                            }
                                            else if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(defineValue, "(unsigned long)") && defineValue != "(unsigned long)")
                                            {
                                                var tempValue = defineValue.Substring("(unsigned long)".Length);
                                                if (!_g2940.Copyright_LorriVik_g2976(tempValue, "-0123456789"))
                                                {
                                                    isUInt = true;
                                                    defineValue = tempValue;
                                                }
                                            }
                                            else if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(defineValue, "(unsigned)") && defineValue != "(unsigned)")
                                            {
                                                var tempValue = defineValue.Substring("(unsigned)".Length);
                                                if (!_g2940.Copyright_LorriVik_g2976(tempValue, "-0123456789"))
                                                {
                                                    isUInt = true;
                                                    defineValue = tempValue;
                                                }
                                            }
                                            else if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(defineValue, "(long long)") && defineValue != "(long long)")
                                            {
                                                var tempValue = defineValue.Substring("(long long)".Length);
                                                if (!_g2940.Copyright_LorriVik_g2976(tempValue, "-0123456789"))
                                                {
                                                    isLong = true;
                                                    defineValue = tempValue;
                                                }
                                            }
                                            else if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(defineValue, "(long)") && defineValue != "(long)")
                                            {
                                                var tempValue = defineValue.Substring("(long)".Length);
                                                if (!_g2940.Copyright_LorriVik_g2976(tempValue, "-0123456789"))
                                                {
                                                    isPlainLong = true;
                                                    defineValue = tempValue;
                                                }
                                            }
                                        }
                                    }
                                }
                              }

                              // A plain valid number with no flags is only registered in
                              // macroHandler as a value, and no constant is generated. The line
                              // reverts to its saved copy and is emitted.
                              JustPastElseIf_132:
                              if (!isBoolLiteral && !isFloat && !isULong && !isUInt && !isLong && !isPlainLong && validNumber)
                              {
                                  if (macroHandler != null)
                                      macroHandler._g2827(defineMacroName, defineValue, inProcessOnlyBlock, endConditionalLevel, true, false);
                                  if (line != _g168._g169)
                                      line = _g168._g169;
                              }
                              else if (isFloat)
                              {
                                goodConversion = true;
                                if (App._g93)
                                  convertedLine = accessLevel + " const float " + defineMacroName + " = " + defineValue + ";";
                                else if (App._g94)
                                  convertedLine = accessLevel + " static final float " + defineMacroName + " = " + defineValue + ";";
                                else if (App._g95)
                                  convertedLine = defineMacroName + " = " + defineValue;
                              }
                              else if (isBoolLiteral || defineValue.IndexOf('.') > -1)
                              {
                                goodConversion = true;
                                if (App._g93)
                                  convertedLine = accessLevel + " const double " + defineMacroName + " = " + defineValue + ";";
                                else if (App._g94)
                                  convertedLine = accessLevel + " static final double " + defineMacroName + " = " + defineValue + ";";
                                else if (App._g95)
                                  convertedLine = defineMacroName + " = " + defineValue;
                              }
                              else if (isULong)
                              {
                                goodConversion = true;
                                if (App._g93)
                                  convertedLine = accessLevel + " const ulong " + defineMacroName + " = " + defineValue + ";";
                                else if (App._g94)
                                  convertedLine = accessLevel + " static final long " + defineMacroName + " = " + defineValue + ";";
                                else if (App._g95)
                                  convertedLine = defineMacroName + " = " + defineValue;
                              }
                              else if (isUInt)
                              {
                                goodConversion = true;
                                if (App._g93)
                                  convertedLine = accessLevel + " const uint " + defineMacroName + " = " + defineValue + ";";
                                else if (App._g94)
                                  convertedLine = accessLevel + " static final int " + defineMacroName + " = " + defineValue + ";";
                                else if (App._g95)
                                  convertedLine = defineMacroName + " = " + defineValue;
                              }
                              else if (isLong)
                              {
                                goodConversion = true;
                                if (App._g93)
                                  convertedLine = accessLevel + " const long " + defineMacroName + " = " + defineValue + ";";
                                else if (App._g94)
                                  convertedLine = accessLevel + " static final long " + defineMacroName + " = " + defineValue + ";";
                                else if (App._g95)
                                  convertedLine = defineMacroName + " = " + defineValue;
                              }
                              else
                              {
                                goodConversion = true;
                                defineValue = _g3105._g3175(defineValue.Trim());
                                if (App._g93)
                                  convertedLine = accessLevel + " const int " + defineMacroName + " = " + defineValue + ";";
                                else if (App._g94)
                                  convertedLine = accessLevel + " static final int " + defineMacroName + " = " + defineValue + ";";
                                else if (App._g95)
                                  convertedLine = defineMacroName + " = " + defineValue;
                              }
                            }

                            // Only recognised values get here. The comment is re-attached after a
                            // _g193 separator, and a renamed macro name is replaced throughout the
                            // declaration.
                            if (goodConversion)
                            {
                              if (convertedLineComment.Length > 0)
                              {
                                  convertedLine = convertedLine + " " + Copyright_LorriVik_g191._g193 + convertedLineComment;
                                  convertedLineComment = "";
                              }
                              if (Copyright_LorriVik_g2266._g2315(defineMacroName, false, out var renamedTo))
                                  convertedLine = _g2940._g2985(convertedLine, defineMacroName, renamedTo, true, true);
                              // In the App._g93 mode, the emitted line keeps only "#define NAME"
                              // with its indentation. In the other modes, the declaration is
                              // handed to _g2795._g2805 under the macro name and the line produces
                              // no output.
                              if (App._g93)
                              {
                                  line = _g2940.Copyright_LorriVik_g2961(line) + "#define " + defineMacroName;
                              }
                              else
                              {
                                _g2795._g2805(defineMacroName, convertedLine, "");
                                continue;
                              }
                            }
                        }
                    }
                    // Every #define line that reaches this point skips the rest of the conversion.
                    goto line_false_k_23_continue;
                  }
                }

                line = _g2940._g2985(line, "decltype (", "decltype(", true, true);

                // A "using A = B;" alias with no '(' and no template line before it becomes a
                // typedef. For example, "using Id = int;" becomes "typedef int Id;". The k == 0
                // test prevents reading before the first line.
                if (_g2940._g2968(line, 0, "using "))
                {
                  var defineValue = line.Trim().Substring("using".Length).Trim().TrimEnd(new [] { ';' }).TrimEnd();
                  var definePosition = defineValue.IndexOf('=');
                  if (definePosition > -1 && defineValue.IndexOf('(') == -1)
                  {
                    if (k == 0 || !_g2940._g2968(lines[k-1], 0, "template"))
                    {
                      var macroName = defineValue.Substring(0, definePosition).Trim();
                      var macroValue = defineValue.Substring(definePosition + 1).TrimStart();
                      line = "typedef " + macroValue + " " + macroName + ";";
                    }
                  }
                }

                // A typedef that _g585._g654 flags gets a note and the _g193 prefix. Typedefs that
                // _g3376._g3377 accepts skip the plain path.
                if (_g2940._g2968(line, 0, "typedef "))
                {
                    if (Options._g780.Copyright_LorriVik_g786 && Copyright_LorriVik_g2916._g2917(line) == Copyright_LorriVik_g2916._g2917("typedef int BOOL;"))
                        continue;   // do not include this one because we are converting bool with this Define.

                    line = line.Replace(" [", "[");

                    if (_g585._g654(line))
                    {
                        _g2553.Copyright_LorriVik_g2576(Copyright_LorriVik_g426.ConditionalTypeDef);
                        line = Copyright_LorriVik_g191._g193 + line;
                    }
                    else if (!Copyright_LorriVik_g3376._g3377(line))
                    {
                      string unionOrClassOrStructKeyword;
                      // If the ';' test fails, a body keyword is looked for in the order _g1024,
                      // _g1060, "union", then the last keyword. Any match skips the plain typedef
                      // path, and the line goes on to the enum/struct detection below.
                      if (!Copyright_LorriVik_g2916._g2923(line, ';'))
                      {
                        if (_g2940._g2989(line, _g1017._g1024) > -1)
                            unionOrClassOrStructKeyword = _g1017._g1024;
                        else if (_g2940._g2989(line, _g1017._g1060) > -1)
                            unionOrClassOrStructKeyword = _g1017._g1060;
                        else if (_g2940._g2989(line, "union") > -1)
                            unionOrClassOrStructKeyword = "union";
                        else if (_g2940._g2989(line, _g1017.Copyright_LorriVik_g1031) > -1)
                            unionOrClassOrStructKeyword = _g1017.Copyright_LorriVik_g1031;
                        else
                            unionOrClassOrStructKeyword = "";
                      }
                      else
                        unionOrClassOrStructKeyword = "";

                      if (unionOrClassOrStructKeyword.Length == 0)
                      {
                        var typedefAlternateFlag = false;
                        // One of three keywords directly after "typedef" is removed. Only _g1052
                        // sets typedefAlternateFlag, which leaves the visibility string empty.
                        if (_g2940._g2968(line, 0, "typedef " + _g1017._g1054 + " "))
                        {
                            line = _g2940._g2983(line, "typedef " + _g1017._g1054, "typedef", false, true);
                        }
                        else if (_g2940._g2968(line, 0, "typedef " + _g1017._g1052 + " "))
                        {
                            line = _g2940._g2983(line, "typedef " + _g1017._g1052, "typedef", false, true);
                            typedefAlternateFlag = true;
                        }
                        else if (_g2940._g2968(line, 0, "typedef " + _g1017._g1053 + " "))
                        {
                            line = _g2940._g2983(line, "typedef " + _g1017._g1053, "typedef", false, true);
                        }

                        // A typedef listing several names is split. The first part keeps the
                        // current line, and each further part is inserted after it with the prefix
                        // of the first part up to its name. For example, "typedef int A, B;" gives
                        // a following line built from "typedef int " and "B".
                        var typedefParts = _g2940.Copyright_LorriVik_g2986(line.Trim().TrimEnd(new [] { ';' }), ',', false);
                        if (typedefParts.Length > 1)
                        {
                            line = typedefParts[0] + ";";
                            var unrenamed = Copyright_LorriVik_g3376._g3378(typedefParts[0]);
                            var renamePosition = Copyright_LorriVik_g2916._g2929(typedefParts[0], unrenamed);
                            var prefix = typedefParts[0].Substring(0, renamePosition);
                            for (var i = 1; i < typedefParts.Length; i++)
                            {
                                var newLine = prefix + typedefParts[i] + ";";
                                m++;
                                lines.Insert(m, newLine);
                            }
                        }

                        var visibility = "";
                        if (!typedefAlternateFlag)
                            visibility = _g487(namespaceInfoList, enumInfoList);

                        // typedefHandler registers the typedef. In a process-only block, an
                        // accepted typedef is dropped. Otherwise the line reverts to its saved
                        // copy and is emitted.
                        typedefHandler._g2850(line, visibility, out var goodTypedef, inProcessOnlyBlock, endConditionalLevel, extraVisibilityIndent, namespaceInfoList._g472, enumInfoList._g472);
                        if (inProcessOnlyBlock && goodTypedef)
                            continue;  // skip this line if it's just a processed only typedef
                        else
                            line = _g168._g169;
                        goto line_false_k_23_continue;
                      }
                    }
                } // end - if line is a typedef line

                // Lines accepted by _g965._g970 set needsFileParameters, but not inside
                // process-only blocks, except for "int main(", which always sets it. Namespace
                // lines add an _g463 entry, and enum or struct lines add an _g464 entry with the
                // name and whether a typedef introduced it.
                if (_g965._g970(line, lines, k))
                {
                    if (_g585.Copyright_LorriVik_g601(line))
                    {
                      if (!inProcessOnlyBlock)
                          needsFileParameters = true;
                    }
                    else if (_g2940._g2968(line, 0, "namespace ") || line.Trim() == "namespace" || _g2940._g2968(line, 0, "export namespace "))
                    {
                      if (!inProcessOnlyBlock)
                          needsFileParameters = true;
                      namespaceInfoList._g468(new _g463(_g585._g614(line)));
                    }
                    else
                    {
                        var isEnum = _g585._g625(line);
                        bool isStructOrClass;
                        if (isEnum)
                            isStructOrClass = false;
                        else
                            isStructOrClass = _g585.Copyright_LorriVik_g626(line);

                        if (isEnum || isStructOrClass)
                        {
                          if (!inProcessOnlyBlock)
                              needsFileParameters = true;
                          string keyword;
                          if (isEnum)
                              keyword = _g1017._g1024;
                          else
                              keyword = _g1017._g1060;
                          // The name is found after the keyword once two keyword strings and
                          // "typedef " are removed. A named typedef also has its "typedef "
                          // removed from the emitted line.
                          var structOrEnumName = _g2940._g2985(_g2940._g2985(_g2940._g2985(line, " " + _g1017._g1058, "", false, true), " " + _g1017._g1035, "", false, true), "typedef ", "", false, true);
                          var keywordPosition = _g2940.Copyright_LorriVik_g2991(structOrEnumName, keyword);
                          var name = _g2253._g2262(structOrEnumName.Substring(keywordPosition + keyword.Length), 0);

                          var isTypedef = _g2940._g2968(line, 0, "typedef");
                          if (isTypedef && name.Length > 0)
                              line = _g2940._g2985(line, "typedef ", "", false, true);

                          enumInfoList._g468(new _g464(name, isTypedef));
                        }
                        else if (_g2940.Copyright_LorriVik_g2991(line, "int main(") > -1)
                        {
                            needsFileParameters = true;
                        }
                    }
                } // end - namespace test.

                // Typedef substitution runs on every remaining line, with the visibility from the
                // current namespace and enum lists.
                typedefHandler._g2849(ref line, false, _g487(namespaceInfoList, enumInfoList), extraVisibilityIndent, namespaceInfoList._g472, enumInfoList._g472);

                // Every occurrence of the temporary flag marker text is removed before output.
                line = line.Replace("TangibleTempFlag_", "");

                if (!inProcessOnlyBlock && Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(line, "\\?") > -1)
                  _g2553.Copyright_LorriVik_g2576(Copyright_LorriVik_g426.NoEscapingQuestionMark);

                // A non-empty fileName always sets the flag, so the "import " test matters only
                // when fileName is empty.
                if (fileName.Length > 0)
                    needsFileParameters = true;
                else if (_g2940._g2968(line, 0, "import "))
                    needsFileParameters = true;

                line = _g2940._g2983(line, "array <", "array<");

                // gather all array declarations:
                var numBracket = -1;
                // For each '[' after position 0, the word that _g2253._g2259 reads ending at the
                // character before it is added to a class-level list. The > 0 test also ends the
                // loop when no further '[' is found.
                while ((numBracket = _g2940._g2989(line, '[', numBracket + 1)) > 0)
                {
                  var variable = _g2253._g2259(line, numBracket - 1);
                  if (variable.Length > 0)
                      Copyright_LorriVik_g481.Add(variable);
                }
            }
        }
        }

      // The output step, reached both by falling through and by the gotos. Paths that use continue
      // bypass it and emit nothing for the line.
      line_false_k_23_continue:;

      // Here the end marker line has already been handled as part of the block, so closing the
      // block now affects only the following lines.
      if (inProcessOnlyBlock)
      {
          if (endOfProcessOnlySection)
              inProcessOnlyBlock = false;
      }

      // Any output _g2553 collected for this line goes into sb before the line itself.
      _g2553._g2568(sb);

      // Lines are joined with CRLF and no leading separator. The split-off comment follows after a
      // _g193 separator and is then cleared.
      if (sb.Length == 0)
          sb.Append(line);
      else
          sb.Append("\r\n" + line);

      if (convertedLineComment.Length > 0)
      {
          sb.Append(" " + Copyright_LorriVik_g191._g193 + convertedLineComment);
          convertedLineComment = "";
      }
      }
      catch
      {
          // A line that throws is reported with a Task note followed by the saved copy, which may
          // hold joined or rewritten text. Inside a process-only block it is dropped silently. k
          // has already moved on, so the loop continues.
          if (!inProcessOnlyBlock)
          {
              _g2553._g2577(sb, _g2552.Task, "The following line could not be converted:");
              sb.Append("\r\n" + _g168._g169);
          }
      }
  }

  // Records the time spent on this file under "CP1", in debug mode only.
  if (inDebugMode)
      _g1077._g1094(fileName, Environment.TickCount - startTime, "CP1");

  return sb.ToString();
}
}
