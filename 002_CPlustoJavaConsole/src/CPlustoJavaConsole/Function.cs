/*
 * Rewrites array declarations and allocations in code text that is being converted.
 * RemoveArrayInstance cuts the last top-level bracket group before an '=' and reports its
 * size-free shape. RemoveJaggedArrayUnnecessaryInstances walks each bracket group, strips pointer
 * stars in front of it and rewrites the new expression that owns it.
 * VariableIsBeingUsedAsJaggedArray scans the statement lines after a declaration for uses that
 * reveal array depth and returns how many extra empty bracket pairs are needed.
 * HandleJaggedArrayParameterPointers runs that check on a variable named on a later note line.
 */
using System.Collections.Generic;

internal static partial class Function
{
    /// <summary>
    /// Marker name wrapped around an expression as "marker( ... )".
    /// RemoveJaggedArrayUnnecessaryInstances deletes both the marker prefix and its closing
    /// parenthesis.
    /// </summary>
    public const string tempArray = "TangibleTempNullArray";

    /// <summary>
    /// Returns rank - 1 empty bracket pairs. RemoveJaggedArrayUnnecessaryInstances appends them
    /// after a sized first dimension, one pair fewer than the number of stars.
    /// </summary>
    public static string EmptyNewArray(int rank)
    {
        return Strings.Repeat(rank - 1, "[]"); // e.g., for rank 3: "[][]"
    }

    private static string GetEmptyDims(string sNewDims)
    {
        string sResult = sNewDims;

        // Scans from the end so that removing a character does not shift the indexes still to
        // visit. Only '[', ']' and ',' are kept, so "[3, n]" becomes "[,]".
        for (int i = sResult.Length - 1; i > -1; i--)
        {
            if (sResult[i] != '[' && sResult[i] != ']' && sResult[i] != ',')
                sResult = sResult.Remove(i, 1);
        }

        return sResult;
    }

    public static void RemoveArrayInstance(ref string sCode, out string sRemovedArrayInstance, out string sEmptyDims)
    {
        sRemovedArrayInstance = "";
        sEmptyDims = "";
        // Only brackets before a top-level '=' count, so brackets in an initializer are ignored;
        // without an '=', the last ']' anywhere is used.
        int assigned = sCode.IndexOfToken('=', 0);
        int closeBrace = assigned == -1 ? sCode.LastIndexOf(']') : sCode.LastIndexOf(']', assigned);
        if (closeBrace == -1)
            return;

        // A ']' inside parentheses or angle brackets belongs to a call or a generic argument, not
        // to the declarator, so nothing is removed.
        if (Utility.IsInsideBrackets(sCode, closeBrace, BracketKind.Round))
            return;
        if (Utility.IsInsideBrackets(sCode, closeBrace, BracketKind.Angle))
            return;
        int openBrace = Utility.GetOpenBraceOrBracketIndex(sCode, closeBrace);
        if (openBrace == -1)
            return;

        int cutLength = 1 + closeBrace - openBrace;
        string arrayInstance = sCode.Substring(openBrace, cutLength);
        sEmptyDims = GetEmptyDims(arrayInstance);

        // When the group holds only brackets, commas and spaces, such as "[ ]", there is no size
        // to keep, so sRemovedArrayInstance stays empty while sEmptyDims still holds the shape.
        if (arrayInstance.RemoveAllWhitespace() == sEmptyDims.RemoveAllWhitespace())
            sRemovedArrayInstance = ""; // reset
        else
            sRemovedArrayInstance = arrayInstance;

        // The group is cut even when it was empty. For example, "int x[5] = y" gives
        // sRemovedArrayInstance "[5]" and sEmptyDims "[]", and leaves "int x = y".
        sCode = sCode.Remove(openBrace, cutLength);
        Strings.RemoveConsecutiveSpacesFromFront(ref sCode);
    }

