/*
 * Rewrites C++ source lines held in memory, editing its inputs in place. FixToString prefixes
 * listed names with an insert phrase. FixStaticVariableDeclarations moves static local variable
 * declarations from the lines after a given point to just before it, renaming them with a prefix
 * and marking each change with construction markers.
 */
using System.Collections.Generic;

namespace CPlusToJavaConsole
{
    internal static partial class FunctionHelperMethods
    {
        #region Public Methods

        /// <summary>
        /// Renames each listed name to insertPhrase + "_" + name throughout line, so "count" with
        /// the phrase "Foo" becomes "Foo_count". An empty list or an empty phrase leaves line
        /// unchanged.
        /// </summary>
        public static void FixToString(ref string line, string insertPhrase, List<string> redundantStars)
        {
            if (redundantStars.Count > 0 && insertPhrase.Length > 0)
            {
                for (int i = 0; i < redundantStars.Count; i++)
                {
                    line = StringHelperMethods.Replace(line, redundantStars[i], insertPhrase + "_" + redundantStars[i], true, true);
                }
            }
        }

        /// <summary>
        /// Scans the lines after pointLineNum until the SentenceTracker signals the end. Each
        /// static variable declaration found is commented out and a renamed copy is inserted before
        /// pointLineNum. Returns whether anything was moved, and adds each moved name to
        /// variableNames when that list is given.
        /// </summary>
        public static bool FixStaticVariableDeclarations(List<string> lines, int pointLineNum, bool isStaticMethod, List<string> variableNames, string namePrefix, string accessPhrase)
        {
            string tabSpace = StringHelperMethods.GetPrefixingWhitespace(lines[pointLineNum]);
            bool fixesOccurred = false;

            List<string> fixLines = new List<string>();

            var st = new SentenceTracker();
            for (int i = pointLineNum + 1; i < lines.Count; i++)
            {
                string line = lines[i];

                // Lines that start with a line comment are skipped. String literals are removed
                // before tracking so their contents cannot affect it.
                if (StringHelperMethods.ContainsAt(line, 0, CommentHelperMethods.LineCommentStart, true, true))
                {
                    continue;
                }

                CommentHelperMethods.RemoveStringLiterals(ref line, out string stringLiterals);

                // A true result with yes false skips this line; a true result with yes true ends
                // the scan.
                if (st.TrackSentences(line.Trim(), out bool yes))
                {
                    if (!yes)
                    {
                        continue;
                    }

                    break;
                }
                
                CommentRemover.RemoveComments(ref line);

                if (DeclarationHelperMethods.IsVariableDeclaration(line, out bool isArray, out bool isPointer) &&
                    StringHelperMethods.ContainsAt(line, 0, CPlusPlusKeywords.Static + " ", true, true))
                {
                    lines[i] = CommentHelperMethods.CommentOut(lines[i]);

                    ConversionHelperMethods.InsertConstructionMarker(lines, i, ConstructionType.StaticLocalVariableMoved);
                    // i is advanced by one to account for the marker line inserted into lines.
                    i++;
                    fixesOccurred = true;

                    line = StringHelperMethods.ReplaceFirst(line, CPlusPlusKeywords.Static + " ", "", false, true);

                    string variableType = DeclarationHelperMethods.GetTypeText(line, -1, TypeParseOptions.None).Trim();
                    string baseType = variableType.TrimEnd('*', ' ');
                    string[] declarators = StringHelperMethods.Split(line, ',', false);

                    // A declaration with several declarators is split. Each extra declarator
                    // becomes its own static declaration inserted just after the current line, in
                    // reverse so they keep their order, and the loop reaches them next as ordinary
                    // lines. Only the first declarator is moved now.
                    if (declarators.Length > 1)
                    {
                        for (int j = declarators.Length - 1; j > 0; j--)
                        {
                            string splitDeclaration = StringHelperMethods.GetPrefixingWhitespace(line) + CPlusPlusKeywords.Static + " " + baseType + " " + declarators[j];

                            if (!FastStringMethods.EndsWith(splitDeclaration, ';'))
                            {
                                splitDeclaration += ";";
                            }

                            lines.Insert(i + 1, splitDeclaration);
                        }

                        line = declarators[0].TrimEnd() + ";";
                    }

                    string variableName = VariableHelperMethods.GetVariableName(line, baseType, out string declarationRemainder);

                    if (variableNames != null)
                    {
                        variableNames.Add(variableName);
                    }

                    string fixLine = tabSpace;
                    fixLine += line.Trim();

                    // In a static method the moved copy is static too. Every moved name gets
                    // namePrefix + "_" in front of it.
                    if (isStaticMethod)
                    {
                        fixLine = tabSpace + CPlusPlusKeywords.Static + " " + fixLine.TrimStart();
                    }

                    fixLine = StringHelperMethods.Replace(fixLine, variableName, namePrefix + "_" + variableName, true, true);
                    fixLines.Add(fixLine);
                }
            }

            if (fixesOccurred)
            {
                // Each moved declaration is inserted at pointLineNum, preceded by an optional
                // marker and a "private:" label, which pushes the original line down. The access
                // label and the blank line are both inserted at the same index, so the blank line
                // ends up above the label: "", then "public:", then the original line.
                int count = 0;
                for (int i = 0; i < fixLines.Count; i++)
                {
                    if (!ConverterState.Current.IsPreliminaryPass)
                    {
                        ConversionHelperMethods.InsertConstructionMarker(lines, pointLineNum + count, ConstructionType.StaticLocalVariable);
                        count++;
                    }

                    lines.Insert(pointLineNum + count, "private:");
                    count++;
                    lines.Insert(pointLineNum + count, fixLines[i]);
                    count++;
                }

                if (accessPhrase.Length > 0)
                {
                    lines.Insert(pointLineNum + count, accessPhrase + ":");
                }

                lines.Insert(pointLineNum + count, "");
            }

            return fixesOccurred;
        }

        #endregion Public Methods
    }
}