    public static void RemoveJaggedArrayUnnecessaryInstances(ref string sCode)
    {
        int openBrace = -1;
        // The "> 0" test means a '[' at index 0 is never handled. Each search resumes just past
        // openBrace, which is moved left below when text before it is deleted.
        while ((openBrace = sCode.IndexOfToken('[', openBrace + 1)) > 0)
        {
            if (App.WasProgressStopped)
                return;

            int closeBrace = Utility.GetCloseBraceOrBracketIndex(sCode, openBrace);
            if (closeBrace == -1)
                return;

            // A '[' straight after ']' is a later dimension of a group already seen, so it is
            // skipped.
            if (sCode.GetCharAtOrBefore(openBrace - 1) == ']')
                continue;

            int numStars = 0;
            // Each '*' just before the bracket is counted and deleted, which shifts both bracket
            // indexes left by one; "new int**[n]" leaves "new int[n]" with numStars 2.
            while (sCode.GetCharAtOrBefore(openBrace - 1) == '*')
            {
                numStars++;
                int index = sCode.LastIndexOf('*', openBrace - 1);
                sCode = sCode.Remove(index, 1); // remove '*'
                openBrace--;
                closeBrace--;
            }

            string variableName;
            string pointerTypeWithStars;
            // When a generic type comes before the bracket, the word in front of the generic is
            // taken as the name, and the text from the generic's start through '>' is kept in
            // pointerTypeWithStars.
            if (sCode.GetCharAtOrBefore(openBrace - 1) == '>')
            {
                int greaterThan = sCode.LastIndexOf('>', openBrace - 1);
                int precedingVariableNameIndex = Utility.GetFirstCharacterIndexFromStartOfGenerics(sCode, greaterThan);
                if (precedingVariableNameIndex == -1)
                    return;

                variableName = sCode.LeadingWord(precedingVariableNameIndex - 1);
                pointerTypeWithStars = sCode.Substring(precedingVariableNameIndex, 1 + greaterThan - precedingVariableNameIndex);
            }
            else
            {
                variableName = sCode.LeadingWord(openBrace - 1);
                pointerTypeWithStars = "";
            }

            // A bracket with no word before it ends the whole pass, not just this group.
            if (variableName.Length == 0)
                return;

            int typeIndex = sCode.LastIndexOfWord(variableName, openBrace);

            // Only groups preceded by the temporary new keyword are rewritten; any other group is
            // left as it is.
            if (sCode.TestForWordEndingAtIndex(typeIndex - 1, Names.tempNewKeyword + " ", false, true))
            {
                int newIndex = sCode.LastIndexOfWord(Names.tempNewKeyword, typeIndex);
                // When the new expression is wrapped in the marker, only the wrapper is removed.
                // Its ')' goes first and the prefix second, so closeIndex is still valid when it
                // is used.
                if (sCode.TestForWordEndingAtIndex(newIndex - 1, Function.tempArray + "(", false, true))
                {
                    int openIndex = newIndex - 1;
                    int closeIndex = Utility.GetCloseBraceOrBracketIndex(sCode, openIndex);

                    sCode = sCode.Remove(closeIndex, 1); // remove ')'

                    int tempArrayIndex = sCode.LastIndexOfWord(Function.tempArray, newIndex - 1);
                    sCode = sCode.Remove(tempArrayIndex, (Function.tempArray + "(").Length); // remove 'TangibleTempNullArray('
                }
                else if (numStars == 0)
                {
                    if (closeBrace == Utility.GetCloseSquareBracketIndex(sCode, openBrace))
                    {
                        TypeName.GetCSharpType(variableName);
                        if (!TypeMap.ExpectingNonConvertedType(variableName))
                        {
                            int jaggedOpenBraceIndex = sCode.IndexOf('[', newIndex);
                            int jaggedCloseBraceIndex = Utility.GetCloseBraceOrBracketIndex(sCode, jaggedOpenBraceIndex);
                            string newDims = Utility.GetStringInside(sCode, jaggedOpenBraceIndex, jaggedCloseBraceIndex);
                            // Empty brackets, as in "new T[]", give no sizes, so nothing is
                            // rewritten.
                            if (newDims.Length != 0)
                            {
                                // The type context is set before the names are converted. The
                                // converted text is stored in TempType before
                                // GenericSetFromJavaType is read into the replacement.
                                JavaTypeContext.Set(TypeContextKind.TempType);
                                TypeConversion.ConvertIfLockFunc(ref variableName);
                                if (pointerTypeWithStars.Length > 0)
                                {
                                    TypeConversion.ConvertIfLockFunc(ref pointerTypeWithStars);
                                }
                                TempType.SetFromJavaType(variableName + pointerTypeWithStars);
                                sCode = sCode.Replace(newIndex, 1 + jaggedCloseBraceIndex - newIndex, TempType.GenericSetFromJavaType + "." + TempType.ConvertToCSharpVariable(variableName + pointerTypeWithStars) + "(" + newDims + ")");
                            }
                        }
                    }
                }
                else
                {
                    // With stars, a space before the bracket is dropped. A single-dimension group
                    // then gets numStars - 1 empty pairs appended, so "new int**[n]" becomes "new
                    // int[n][]".
                    if (sCode[openBrace - 1] == ' ')
                    {
                        sCode = sCode.Remove(openBrace - 1, 1);
                        openBrace--;
                        closeBrace--;
                    }

                    // A comma marks a multi-dimensional group, which gets no extra pairs.
                    if (Utility.GetSubString(sCode, openBrace, closeBrace).IndexOf(',') <= -1)
                        sCode = sCode.Insert(closeBrace + 1, EmptyNewArray(numStars));
                }
            }
        }
    }

    /// <summary>
    /// Returns true when the code shows the variable is used as an array, and
    /// extraEmptyBracketPairsNeeded holds the depth found. The depth can still be 0 on a true
    /// result from the pointer-arithmetic check or the dependency check.
    /// </summary>
    public static bool VariableIsBeingUsedAsJaggedArray(string variable, List<string> sStatementLines, int index, string lhs, string rhs, bool bParseNullables, out int extraEmptyBracketPairsNeeded)
    {
        extraEmptyBracketPairsNeeded = 0;

        // These forms are searched from the line after index, and a match ends the check before
        // any other evidence is examined.
        string[] badBracesList = { variable + "++", "++" + variable, variable + "+=", variable + "--", "--" + variable, variable + "-=", variable + "=" + variable + "+", variable + "=" + variable + "-" };
        int variableLineIndex;
        if (StatementLines.GetFirstStatementLineWhereWord(sStatementLines, badBracesList, index + 1, false, false, out variableLineIndex, bParseNullables))
            return false; // any use of '++', '--', '+=', '-=' indicates that it can't be a jagged array

        if (rhs.Length > 0)
        {
            int equalsIndex = rhs.IndexOf('=');
            if (equalsIndex > -1 && equalsIndex + 1 < rhs.Length)
            {
                string obj;
                // A brace initializer is parsed through its first top-level element as a
                // declaration. With commas in its dims the count is 2 plus the comma count,
                // otherwise 2 plus the "][" count, so dims "[3][4]" give 3.
                if (rhs.GetCharAtOrAfter(equalsIndex + 1) == '{')
                {
                    int initOpenBrace = rhs.IndexOf('{', equalsIndex + 1);
                    int initCloseBrace = Utility.GetCloseBraceOrBracketIndex(rhs, initOpenBrace);
                    if (initCloseBrace > -1)
                    {
                        string initializer = Utility.GetStringInside(rhs, initOpenBrace, initCloseBrace);
                        string firstType, firstName, firstDims;
                        if (initializer.Length > 0 && TypeName.TryParseDeclaration(Strings.SplitTopLevel(initializer, ',', false)[0], out firstType, out firstName, out firstDims, false, false) && firstDims.Length > 0)
                        {
                            if (firstDims.IndexOf(',') > -1)
                                extraEmptyBracketPairsNeeded = 2 + Strings.CountCharOccurrences(firstDims, ',');
                            else
                                extraEmptyBracketPairsNeeded = 2 + Strings.CountStringOccurrences(firstDims, "][");
                            return true;
                        }
                    }
                }

                // Otherwise the first word after '=' decides. A new keyword followed by lhs and
                // '[' takes the rank count from that new expression. Any other word has the right
                // side typed as C#, and an array type gives one extra pair.
                obj = rhs.Substring(equalsIndex + 1).GetNextWord(0);
                if (obj.Length > 0)
                {
                    if (obj == Names.tempNewKeyword)
                    {
                        int indexOf = rhs.IndexOfWholeWord(Names.tempNewKeyword, equalsIndex + 1) + Names.tempNewKeyword.Length;
                        string generatedType = rhs.Substring(indexOf).TrimStart();
                        if (generatedType.StartsWithOrdinal(lhs + "[") || generatedType.StartsWithOrdinal(lhs + " ["))
                        {
                            int indexOfBrace = generatedType.IndexOf('[');
                            extraEmptyBracketPairsNeeded = Utility.GetNumRankOpenBracketsFromNewArray(generatedType, indexOfBrace);
                            if (extraEmptyBracketPairsNeeded > 0)
                                return true;
                        }
                    }
                    else
                    {
                        string csFullType = CodeConverter.JavaToCSharpTypeConvertMethodCallIfMemberAccessLastIsMethod(rhs, equalsIndex, Using.None).Trim();
                        if (Roslyn.Utility.IsArray(csFullType))
                        {
                            extraEmptyBracketPairsNeeded = 1;
                            return true;
                        }
                    }
                }
            }
        }

        // A dereference of pointer arithmetic, "*(" plus the variable plus "+", counts as array
        // use without setting a count.
        if (StatementLines.GetFirstStatementLineWhereWord(sStatementLines, "*(" + variable + "+", index + 1, false, false, out variableLineIndex, "", bParseNullables))
            return true;

        // Indexing evidence is gathered only when lhs is not a string type, is not a by-reference
        // definition handled by an enabled immutable transformation, and allows arrays as
        // constructor parameters.
        if (TypeName.GetCSharpType(lhs) != Types.String)
        {
            if (!App.UseImmutableStringTransformation || !CodeConverter.IsByRefStringCharacterDefinition(lhs))
            {
                if (!App.UseImmutableIntLongTransformation || !CodeConverter.IsByRefIntegerOrLongDefinition(lhs))
                {
                    if (!App.UseImmutableFloatTransformation || !CodeConverter.IsByRefCSharpFloatDefinition(lhs))
                    {
                        if (!Roslyn.Utility.DisallowsArraysAsConstructorParams(lhs))
                        {
                            List<string> lines = new List<string>();
                            // Uses with and without a space before '[' are collected into one
                            // list.
                            StatementLines.GetAllStatementLinesWhereWord(sStatementLines, variable + "[", index + 1, false, false, lines);
                            StatementLines.GetAllStatementLinesWhereWord(sStatementLines, variable + " [", index + 1, false, false, lines);
                            foreach (string line in lines)
                            {
                                int indexOfVariable = line.IndexOfToken(variable + "[", 0, true);
                                if (indexOfVariable == -1)
                                    indexOfVariable = line.IndexOfToken(variable + " [", 0, true);

                                int thisOpenBrace = line.IndexOf('[', indexOfVariable);
                                int thisCloseBrace = Utility.GetCloseBraceOrBracketIndex(line, thisOpenBrace);
                                // An unmatched bracket in any indexing use ends the whole check
                                // with false.
                                if (thisCloseBrace == -1)
                                    return false;
                                // An element assigned "new T[" or "new T*" is an allocation of an
                                // inner level, so that line's brackets are not counted.
                                if (line.GetCharAtOrAfter(thisCloseBrace + 1) == '=')
                                {
                                    int equalsIndex = line.IndexOf('=', thisCloseBrace + 1);
                                    if (line.TestForWordAtIndex(equalsIndex, "= " + Names.tempNewKeyword, false, true) || line.TestForWordAtIndex(equalsIndex, "=" + Names.tempNewKeyword, false, true))
                                    {
                                        int indexOf = line.IndexOfWholeWord(Names.tempNewKeyword, equalsIndex + 1) + Names.tempNewKeyword.Length;
                                        string generatedType = line.Substring(indexOf).GetNextWord(0);
                                        if (generatedType.Length > 0)
                                        {
                                            int generatedTypeIndex = line.IndexOfWholeWord(generatedType, indexOf);
                                            char nextChar = line.GetCharAtOrAfter(generatedTypeIndex + generatedType.Length);
                                            if (nextChar == '[' || nextChar == '*')
                                                continue;
                                        }
                                    }
                                }
                                // The largest rank count found over all indexing uses is kept.
                                int extraBraces = Utility.GetNumRankOpenBracketsFromNewArray(line, thisOpenBrace);
                                if (extraBraces > extraEmptyBracketPairsNeeded)
                                    extraEmptyBracketPairsNeeded = extraBraces;
                            } // foreach (string line in lines)
                            if (extraEmptyBracketPairsNeeded > 0)
                                return true;
                        }
                    }
                }
            }
        }

        string newAssignment = variable + "=" + Names.tempNewKeyword;
        // Unlike the searches above, this one starts at index rather than index + 1, so the line
        // at index is included.
        if (StatementLines.GetFirstStatementLineWhereWord(sStatementLines, newAssignment, index, false, false, out variableLineIndex, "", bParseNullables))
        {
            string assignmentLine = sStatementLines[variableLineIndex].Trim();
            int equalsIndex = assignmentLine.IndexOf('=');
            int typeStart = assignmentLine.IndexOfWholeWord(Names.tempNewKeyword, equalsIndex + 1) + Names.tempNewKeyword.Length;
            string newType = assignmentLine.Substring(typeStart).GetNextWord(0);
            if (newType.Length > 0)
            {
                int typeIndex = assignmentLine.IndexOfWholeWord(newType, typeStart);
                char followingChar = assignmentLine.GetCharAtOrAfter(typeIndex + newType.Length);
                if (followingChar == '[')
                {
                    int assignmentIndex = assignmentLine.RemoveAllWhitespace().IndexOfExpression(newAssignment, 0, true);
                    if (assignmentIndex > -1)
                    {
                        int bracketIndex = assignmentLine.IndexOf('[', assignmentIndex);
                        extraEmptyBracketPairsNeeded = Utility.GetNumRankOpenBracketsFromNewArray(assignmentLine, bracketIndex);
                        if (extraEmptyBracketPairsNeeded > 0)
                            return true;
                    }
                }
                else if (followingChar == '*')
                {
                    // For "new T*...[", each star adds one level on top of the bracket ranks, so
                    // the count is the number of stars plus the ranks.
                    int starIndex = assignmentLine.IndexOf('*', typeIndex + newType.Length);
                    int numStars = Strings.CountLeadingChars(assignmentLine.Substring(starIndex), '*', 0);
                    if (assignmentLine.GetCharAtOrAfter(starIndex + numStars) == '[')
                    {
                        int bracketIndex = assignmentLine.IndexOf('[', starIndex + numStars);
                        int ranks = Utility.GetNumRankOpenBracketsFromNewArray(assignmentLine, bracketIndex);
                        if (ranks > 0)
                        {
                            extraEmptyBracketPairsNeeded = numStars + ranks;
                            return true;
                        }
                    }
                }
            }
        }

        // A delete[] of the variable counts as one array level.
        if (StatementLines.GetFirstStatementLineWhereWord(sStatementLines, "delete[]" + variable, index + 1, false, true, out variableLineIndex, "", bParseNullables))
        {
            extraEmptyBracketPairsNeeded = 1;
            return true;
        }

        // With nullable parsing on, a recorded dependency is accepted as array use without a
        // count.
        if (bParseNullables && Dependencies.ContainsDependency(variable))
            return true;
        return false;
    }

    public static bool HandleJaggedArrayParameterPointers(System.Collections.Generic.List<string> sStatementLines, int index)
    {
        int variableLineIndex;
        // Finds the first later line that starts with the note keyword and a space; the rest of
        // that line, without ';', is taken as the variable name.
        if (StatementLines.GetFirstStatementLineStartingWith(sStatementLines, Names.tempNoteKeyword + " ", index + 1, false, true, out variableLineIndex, "", false))
        {
            string variable = sStatementLines[variableLineIndex].Trim().Substring(Names.tempNoteKeyword.Length + 1).TrimEnd(';');
            int extraEmptyBracketPairsNeeded;
            // Empty lhs and rhs, with nullable parsing off, mean the initializer checks and the
            // dependency check never apply, so only the line scans can succeed.
            if (variable.IsValidCSharpVariable() && VariableIsBeingUsedAsJaggedArray(variable, sStatementLines, index, "", "", false, out extraEmptyBracketPairsNeeded))
                return true;
        }
        return false;
    }
}
