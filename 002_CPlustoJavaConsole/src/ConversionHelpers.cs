/*
 * Rewrites single lines of C++ or C# source text into Java form as a set of static helpers in a
 * partial class. Most helpers take the line by ref and splice text at computed positions. Scanning
 * helpers share one loop shape: find the next match with a CodeText search that starts at index +
 * 1, return early if App.IsCancelled, then edit the line and set index so the search resumes past
 * the edit. Results depend on App.FromCSharp or App.FromCPlusPlus and on the Options.Current
 * flags. Lookup methods map primitive names and BasicType values to Java wrapper names, parse and
 * unboxing methods, and default values. Other helpers append generated Java members to a
 * StringBuilder or record ConversionNotes.
 */
using System;

internal static partial class ConversionHelpers
{
    /// <summary>
    /// Only records a KeywordSoChangeName note with the name when KeywordChecker says it is a
    /// keyword of the target language; the name itself is not changed here.
    /// </summary>
    public static void CheckKeywordName(string name)
    {
        if (KeywordChecker.IsTargetKeyword(name))
        {
            ConversionNotes.Add(ConversionNote.KeywordSoChangeName, name);
        }
    }

    /// <summary>
    /// Turns a signed "&gt;&gt;" into Java's unsigned "&gt;&gt;&gt;" when the left operand's
    /// inferred type is Byte, UnsignedShort, UnsignedInt or UnsignedLong, so "u &gt;&gt; 3" with u
    /// a uint becomes "u &gt;&gt;&gt; 3". Every shift that gets past the skip checks adds exactly
    /// one note, either RightShiftReplaced or RightShiftNotReplaced, so a line with two qualifying
    /// shifts adds two notes.
    /// </summary>
    public static void ConvertRightShift(ref string line)
    {
        // Starting at -1 makes the first search begin at position 0.
        int index = -1;

        while ((index = CodeText.IndexOfCode(line, ">>", index + 1, true)) > -1)
        {
            if (App.IsCancelled)
            {
                return;
            }

            // In C# input a ">>>" at this spot is already unsigned. Adding 2 moves index to the
            // third '>', so the next search starts past all three characters, e.g. ">>>" at 10
            // leaves index 12 and the search resumes at 13.
            if (App.FromCSharp && CodeText.MatchesAt(line, index, ">>>", false, true))
            {
                index += 2;
                continue;
            }

            // When a '<' matches the second '>', the pair closes nested type arguments, as in
            // List<List<int>>, and is not a shift, so it is left alone.
            if (Brackets.FindOpeningAngle(line, index + 1) > -1)
            {
                continue;
            }

            // Check to prevent erroneous replacement of ">>" with ">>>" for C++ stream input.
            if (App.FromCPlusPlus && (CodeText.IndexOfCode(line, "cin >>", 0, true) > -1 || CodeText.IndexOfCode(line, "cout >>", 0, true) > -1 || CodeText.IndexOfCode(line, "cin>>", 0, true) > -1 || CodeText.IndexOfCode(line, "cout>>", 0, true) > -1))
            {
                // The test looks at the whole line, not at this occurrence, so every ">>" on a
                // line that mentions cin or cout in those spellings is skipped.
                continue;
            }

            // The whole expression before the operator is taken, so "(a + b) >> 1" types "(a + b)"
            // rather than just b.
            string leftOperand = Expressions.GetPrecedingExpression(line, index, ExpressionBoundary.None).Trim();
            BasicType operandType = TypeHelper.GetExpressionType(leftOperand);

            if (operandType == BasicType.Byte || operandType == BasicType.UnsignedShort || operandType == BasicType.UnsignedInt || operandType == BasicType.UnsignedLong)
            {
                // The inserted '>' makes ">>>" at index..index+2. Moving index up by one makes the
                // next search start at index+2, where only a single '>' remains, so the new
                // operator is not found and extended again.
                line = line.Insert(index, ">");
                index++;

                // Replace "x >> y" with "x >>> y" to specify unsigned shift.
                ConversionNotes.Add(ConversionNote.RightShiftReplaced);
            }
            else
            {
                // Signed, unknown or non-integral operands keep ">>", which already means
                // arithmetic shift in Java.
                ConversionNotes.Add(ConversionNote.RightShiftNotReplaced);
            }
        }
    }

    internal const string DocCommentStart = "Tangible_doc_comment_start";
    internal const string DocCommentBody = "Tangible_doc_comment_body";
    internal const string DocCommentEnd = "Tangible_doc_comment_end";
    /// <summary>
    /// Base name for catch variables that ConvertCatchBlocks has to invent: the first one is "e"
    /// and later ones in the same range get the running count appended, as "e2", "e3".
    /// </summary>
    internal const string DefaultExceptionName = "e";

    /// <summary>
    /// One open catch clause seen by ConvertCatchBlocks, kept on a stack so a bare "throw;" can be
    /// rewritten to rethrow the variable of the innermost enclosing catch.
    /// </summary>
    private sealed class CatchBlock
    {
        private readonly string exceptionType;
        /// <summary>
        /// Count of braces opened inside this catch clause and not yet closed; it reaches zero
        /// again when the clause ends.
        /// </summary>
        private int braceDepth;

        /// <summary>
        /// Variable name of the caught exception, either taken from the source or generated from
        /// DefaultExceptionName.
        /// </summary>
        public string ExceptionName { get; }

        public CatchBlock(string exceptionType, string exceptionName)
        {
            this.exceptionType = exceptionType;
            this.ExceptionName = exceptionName;
        }

        /// <summary>
        /// Tracks braces for the innermost catch on the stack. Only a line that is exactly "{"
        /// opens a level and only a line starting with '}' closes one. A close at depth 1 pops the
        /// clause: after "catch", "{", "{", "}", "}" the depth runs 1, 2, 1 and then the entry is
        /// removed. handled tells the caller the line was a brace line and must not also be read as
        /// a catch or throw. With an empty stack nothing is counted and handled stays false.
        /// </summary>
        public static void UpdateBraceDepth(string line, System.Collections.Generic.Stack<CatchBlock> catchBlocks, out bool handled)
        {
            handled = false;
            if (catchBlocks.Count > 0)
            {
                if (line == "{")
                {
                    catchBlocks.Peek().braceDepth++;
                    handled = true;
                }
                else if (StringHelper.StartsWith(line, '}'))
                {
                    if (catchBlocks.Peek().braceDepth == 1)
                    {
                        catchBlocks.Pop();
                    }
                    else
                    {
                        catchBlocks.Peek().braceDepth--;
                    }

                    handled = true;
                }
            }
        }
    }

    /// <summary>
    /// Whitespace is removed before matching, so "if (x)", "for (;;)" and "switch (v)" all match
    /// their "keyword(" prefixes. do, else, try, catch and (for C# only) finally are matched with
    /// CodeText.MatchesAt at position 0, since they need no opening parenthesis. Any other line,
    /// including an empty one, returns false.
    /// </summary>
    public static bool IsBlockStatement(string line)
    {
        string compactLine = StringHelper.RemoveWhitespace(line);
        if (StringHelper.StartsWith(compactLine, "if(") || StringHelper.StartsWith(compactLine, "for(") || StringHelper.StartsWith(compactLine, "while(") || CodeText.MatchesAt(compactLine, 0, "do", false, true) || CodeText.MatchesAt(compactLine, 0, "else", false, true) || CodeText.MatchesAt(compactLine, 0, "try", false, true) || CodeText.MatchesAt(compactLine, 0, "catch", false, true) || (App.FromCSharp && CodeText.MatchesAt(compactLine, 0, "finally", false, true)) || StringHelper.StartsWith(compactLine, "switch(") || StringHelper.StartsWith(compactLine, "synchronized("))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Removes one pair of parentheses around a case label value, so "    case (RED):" becomes "
    /// case RED:". The line is rebuilt from its indentation, "case ", the inner text and ':', so
    /// spacing after the keyword is normalised.
    /// </summary>
    public static void RemoveCaseParentheses(ref string line)
    {
        // Uses the first "case" on the line; a line without it is returned unchanged.
        int caseIndex = StringHelper.IndexOf(line, "case");

        if (caseIndex == -1)
        {
            return;
        }

        // Everything after "case" is trimmed and trailing ':' and spaces are cut, so "case (3) :"
        // yields "(3)".
        string caseValue = line.Substring(caseIndex + "case".Length).Trim().TrimEnd(':', ' ');

        // Only a value wrapped whole in one matching pair is unwrapped; "(a) + (b)" is not
        // parenthesized as a whole and is kept.
        if (Expressions.IsParenthesized(caseValue))
        {
            caseValue = caseValue.Substring(1, caseValue.Length - 2);

            line = CodeText.GetIndentation(line) + "case " + caseValue + ":";
        }
    }

    /// <summary>
    /// Replaces a primitive element type inside Arrays.asList(new T[...]...) with its wrapper, so
    /// "Arrays.asList(new int[] {1, 2})" becomes "Arrays.asList(new Integer[] {1, 2})". In Java,
    /// Arrays.asList on a primitive array gives a one-element list holding the array, not a list of
    /// its values.
    /// </summary>
    public static void ConvertArraysAsListPrimitives(ref string line)
    {
        int index = -1;

        while ((index = CodeText.IndexOfCode(line, "Arrays.asList(", index + 1, true)) > -1)
        {
            if (App.IsCancelled)
            {
                return;
            }

            int openIndex = line.IndexOf('(', index);
            int closeIndex = Brackets.FindClosing(line, openIndex);

            // An unbalanced call is skipped; the next search starts one character after this
            // match.
            if (closeIndex <= -1)
            {
                continue;
            }

            string argument = Brackets.GetContents(line, openIndex, closeIndex);

            // Only an argument that starts with "new " is an inline array creation this method
            // handles; a variable argument such as "Arrays.asList(values)" is left alone.
            if (argument.Length <= 0 || !StringHelper.StartsWith(argument, "new "))
            {
                continue;
            }

            int newLength = ("new ").Length;
            // Reads the identifier right after "new ", e.g. "int" from "new int[] {1, 2}".
            string typeName = Identifiers.GetIdentifierAt(argument.Substring(newLength), 0);

            if (!TypeHelper.IsPrimitiveTypeName(typeName))
            {
                continue;
            }

            string wrapperName = GetWrapperClassName(TypeHelper.GetBasicType(typeName));

            // An empty wrapper name means no mapping exists for that primitive, so the line is
            // kept.
            if (wrapperName.Length <= 0)
            {
                continue;
            }

            // The first occurrence of the type name after the call's '(' is the one following "new
            // ", so only the element type is replaced.
            int typeIndex = StringHelper.IndexOf(line, typeName, openIndex);

            line = StringHelper.ReplaceAt(line, typeIndex, typeName.Length, wrapperName);
        }
    }

    /// <summary>
    /// Replaces the sizeof expression spanning startIndex to endIndex inclusive with a Java byte
    /// count. For int it writes "(Integer.SIZE / Byte.SIZE)", which Java evaluates to 32 / 8 = 4,
    /// and byte becomes the literal "1". Enums use the SIZE constant that AppendEnumMembers emits.
    /// Decimal and types that are neither numeric, char nor enum leave the line unchanged.
    /// </summary>
    public static void ConvertSizeOf(ref string line, string typeName, BasicType type, int startIndex, int endIndex)
    {
        if ((TypeHelper.IsNumeric(type) && type != BasicType.Decimal) || type == BasicType.Char)
        {
            string wrapperName = GetWrapperClassName(type);

            if (wrapperName.Length > 0)
            {
                if (wrapperName == "Byte")
                {
                    // The length is inclusive of both ends: with startIndex 4 and endIndex 14 the
                    // span is 1 + 14 - 4 = 11 characters.
                    line = StringHelper.ReplaceAt(line, startIndex, 1 + endIndex - startIndex, "1");
                }
                else
                {
                    line = StringHelper.ReplaceAt(line, startIndex, 1 + endIndex - startIndex, "(" + wrapperName + ".SIZE / Byte.SIZE)");
                }
            }
        }
        else if (SymbolTable.Instance.IsEnumType(typeName))
        {
            // Relies on the enum having a SIZE field holding its value type's bit count, as
            // generated by AppendEnumMembers.
            line = StringHelper.ReplaceAt(line, startIndex, 1 + endIndex - startIndex, "(" + typeName + ".SIZE / Byte.SIZE)");
        }
    }

    /// <summary>
    /// Appends the Java members that give an enum a numeric value: a SIZE constant, an optional
    /// value field with a lazily built value-to-constant HashMap and a registering constructor,
    /// then getValue and forValue. Without mappings, getValue returns the ordinal and forValue
    /// indexes values(), so the constants must be 0, 1, 2 and so on in declaration order. With
    /// mappings, each constant stores its own value and forValue looks it up in the map.
    /// </summary>
    public static void AppendEnumMembers(System.Text.StringBuilder builder, string line, string enumName, string underlyingTypeName, bool useMappings, bool threadSafe)
    {
        // Members sit one level deeper than the given line.
        string indent = CodeText.GetIndentation(line) + Formatting.Indent;

        // A trailing line break is removed so the generated members follow the enum body directly.
        if (StringHelper.EndsWith(builder.ToString(), "\r\n"))
        {
            builder.Remove(builder.Length - 2, 2);
        }

        BasicType valueType;

        // No underlying type means the C-family default of int.
        if (underlyingTypeName.Length == 0)
        {
            valueType = BasicType.Int;
        }
        else
        {
            valueType = TypeHelper.GetBasicType(underlyingTypeName);
        }

        string javaTypeName = TypeHelper.GetJavaTypeName(valueType);
        string wrapperName = GetWrapperClassName(valueType);
        string valueFieldName;

        // Picks the value field's name. Unsigned kinds and SByte take the name of the Java signed
        // primitive that holds them, e.g. "intValue" for UnsignedInt. Other types use the Java
        // type name plus "Value", e.g. "long" becomes "longValue".
        switch (valueType)
        {
            case BasicType.UnsignedInt:
                valueFieldName = "intValue";
                break;
            case BasicType.UnsignedLong:
                valueFieldName = "longValue";
                break;
            case BasicType.UnsignedShort:
                valueFieldName = "shortValue";
                break;
            case BasicType.SByte:
                valueFieldName = "byteValue";
                break;
            default:
                valueFieldName = javaTypeName + "Value";
                break;
        }

        // Restores one line break. Each block below starts with its own "\r\n", so this leaves one
        // blank line before the first generated member.
        builder.Append("\r\n");

        if (App.FromCSharp || App.FromCPlusPlus)
        {
            // SIZE is the wrapper's bit count; an int-based enum gets java.lang.Integer.SIZE,
            // which is 32, and ConvertSizeOf divides it by Byte.SIZE to get 4.
            builder.Append("\r\n" + indent + "public static final int SIZE = java.lang." + wrapperName + ".SIZE;\r\n");
        }

        if (useMappings)
        {
            builder.Append("\r\n" + indent + "private " + javaTypeName + " " + valueFieldName + ";");
            builder.Append("\r\n" + indent + "private static java.util.HashMap<" + wrapperName + ", " + enumName + "> mappings;");
            builder.Append("\r\n" + indent + "private static java.util.HashMap<" + wrapperName + ", " + enumName + "> getMappings()");
            builder.Append("\r\n" + indent + "{");
            // The emitted getMappings checks for null, locks on the enum class and checks again,
            // so threads that race on first use build only one map.
            builder.Append("\r\n" + indent + Formatting.Indent + "if (mappings == null)");
            builder.Append("\r\n" + indent + Formatting.Indent + "{");
            builder.Append("\r\n" + indent + Formatting.Indent + Formatting.Indent + "synchronized (" + enumName + ".class)");
            builder.Append("\r\n" + indent + Formatting.Indent + Formatting.Indent + "{");
            builder.Append("\r\n" + indent + Formatting.Indent + Formatting.Indent + Formatting.Indent + "if (mappings == null)");
            builder.Append("\r\n" + indent + Formatting.Indent + Formatting.Indent + Formatting.Indent + "{");
            builder.Append("\r\n" + indent + Formatting.Indent + Formatting.Indent + Formatting.Indent + Formatting.Indent + "mappings = new java.util.HashMap<" + wrapperName + ", " + enumName + ">();");
            builder.Append("\r\n" + indent + Formatting.Indent + Formatting.Indent + Formatting.Indent + "}");
            builder.Append("\r\n" + indent + Formatting.Indent + Formatting.Indent + "}");
            builder.Append("\r\n" + indent + Formatting.Indent + "}");
            builder.Append("\r\n" + indent + Formatting.Indent + "return mappings;");
            builder.Append("\r\n" + indent + "}");
            builder.Append("\r\n");
            // The emitted constructor stores the value and registers the constant under it in the
            // map, so forValue can find each constant.
            builder.Append("\r\n" + indent + "private " + enumName + "(" + javaTypeName + " value)");
            builder.Append("\r\n" + indent + "{");
            builder.Append("\r\n" + indent + Formatting.Indent + valueFieldName + " = value;");

            // Only C# input with threadSafe wraps the registration in a block synchronized on the
            // enum class object; every other case emits a plain put.
            if (App.FromCSharp)
            {
                if (threadSafe)
                {
                    builder.Append("\r\n" + indent + Formatting.Indent + "synchronized (" + enumName + ".class)");
                    builder.Append("\r\n" + indent + Formatting.Indent + "{");
                    builder.Append("\r\n" + indent + Formatting.Indent + Formatting.Indent + "getMappings().put(value, this);");
                    builder.Append("\r\n" + indent + Formatting.Indent + "}");
                }
                else
                {
                    builder.Append("\r\n" + indent + Formatting.Indent + "getMappings().put(value, this);");
                }
            }
            else
            {
                builder.Append("\r\n" + indent + Formatting.Indent + "getMappings().put(value, this);");
            }

            builder.Append("\r\n" + indent + "}");
            builder.Append("\r\n");
        }

        builder.Append("\r\n" + indent + "public " + javaTypeName + " getValue()");
        builder.Append("\r\n" + indent + "{");

        // getValue returns the stored field when mappings exist, else the declaration position.
        if (useMappings)
        {
            builder.Append("\r\n" + indent + Formatting.Indent + "return " + valueFieldName + ";");
        }
        else
        {
            // ordinal is the zero-based position, so the third declared constant reports 2.
            builder.Append("\r\n" + indent + Formatting.Indent + "return this.ordinal();");
        }

        builder.Append("\r\n" + indent + "}");
        builder.Append("\r\n");
        builder.Append("\r\n" + indent + "public static " + enumName + " forValue(" + javaTypeName + " value)");
        builder.Append("\r\n" + indent + "{");

        // For C# input with threadSafe, the map lookup runs inside a block synchronized on the
        // enum class, the same lock the constructor takes. The emitted method closes its own brace
        // inside this branch.
        if (App.FromCSharp && threadSafe)
        {
            builder.Append("\r\n" + indent + Formatting.Indent + "synchronized (" + enumName + ".class)");
            builder.Append("\r\n" + indent + Formatting.Indent + "{");
            builder.Append("\r\n" + indent + Formatting.Indent + Formatting.Indent + enumName + " enumObj = getMappings().get(value);");
            builder.Append("\r\n" + indent + Formatting.Indent + Formatting.Indent + "if (enumObj == null)");
            builder.Append("\r\n" + indent + Formatting.Indent + Formatting.Indent + "{");
            builder.Append("\r\n" + indent + Formatting.Indent + Formatting.Indent + Formatting.Indent + "return new " + enumName + "(value);");
            builder.Append("\r\n" + indent + Formatting.Indent + Formatting.Indent + "}");
            builder.Append("\r\n" + indent + Formatting.Indent + Formatting.Indent + "else");
            builder.Append("\r\n" + indent + Formatting.Indent + Formatting.Indent + "{");
            builder.Append("\r\n" + indent + Formatting.Indent + Formatting.Indent + Formatting.Indent + "return enumObj;");
            builder.Append("\r\n" + indent + Formatting.Indent + Formatting.Indent + "}");
            builder.Append("\r\n" + indent + Formatting.Indent + "}");
            builder.Append("\r\n" + indent + "}");
        }
        else
        {
            if (useMappings)
            {
                // HashMap.get gives null for a value with no registered constant.
                builder.Append("\r\n" + indent + Formatting.Indent + "return getMappings().get(value);");
            }
            else
            {
                // Indexing values() throws ArrayIndexOutOfBoundsException in Java for a value
                // outside 0 to count - 1.
                builder.Append("\r\n" + indent + Formatting.Indent + "return values()[value];");
            }

            builder.Append("\r\n" + indent + "}");
        }
    }

    /// <summary>
    /// Rewrites catch clauses and bare rethrows in lines strictly between startIndex and endIndex,
    /// editing the list in place. A catch-all ("catch" in C#, "catch(...)" in C++) becomes "catch
    /// (java.lang.Exception e)". A catch with only a type gets a generated name. "throw;" rethrows
    /// the innermost open catch's variable. One counter serves both generated-name cases, so
    /// catch(...) then catch (IOException) yields "e" then "e2".
    /// </summary>
    public static void ConvertCatchBlocks(ref string line, System.Collections.Generic.List<string> lines, int startIndex, int endIndex)
    {
        // An endIndex of -1 means no range was found, and nothing is done.
        if (endIndex > -1)
        {
            System.Collections.Generic.Stack<CatchBlock> catchBlocks = new System.Collections.Generic.Stack<CatchBlock>();
            int catchCount = 0;

            for (int i = startIndex + 1; i < endIndex; i++)
            {
                string trimmedLine = lines[i].Trim();

                // Lines that are only a comment are skipped and do not affect the brace count.
                if (CodeText.MatchesAt(trimmedLine, 0, Comments.CommentLineMarker, true, true))
                {
                    continue;
                }

                string comment;

                // The trailing comment is split off so the checks below see only code; rewritten
                // lines add it back after Comments.CommentStart.
                Comments.SplitTrailingComment(ref trimmedLine, out comment);

                bool handled;

                // Brace lines update the innermost catch's depth and take no other part in the
                // conversion.
                CatchBlock.UpdateBraceDepth(trimmedLine, catchBlocks, out handled);

                if (!handled)
                {
                    bool isCatchAll = false;

                    if (App.FromCSharp)
                    {
                        isCatchAll = trimmedLine == "catch";
                    }
                    else if (App.FromCPlusPlus)
                    {
                        // Whitespace is removed so "catch ( ... )" also matches.
                        isCatchAll = StringHelper.RemoveWhitespace(trimmedLine) == "catch(...)";
                    }

                    if (isCatchAll)
                    {
                        catchCount++;

                        string exceptionName;

                        if (catchCount == 1)
                        {
                            exceptionName = DefaultExceptionName;
                        }
                        else
                        {
                            exceptionName = DefaultExceptionName + catchCount.ToString();
                        }

                        // The catch is pushed before its opening brace arrives; the following "{"
                        // line raises its depth to 1.
                        catchBlocks.Push(new CatchBlock("java.lang.Exception", exceptionName));

                        // The rebuilt line keeps the original indentation and drops the trailing
                        // comment until it is appended again below.
                        lines[i] = CodeText.GetIndentation(lines[i]) + "catch (java.lang.Exception " + exceptionName + ")";

                        if (comment.Length > 0)
                        {
                            lines[i] += " " + Comments.CommentStart + comment;
                        }
                    }
                    else
                    {
                        if ((App.FromCSharp || App.FromCPlusPlus) && CodeText.MatchesAt(trimmedLine, 0, "catch", false, true))
                        {
                            // A typed catch header must end in ')'; a header with "{" or code
                            // after it on the same line is skipped and not pushed.
                            if (!StringHelper.EndsWith(trimmedLine, ')'))
                            {
                                continue;
                            }

                            // Finds the '(' that matches the final ')', so nested parentheses
                            // inside the argument are kept together.
                            int openIndex = Brackets.FindOpening(trimmedLine, trimmedLine.Length - 1);

                            if (openIndex <= -1)
                            {
                                continue;
                            }

                            string catchArgument = Brackets.GetContents(trimmedLine, openIndex, trimmedLine.Length - 1);

                            string exceptionName;
                            string exceptionType;

                            // A space means both type and name are present, e.g. "catch
                            // (IOException ex)" gives name "ex" and type "IOException", and the
                            // line is left as is. Without a space, "catch (IOException)" becomes
                            // "catch (IOException e)".
                            if (catchArgument.Contains(" "))
                            {
                                exceptionName = Identifiers.GetLastIdentifier(catchArgument, -1);
                                exceptionType = Identifiers.GetIdentifierAt(catchArgument, 0);
                            }
                            else
                            {
                                exceptionName = DefaultExceptionName;
                                exceptionType = catchArgument;
                                catchCount++;

                                if (catchCount > 1)
                                {
                                    exceptionName += catchCount.ToString();
                                }

                                lines[i] = CodeText.GetIndentation(lines[i]) + "catch (" + exceptionType + " " + exceptionName + ")";

                                if (comment.Length > 0)
                                {
                                    lines[i] += " " + Comments.CommentStart + comment;
                                }
                            }

                            // Both named and unnamed typed catches are pushed, so a later "throw;"
                            // inside them uses the right variable.
                            catchBlocks.Push(new CatchBlock(exceptionType, exceptionName));
                        }
                        else if (trimmedLine == "throw;" && catchBlocks.Count > 0)
                        {
                            // Peek gives the most recently opened catch. With outer "e" and inner
                            // "e2", a "throw;" inside the inner clause becomes "throw e2;".
                            // Outside any catch the stack is empty and "throw;" is kept.
                            string rethrowName = catchBlocks.Peek().ExceptionName;
                            lines[i] = lines[i].TrimEnd().TrimEnd(';') + " " + rethrowName + ";";

                            if (comment.Length > 0)
                            {
                                lines[i] += " " + Comments.CommentStart + comment;
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Turns a start-plus-length pair into a Java end index. A start of "0" returns the length as
    /// is. Two int literals are folded, so "2" and "3" give "5". A length ending in "- start" has
    /// that part stripped, so start "i" with length "s.Length - i" gives "s.Length". Otherwise
    /// "start + length" is returned as text, e.g. "i + n".
    /// </summary>
    public static string GetSubstringEndIndex(string startIndex, string length, out bool failed)
    {
        // failed is set to false at entry.
        failed = false;

        if (startIndex == "0")
        {
            return length;
        }

        BasicType startType;
        BasicType lengthType;

        if (NumericLiterals.TryGetLiteralType(startIndex, out startType) && startType == BasicType.Int && NumericLiterals.TryGetLiteralType(length, out lengthType) && lengthType == BasicType.Int)
        {
            return (NumericLiterals.ParseInteger(startIndex) + NumericLiterals.ParseInteger(length)).ToString();
        }

        // Normalises spacing so "x-i" and "x  - i" both read "x - i" before the single search form
        // below.
        length = CodeText.Replace(length, "-" + startIndex, " - " + startIndex, false, true);
        length = CodeText.Replace(length, "  - " + startIndex, " - " + startIndex, false, true);

        if (CodeText.IndexOfCode(length, " - " + startIndex, 0, true) > -1)
        {
            length = CodeText.Replace(length, " - " + startIndex, "", false, true);
            return length;
        }

        return startIndex + " + " + length;
    }

    /// <summary>
    /// Rewrites two-argument substring calls from start-and-length to Java's start-and-end form, so
    /// "s.substring(2, 3)" becomes "s.substring(2, 5)" and "s.substring(i, n)" becomes
    /// "s.substring(i, i + n)". One-argument calls are left alone.
    /// </summary>
    public static void ConvertSubstringArguments(ref string line)
    {
        // C++ lines that begin with "return activestring.substring" are returned unchanged.
        if (App.FromCPlusPlus && CodeText.MatchesAt(line, 0, "return activestring.substring", true, true))
        {
            return;
        }

        int index = -1;

        while ((index = CodeText.IndexOfCode(line, ".substring(", index + 1, true)) > -1)
        {
            if (App.IsCancelled)
            {
                return;
            }

            int openIndex = line.IndexOf('(', index);
            int closeIndex = Brackets.FindClosing(line, openIndex);

            // An unbalanced call ends the whole line's processing rather than moving on to the
            // next match.
            if (closeIndex == -1)
            {
                return;
            }

            string arguments = Brackets.GetContents(line, openIndex, closeIndex);

            if (arguments.Length <= 0)
            {
                continue;
            }

            // Commas inside nested brackets do not split, so "s.substring(f(a, b), n)" still has
            // two arguments.
            string[] argumentList = CodeText.SplitOutsideBrackets(arguments, ',', false);

            if (argumentList.Length != 2)
            {
                continue;
            }

            string startArgument = argumentList[0].Trim();
            string lengthArgument = argumentList[1].Trim();
            string endArgument;
            bool failed;

            endArgument = GetSubstringEndIndex(startArgument, lengthArgument, out failed);

            if (!failed)
            {
                // Only the argument text between the parentheses is replaced, written as "start,
                // end".
                line = StringHelper.ReplaceAt(line, openIndex + 1, closeIndex - openIndex - 1, startArgument + ", " + endArgument);
            }
        }
    }

    /// <summary>
    /// Primitive spellings that ConvertPrimitiveTypeArguments replaces with wrappers; each one has
    /// an entry in GetWrapperClassName(string).
    /// </summary>
    private static readonly System.Collections.Generic.IReadOnlyList<string> PrimitiveTypeNames = new System.Collections.Generic.List<string>() {
        "int",
        "uint",
        "boolean",
        "double",
        "long",
        "ulong",
        "short",
        "ushort",
        "float",
        "char",
        "byte",
        "sbyte"
    };

    /// <summary>
    /// Replaces primitive type names used as generic type arguments with wrappers, since Java type
    /// arguments cannot be primitives, so "Dictionary&lt;int, String&gt;" becomes
    /// "Dictionary&lt;Integer, String&gt;". A name counts as a type argument when the nearest
    /// non-space characters are '&lt;' then ',' or '&gt;', ',' then '&gt;', or ',' on both sides
    /// inside angle brackets. "List&lt;int[]&gt;" is not changed, because '[' follows the name.
    /// </summary>
    public static void ConvertPrimitiveTypeArguments(ref string line)
    {
        // A line without '<' cannot hold type arguments.
        if (line.IndexOf('<') <= -1)
        {
            return;
        }

        foreach (string typeName in PrimitiveTypeNames)
        {
            int index = -1;

            while ((index = CodeText.IndexOfWholeWord(line, typeName, index + 1, true)) > -1)
            {
                if (App.IsCancelled)
                {
                    return;
                }

                bool convert = false;
                char previousChar;

                // At the start of the line there is no previous character, and '\0' matches no
                // case below; the same holds at the end for nextChar.
                if (index > 0)
                {
                    previousChar = CodeText.PreviousNonSpaceChar(line, index - 1);
                }
                else
                {
                    previousChar = '\0';
                }

                char nextChar;

                if (index + typeName.Length < line.Length)
                {
                    nextChar = CodeText.NextNonSpaceChar(line, index + typeName.Length);
                }
                else
                {
                    nextChar = '\0';
                }

                if (previousChar == '<')
                {
                    if (nextChar == ',' || nextChar == '>')
                    {
                        convert = true;
                    }
                }

                if (previousChar == ',' && nextChar == '>')
                {
                    convert = true;
                }
                else if (previousChar == ',' && nextChar == ',' && Brackets.IsInside(line, index, BracketType.Angle))
                {
                    convert = true;
                }

                if (convert)
                {
                    string wrapperName = GetWrapperClassName(typeName);

                    if (wrapperName.Length > 0)
                    {
                        // After the replacement the word at this position is the wrapper name, so
                        // the next search for the same primitive name moves past it.
                        line = StringHelper.ReplaceAt(line, index, typeName.Length, wrapperName);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Drops array sizes before an initializer, e.g. "new int[3] {1, 2, 3}" becomes "new int[] {1,
    /// 2, 3}", as Java does not allow a dimension together with an initializer. The loop stops at
    /// the first "{" that is not directly after ']', so initializers after such a brace on the same
    /// line are not visited.
    /// </summary>
    public static void RemoveArrayInitializerSizes(ref string line)
    {
        int index = -1;

        while ((index = CodeText.IndexOfCode(line, "{", index + 1, true)) > -1 && CodeText.PreviousNonSpaceChar(line, index - 1) == ']')
        {
            if (App.IsCancelled)
            {
                return;
            }

            // The last ']' before the brace closes the final bracket group; FindArrayBracketsStart
            // walks back over the preceding groups so all dimensions are handled together.
            int closeIndex = line.LastIndexOf(']', index);
            int openIndex = Brackets.FindArrayBracketsStart(line, closeIndex);

            if (openIndex > -1)
            {
                string brackets = CodeText.RemoveArraySizes(line.Substring(openIndex, 1 + closeIndex - openIndex), "[]");
                line = StringHelper.ReplaceAt(line, openIndex, 1 + closeIndex - openIndex, brackets);
            }
        }
    }

    public static bool IsPreprocessorLine(string line)
    {
        if (StringHelper.StartsWith(line, '#'))
        {
            if (StringHelper.StartsWith(line, "#if") || StringHelper.StartsWith(line, "#else") || StringHelper.StartsWith(line, "#elif") || StringHelper.StartsWith(line, "#endif") || StringHelper.StartsWith(line, "#define") || StringHelper.StartsWith(line, "#undefine"))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Converts members named through a primitive keyword into Java wrapper members, e.g.
    /// "int.MaxValue" becomes "Integer.MAX_VALUE". The keyword prefixes are renamed first and the
    /// member names after, so the second group only needs wrapper-name forms. Floating MinValue
    /// becomes the negated MAX_VALUE and Epsilon becomes MIN_VALUE, because Java's Double.MIN_VALUE
    /// and Float.MIN_VALUE are the smallest positive values.
    /// </summary>
    public static void ConvertPrimitiveTypeMembers(ref string line)
    {
        // Every replacement below needs a '.', so lines without one return at once.
        if (line.IndexOf('.') == -1)
        {
            return;
        }

        line = CodeText.ReplaceWholeWord(line, "boolean.", "Boolean.", true, true);
        line = CodeText.ReplaceWholeWord(line, "short.", "Short.", true, true);
        line = CodeText.ReplaceWholeWord(line, "ushort.", "UShort.", true, true);
        line = CodeText.ReplaceWholeWord(line, "int.", "Integer.", true, true);
        line = CodeText.ReplaceWholeWord(line, "uint.", "UInteger.", true, true);
        line = CodeText.ReplaceWholeWord(line, "long.", "Long.", true, true);
        line = CodeText.ReplaceWholeWord(line, "ulong.", "ULong.", true, true);
        line = CodeText.ReplaceWholeWord(line, "double.", "Double.", true, true);
        line = CodeText.ReplaceWholeWord(line, "float.", "Float.", true, true);
        line = CodeText.ReplaceWholeWord(line, "char.", "Character.", true, true);
        line = CodeText.ReplaceWholeWord(line, "byte.", "Byte.", true, true);
        line = CodeText.ReplaceWholeWord(line, "sbyte.", "SByte.", true, true);
        line = CodeText.ReplaceWholeWord(line, "Byte.MaxValue", "Byte.MAX_VALUE", true, true);
        line = CodeText.ReplaceWholeWord(line, "SByte.MaxValue", "SByte.MAX_VALUE", true, true);
        line = CodeText.ReplaceWholeWord(line, "Character.MaxValue", "Character.MAX_VALUE", true, true);
        line = CodeText.ReplaceWholeWord(line, "Double.MaxValue", "Double.MAX_VALUE", true, true);
        line = CodeText.ReplaceWholeWord(line, "Float.MaxValue", "Float.MAX_VALUE", true, true);
        line = CodeText.ReplaceWholeWord(line, "Integer.MaxValue", "Integer.MAX_VALUE", true, true);
        line = CodeText.ReplaceWholeWord(line, "UInteger.MaxValue", "UInteger.MAX_VALUE", true, true);
        line = CodeText.ReplaceWholeWord(line, "Long.MaxValue", "Long.MAX_VALUE", true, true);
        line = CodeText.ReplaceWholeWord(line, "ULong.MaxValue", "ULong.MAX_VALUE", true, true);
        line = CodeText.ReplaceWholeWord(line, "Short.MaxValue", "Short.MAX_VALUE", true, true);
        line = CodeText.ReplaceWholeWord(line, "UShort.MaxValue", "UShort.MAX_VALUE", true, true);
        line = CodeText.ReplaceWholeWord(line, "Byte.MinValue", "Byte.MIN_VALUE", true, true);
        line = CodeText.ReplaceWholeWord(line, "SByte.MinValue", "SByte.MIN_VALUE", true, true);
        line = CodeText.ReplaceWholeWord(line, "Character.MinValue", "Character.MIN_VALUE", true, true);
        line = CodeText.ReplaceWholeWord(line, "Integer.MinValue", "Integer.MIN_VALUE", true, true);
        line = CodeText.ReplaceWholeWord(line, "UInteger.MinValue", "UInteger.MIN_VALUE", true, true);
        line = CodeText.ReplaceWholeWord(line, "Long.MinValue", "Long.MIN_VALUE", true, true);
        line = CodeText.ReplaceWholeWord(line, "ULong.MinValue", "ULong.MIN_VALUE", true, true);
        line = CodeText.ReplaceWholeWord(line, "Short.MinValue", "Short.MIN_VALUE", true, true);
        line = CodeText.ReplaceWholeWord(line, "UShort.MinValue", "UShort.MIN_VALUE", true, true);
        line = CodeText.ReplaceWholeWord(line, "Double.MinValue", "-Double.MAX_VALUE", true, true);
        line = CodeText.ReplaceWholeWord(line, "Float.MinValue", "-Float.MAX_VALUE", true, true);
        line = CodeText.ReplaceWholeWord(line, "Double.Epsilon", "Double.MIN_VALUE", true, true);
        line = CodeText.ReplaceWholeWord(line, "Float.Epsilon", "Float.MIN_VALUE", true, true);
        line = CodeText.ReplaceWholeWord(line, "Double.PositiveInfinity", "Double.POSITIVE_INFINITY", true, true);
        line = CodeText.ReplaceWholeWord(line, "Float.PositiveInfinity", "Float.POSITIVE_INFINITY", true, true);
        line = CodeText.ReplaceWholeWord(line, "Double.NegativeInfinity", "Double.NEGATIVE_INFINITY", true, true);
        line = CodeText.ReplaceWholeWord(line, "Float.NegativeInfinity", "Float.NEGATIVE_INFINITY", true, true);
        line = CodeText.ReplaceWholeWord(line, "Double.IsInfinity", "Double.isInfinite", true, true);
        line = CodeText.ReplaceWholeWord(line, "Float.IsInfinity", "Float.isInfinite", true, true);
        line = CodeText.ReplaceWholeWord(line, "Double.IsPositiveInfinity", "Double.isInfinite", true, true);
        line = CodeText.ReplaceWholeWord(line, "Float.IsPositiveInfinity", "Float.isInfinite", true, true);
        line = CodeText.ReplaceWholeWord(line, "Double.IsNegativeInfinity", "Double.isInfinite", true, true);
        line = CodeText.ReplaceWholeWord(line, "Float.IsNegativeInfinity", "Float.isInfinite", true, true);
        line = CodeText.ReplaceWholeWord(line, "Double.IsNaN", "Double.isNaN", true, true);
        line = CodeText.ReplaceWholeWord(line, "Float.IsNaN", "Float.isNaN", true, true);
    }

    /// <summary>
    /// Maps parse calls on unsigned wrapper names to the signed Java parse methods, e.g.
    /// "UInteger.parseUInt(s)" becomes "Integer.parseInt(s)". Java's Integer.parseInt throws
    /// NumberFormatException for text above the signed maximum, such as "4000000000".
    /// </summary>
    public static void ConvertUnsignedParseMethods(ref string line)
    {
        line = CodeText.ReplaceWholeWord(line, "SByte.parseSByte", "Byte.parseByte", true, true);
        line = CodeText.ReplaceWholeWord(line, "UShort.parseUShort", "Short.parseShort", true, true);
        line = CodeText.ReplaceWholeWord(line, "UInteger.parseUInt", "Integer.parseInt", true, true);
        line = CodeText.ReplaceWholeWord(line, "ULong.parseULong", "Long.parseLong", true, true);
    }

    /// <summary>
    /// Removes unsignedness from type names: parse calls first, then keyword-dot prefixes, bare
    /// keywords and wrapper names. Each dotted form runs before its bare keyword, because renaming
    /// "uint" first would turn "uint." into "int." and it would never become "Integer.". Both
    /// branches apply the same replacements in a different order.
    /// </summary>
    public static void ConvertUnsignedTypesToSigned(ref string line)
    {
        ConvertUnsignedParseMethods(ref line);

        if (App.FromCPlusPlus)
        {
            line = CodeText.ReplaceWholeWord(line, "sbyte.", "Byte.", true, true);
            line = CodeText.ReplaceWholeWord(line, "uint.", "Integer.", true, true);
            line = CodeText.ReplaceWholeWord(line, "ulong.", "Long.", true, true);
            line = CodeText.ReplaceWholeWord(line, "ushort.", "Short.", true, true);
            line = CodeText.ReplaceWholeWord(line, "sbyte", "byte", true, true);
            line = CodeText.ReplaceWholeWord(line, "uint", "int", true, true);
            line = CodeText.ReplaceWholeWord(line, "ulong", "long", true, true);
            line = CodeText.ReplaceWholeWord(line, "ushort", "short", true, true);
            line = CodeText.ReplaceWholeWord(line, "SByte", "Byte", true, true);
            line = CodeText.ReplaceWholeWord(line, "java.lang.SByte", "java.lang.Byte", true, true);
            line = CodeText.ReplaceWholeWord(line, "UInteger", "Integer", true, true);
            line = CodeText.ReplaceWholeWord(line, "java.lang.UInteger", "java.lang.Integer", true, true);
            line = CodeText.ReplaceWholeWord(line, "ULong", "Long", true, true);
            line = CodeText.ReplaceWholeWord(line, "java.lang.ULong", "java.lang.Long", true, true);
            line = CodeText.ReplaceWholeWord(line, "UShort", "Short", true, true);
            line = CodeText.ReplaceWholeWord(line, "java.lang.UShort", "java.lang.Short", true, true);
        }
        else
        {
            line = CodeText.ReplaceWholeWord(line, "sbyte.", "Byte.", true, true);
            line = CodeText.ReplaceWholeWord(line, "sbyte", "byte", true, true);
            line = CodeText.ReplaceWholeWord(line, "SByte", "Byte", true, true);
            line = CodeText.ReplaceWholeWord(line, "java.lang.SByte", "java.lang.Byte", true, true);
            line = CodeText.ReplaceWholeWord(line, "uint.", "Integer.", true, true);
            line = CodeText.ReplaceWholeWord(line, "uint", "int", true, true);
            line = CodeText.ReplaceWholeWord(line, "UInteger", "Integer", true, true);
            line = CodeText.ReplaceWholeWord(line, "java.lang.UInteger", "java.lang.Integer", true, true);
            line = CodeText.ReplaceWholeWord(line, "ulong.", "Long.", true, true);
            line = CodeText.ReplaceWholeWord(line, "ulong", "long", true, true);
            line = CodeText.ReplaceWholeWord(line, "ULong", "Long", true, true);
            line = CodeText.ReplaceWholeWord(line, "java.lang.ULong", "java.lang.Long", true, true);
            line = CodeText.ReplaceWholeWord(line, "ushort.", "Short.", true, true);
            line = CodeText.ReplaceWholeWord(line, "ushort", "short", true, true);
            line = CodeText.ReplaceWholeWord(line, "UShort", "Short", true, true);
            line = CodeText.ReplaceWholeWord(line, "java.lang.UShort", "java.lang.Short", true, true);
        }
    }

    /// <summary>
    /// Byte counts as unsigned, matching C#'s 0 to 255 byte, while SByte does not. Any other type
    /// sets NotApplicable and returns false.
    /// </summary>
    public static bool TryGetUnsignedKind(BasicType type, out UnsignedKind kind)
    {
        switch (type)
        {
            case BasicType.UnsignedInt:
                kind = UnsignedKind.UnsignedInt;
                break;
            case BasicType.UnsignedLong:
                kind = UnsignedKind.UnsignedLong;
                break;
            case BasicType.UnsignedShort:
                kind = UnsignedKind.UnsignedShort;
                break;
            case BasicType.Byte:
                kind = UnsignedKind.UnsignedByte;
                break;
            default:
                kind = UnsignedKind.NotApplicable;
                return false;
        }

        return true;
    }

    /// <summary>
    /// Adds a narrowing cast to a literal that fits the unsigned type but not the Java signed type
    /// of the same width, so Java accepts it with the same bits. For byte, "200" becomes
    /// "(byte)200", which Java stores as -56; for ushort, "40000" becomes "(short)40000". Returns
    /// true only when a cast is added. Values that fit the signed range, literals with suffixes
    /// such as "200u", and values too large for the unsigned type are left unchanged.
    /// </summary>
    public static bool CastUnsignedLiteral(ref string literal, UnsignedKind kind)
    {
        if (NumericLiterals.IsNumericLiteral(literal))
        {
            switch (kind)
            {
                case UnsignedKind.UnsignedByte:
                    byte byteValue;

                    if (byte.TryParse(literal, out byteValue))
                    {
                        if (byteValue > sbyte.MaxValue)
                        {
                            literal = "(byte)" + literal;
                            return true;
                        }
                    }
                    else if (literal.Length > 2)
                    {
                        // Check if the argument is in hexadecimal format.
                        if (StringHelper.StartsWith(literal, "0x") || StringHelper.StartsWith(literal, "0X"))
                        {
                            // Decimal parsing has failed, so the text after "0x" is parsed as hex:
                            // "0xFF" gives 255, which is above 127, and becomes "(byte)0xFF".
                            if (byte.TryParse(literal.Substring(2), System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.CurrentCulture, out byteValue))
                            {
                                if (byteValue > sbyte.MaxValue)
                                {
                                    literal = "(byte)" + literal;
                                    return true;
                                }
                            }
                        }
                    }
                    break;
                case UnsignedKind.UnsignedShort:
                    ushort ushortValue;

                    if (ushort.TryParse(literal, out ushortValue))
                    {
                        if (ushortValue > short.MaxValue)
                        {
                            literal = "(short)" + literal;
                            return true;
                        }
                    }
                    else if (literal.Length > 2)
                    {
                        // Check if the argument is in hexadecimal format.
                        if (StringHelper.StartsWith(literal, "0x") || StringHelper.StartsWith(literal, "0X"))
                        {
                            if (ushort.TryParse(literal.Substring(2), System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.CurrentCulture, out ushortValue))
                            {
                                if (ushortValue > short.MaxValue)
                                {
                                    literal = "(short)" + literal;
                                    return true;
                                }
                            }
                        }
                    }
                    break;
                case UnsignedKind.UnsignedInt:
                    uint uintValue;

                    if (uint.TryParse(literal, out uintValue))
                    {
                        if (uintValue > int.MaxValue)
                        {
                            literal = "(int)" + literal;
                            return true;
                        }
                    }
                    else if (literal.Length > 2)
                    {
                        // Check if the argument is in hexadecimal format.
                        if (StringHelper.StartsWith(literal, "0x") || StringHelper.StartsWith(literal, "0X"))
                        {
                            if (uint.TryParse(literal.Substring(2), System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.CurrentCulture, out uintValue))
                            {
                                if (uintValue > int.MaxValue)
                                {
                                    literal = "(int)" + literal;
                                    return true;
                                }
                            }
                        }
                    }
                    break;
                case UnsignedKind.UnsignedLong:
                    ulong ulongValue;

                    if (ulong.TryParse(literal, out ulongValue))
                    {
                        if (ulongValue > long.MaxValue)
                        {
                            literal = "(long)" + literal;
                            return true;
                        }
                    }
                    else if (literal.Length > 2)
                    {
                        // Check if the argument is in hexadecimal format.
                        if (StringHelper.StartsWith(literal, "0x") || StringHelper.StartsWith(literal, "0X"))
                        {
                            if (ulong.TryParse(literal.Substring(2), System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.CurrentCulture, out ulongValue))
                            {
                                if (ulongValue > long.MaxValue)
                                {
                                    literal = "(long)" + literal;
                                    return true;
                                }
                            }
                        }
                    }
                    break;
            }
        }

        return false;
    }

    /// <summary>
    /// When MaskUnsignedValues is on, wraps a read of an unsigned variable between startIndex and
    /// the exclusive endIndex as "(name &amp; mask)", so Java's signed value reads as its unsigned
    /// magnitude: a byte holding -56 gives (b &amp; 0xFF) = 200. Writes, declarations,
    /// initializers, ref and out wrappers, call arguments, bare returns and unsigned long are left
    /// alone. On change, both indexes move to the name inside the new text, e.g. "x = b + 1;" with
    /// b at 4..5 becomes "x = (b &amp; 0xFF) + 1;" with indexes 5 and 6.
    /// </summary>
    public static void MaskUnsignedVariable(ref string line, UnsignedKind kind, string variableName, ref int startIndex, ref int endIndex)
    {
        bool isAssigned = false;

        // A variable that ends the line has nothing after it and is never treated as assigned.
        if (endIndex < line.Length)
        {
            char nextChar = CodeText.NextNonSpaceChar(line, endIndex);

            if (nextChar == '=')
            {
                int equalsIndex = line.IndexOf('=', endIndex);

                // A second '=' means the comparison "==", so "b == 3" is a read while "b = 3" is a
                // write.
                if (line[equalsIndex + 1] != '=')
                {
                    isAssigned = true;
                }
            }
            else if (nextChar == '+')
            {
                if (CodeText.MatchesAt(line, endIndex, "++", true, true) || CodeText.MatchesAt(line, endIndex, "+=", true, true))
                {
                    isAssigned = true;
                }
            }
            else if (nextChar == '-')
            {
                if (CodeText.MatchesAt(line, endIndex, "--", true, true) || CodeText.MatchesAt(line, endIndex, "-=", true, true))
                {
                    isAssigned = true;
                }
            }
            else if (nextChar == '*')
            {
                if (CodeText.MatchesAt(line, endIndex, "*=", true, true))
                {
                    isAssigned = true;
                }
            }
            else if (nextChar == '/')
            {
                if (CodeText.MatchesAt(line, endIndex, "/=", true, true))
                {
                    isAssigned = true;
                }
            }
            else if (nextChar == '|')
            {
                if (CodeText.MatchesAt(line, endIndex, "|=", true, true))
                {
                    isAssigned = true;
                }
            }
            else if (nextChar == '&')
            {
                if (CodeText.MatchesAt(line, endIndex, "&=", true, true))
                {
                    isAssigned = true;
                }
            }
            else if (nextChar == '%')
            {
                if (CodeText.MatchesAt(line, endIndex, "%=", true, true))
                {
                    isAssigned = true;
                }
            }
            else if (nextChar == '<')
            {
                if (CodeText.MatchesAt(line, endIndex, "<<=", true, true))
                {
                    isAssigned = true;
                }
            }
            else if (nextChar == '>')
            {
                if (CodeText.MatchesAt(line, endIndex, ">>=", true, true))
                {
                    isAssigned = true;
                }
            }
            else if (line.Substring(0, startIndex).Trim() == "--" || line.Substring(0, startIndex).Trim() == "++")
            {
                isAssigned = true;
            }
        }

        if (Options.Current.MaskUnsignedValues)
        {
            // Unsigned long has no mask, and a variable at position 0 is left alone as well.
            if (kind != UnsignedKind.UnsignedLong && !isAssigned && startIndex > 0)
            {
                // A following '&' means the value is already being masked, so no second mask is
                // added.
                if (endIndex < line.Length && CodeText.NextNonSpaceChar(line, endIndex) == '&')
                {
                    return;
                }

                if (CodeText.MatchesAt(line, 0, "return", true, true))
                {
                    string returnedValue = line.TrimStart().Substring("return".Length).Trim().TrimEnd(';');

                    // "return b;" and "return (b);" keep the bare variable.
                    if (returnedValue == variableName || returnedValue == "(" + variableName + ")")
                    {
                        return;
                    }
                }

                char previousChar = CodeText.PreviousNonSpaceChar(line, startIndex - 1);
                string textBefore = line.Substring(0, startIndex).TrimEnd();

                // Masking goes ahead only when none of these contexts applies: an unsigned type
                // name just before it (a declaration such as "uint x"), '{' before it or a ','
                // outside round or curly brackets (an initializer list), or a RefObject or
                // OutObject wrapper of a byte, ushort or uint type. The System and UInt spellings
                // are checked for C# input only.
                if (!(CodeText.MatchesBefore(textBefore, textBefore.Length - 1, "byte", false, true) || CodeText.MatchesBefore(textBefore, textBefore.Length - 1, "ushort", false, true) || CodeText.MatchesBefore(textBefore, textBefore.Length - 1, "uint", false, true)
                    || (App.FromCSharp && (CodeText.MatchesBefore(textBefore, textBefore.Length - 1, "Byte", false, true) || CodeText.MatchesBefore(textBefore, textBefore.Length - 1, "System.Byte", false, true) || CodeText.MatchesBefore(textBefore, textBefore.Length - 1, "UInt16", false, true) || CodeText.MatchesBefore(textBefore, textBefore.Length - 1, "System.UInt16", false, true) || CodeText.MatchesBefore(textBefore, textBefore.Length - 1, "UInt32", false, true) || CodeText.MatchesBefore(textBefore, textBefore.Length - 1, "System.UInt32", false, true)))
                    || (previousChar == ',' && !Brackets.IsInside(line, startIndex, BracketType.Round))
                    || previousChar == '{'
                    || (previousChar == ',' && !Brackets.IsInside(line, startIndex, BracketType.Curly))
                    || (App.FromCSharp && (CodeText.MatchesBefore(textBefore, textBefore.Length - 1, "OutObject<byte>(", false, true) || CodeText.MatchesBefore(textBefore, textBefore.Length - 1, "OutObject<ushort>(", false, true) || CodeText.MatchesBefore(textBefore, textBefore.Length - 1, "OutObject<uint>(", false, true) || CodeText.MatchesBefore(textBefore, textBefore.Length - 1, "OutObject<Byte>(", false, true) || CodeText.MatchesBefore(textBefore, textBefore.Length - 1, "OutObject<System.Byte>(", false, true) || CodeText.MatchesBefore(textBefore, textBefore.Length - 1, "OutObject<UInt16>(", false, true) || CodeText.MatchesBefore(textBefore, textBefore.Length - 1, "OutObject<System.UInt16>(", false, true) || CodeText.MatchesBefore(textBefore, textBefore.Length - 1, "OutObject<UInt32>(", false, true) || CodeText.MatchesBefore(textBefore, textBefore.Length - 1, "OutObject<System.UInt32>(", false, true)))
                    || CodeText.MatchesBefore(textBefore, textBefore.Length - 1, "RefObject<byte>(", false, true) || CodeText.MatchesBefore(textBefore, textBefore.Length - 1, "RefObject<ushort>(", false, true) || CodeText.MatchesBefore(textBefore, textBefore.Length - 1, "RefObject<uint>(", false, true)
                    || (App.FromCSharp && (CodeText.MatchesBefore(textBefore, textBefore.Length - 1, "RefObject<Byte>(", false, true) || CodeText.MatchesBefore(textBefore, textBefore.Length - 1, "RefObject<System.Byte>(", false, true) || CodeText.MatchesBefore(textBefore, textBefore.Length - 1, "RefObject<UInt16>(", false, true) || CodeText.MatchesBefore(textBefore, textBefore.Length - 1, "RefObject<System.UInt16>(", false, true) || CodeText.MatchesBefore(textBefore, textBefore.Length - 1, "RefObject<UInt32>(", false, true) || CodeText.MatchesBefore(textBefore, textBefore.Length - 1, "RefObject<System.UInt32>(", false, true)))))
                {
                    bool needsShortCast = false;

                    string variableType;

                    // When the statement declares a variable, its non-array, non-pointer type
                    // decides the outcome. A byte stored into a short or ushort gets "(short)(b &
                    // 0xFF)". A value stored into a variable of the same unsigned kind keeps its
                    // bits and is not masked.
                    if (Expressions.TryGetDeclaredType(line, startIndex, out variableType))
                    {
                        string baseTypeName;
                        string arraySuffix;
                        string pointerSuffix;
                        if (TypeHelper.TryParseTypeName(variableType, out baseTypeName, out arraySuffix, out pointerSuffix, false, false) && arraySuffix.Length == 0 && pointerSuffix.Length == 0)
                        {
                            BasicType argumentType = TypeHelper.GetBasicType(baseTypeName);

                            if (argumentType == BasicType.Short || argumentType == BasicType.UnsignedShort)
                            {
                                if (kind == UnsignedKind.UnsignedByte)
                                {
                                    // special case requiring parentheses after cast operator
                                    needsShortCast = true;
                                }
                            }

                            if (kind == UnsignedKind.UnsignedByte && argumentType == BasicType.Byte)
                            {
                                return;
                            }

                            if (kind == UnsignedKind.UnsignedShort && argumentType == BasicType.UnsignedShort)
                            {
                                return;
                            }

                            if (kind == UnsignedKind.UnsignedInt && argumentType == BasicType.UnsignedInt)
                            {
                                return;
                            }
                        }
                    }
                    else
                    {
                        // Without a declaration, a variable after ',' or first in a '(' list
                        // followed by ',' is taken as a call argument and skipped. After '(' the
                        // word before the parenthesis decides: "foo(b)" is skipped, but a keyword
                        // such as in "if (b > 3)" lets it through, giving "if ((b & 0xFF) > 3)".
                        if (previousChar == ',')
                        {
                            return;
                        }

                        if (previousChar == '(')
                        {
                            if (CodeText.NextNonSpaceChar(line, endIndex) == ',')
                            {
                                return;
                            }

                            int openParenIndex = line.LastIndexOf('(', startIndex - 1);

                            if (openParenIndex > 0 && Identifiers.IsIdentifierChar(CodeText.PreviousNonSpaceChar(line, openParenIndex - 1)))
                            {
                                string methodName = Identifiers.GetIdentifierBefore(line, openParenIndex - 1);

                                if (methodName.Length > 0 && !KeywordChecker.IsKeyword(methodName))
                                {
                                    return;
                                }
                            }
                        }
                    }

                    string mask = GetUnsignedMask(kind);

                    if (needsShortCast)
                    {
                        // "(short)(" is 8 characters long, so with the name at 10..11 both indexes
                        // become 18..19 and still cover only the name.
                        line = StringHelper.ReplaceAt(line, startIndex, (endIndex) - startIndex, "(short)(" + variableName + " & " + mask + ")");
                        startIndex += ("(short)(").Length;
                        endIndex += ("(short)(").Length;
                    }
                    else
                    {
                        line = StringHelper.ReplaceAt(line, startIndex, (endIndex) - startIndex, "(" + variableName + " & " + mask + ")");
                        startIndex += 1;
                        endIndex += 1;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Gives the mask matching each unsigned kind, or "" when masking is off or the kind is
    /// UnsignedLong or NotApplicable. The uint mask is a long literal so the result widens to long:
    /// an int holding -1 masked with 0xFFFFFFFFL gives 4294967295.
    /// </summary>
    public static string GetUnsignedMask(UnsignedKind kind)
    {
        if (Options.Current.MaskUnsignedValues)
        {
            switch (kind)
            {
                case UnsignedKind.UnsignedByte:
                    return "0xFF";
                case UnsignedKind.UnsignedShort:
                    return "0xFFFF";
                case UnsignedKind.UnsignedInt:
                    return "0xFFFFFFFFL";
                default:
                    return "";
            }
        }
        else
        {
            return "";
        }
    }

    /// <summary>
    /// Unsigned cast spellings, keyword and System-qualified, that ConvertUnsignedCasts handles,
    /// mapped to their kind; there are no unsigned long entries.
    /// </summary>
    private static readonly System.Collections.Generic.Dictionary<string, UnsignedKind> UnsignedCasts = new System.Collections.Generic.Dictionary<string, UnsignedKind>() {
        {
            "(byte)",
            UnsignedKind.UnsignedByte
        },
        {
            "(ushort)",
            UnsignedKind.UnsignedShort
        },
        {
            "(uint)",
            UnsignedKind.UnsignedInt
        },
        {
            "(System.Byte)",
            UnsignedKind.UnsignedByte
        },
        {
            "(System.UInt16)",
            UnsignedKind.UnsignedShort
        },
        {
            "(System.UInt32)",
            UnsignedKind.UnsignedInt
        }
    };

    /// <summary>
    /// Handles each unsigned cast on the line. With MaskUnsignedValues the cast is kept and its
    /// operand is masked, so "(uint)n" becomes "(uint)(n &amp; 0xFFFFFFFFL)". Otherwise, with
    /// UpcastUnsignedValues, the cast is swapped for the next wider signed type: (byte) to (short),
    /// (ushort) to (int), (uint) to (long). Masking wins when both options are set.
    /// </summary>
    public static void ConvertUnsignedCasts(ref string line)
    {
        foreach (string cast in UnsignedCasts.Keys)
        {
            int index = -1;

            while ((index = CodeText.IndexOfCode(line, cast, index + 1, true)) > -1)
            {
                if (App.IsCancelled)
                {
                    return;
                }

                int afterCast = index + cast.Length;
                // The operand is read from the cast's closing ')' with unary operators as the
                // boundary.
                string expression = Expressions.GetFollowingExpression(line, afterCast - 1, ExpressionBoundary.UnaryOps);

                if (expression.Length > 0)
                {
                    if (Options.Current.MaskUnsignedValues)
                    {
                        string mask = GetUnsignedMask(UnsignedCasts[cast]);
                        // An operand that already ends in the mask and ')', with or without a
                        // space, is not wrapped a second time.
                        if (!CodeText.MatchesBefore(expression, expression.Length - 1, mask + ")", false, false) && !CodeText.MatchesBefore(expression, expression.Length - 1, mask + " )", false, false))
                        {
                            int expressionIndex = StringHelper.IndexOf(line, expression, afterCast);
                            int expressionEnd = expressionIndex + expression.Length;
                            // The closing part goes in first, because inserting "(" first would
                            // shift the operand's end by one.
                            line = line.Insert(expressionEnd, " & " + mask + ")");
                            line = line.Insert(expressionIndex, "(");
                        }
                    }
                    else if (Options.Current.UpcastUnsignedValues)
                    {
                        switch (UnsignedCasts[cast])
                        {
                            case UnsignedKind.UnsignedByte:
                                line = StringHelper.ReplaceAt(line, index, cast.Length, "(short)");
                                break;
                            case UnsignedKind.UnsignedShort:
                                line = StringHelper.ReplaceAt(line, index, cast.Length, "(int)");
                                break;
                            case UnsignedKind.UnsignedInt:
                                line = StringHelper.ReplaceAt(line, index, cast.Length, "(long)");
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Replaces a primitive cast on a ref-argument wrapper's value field with a call to the
    /// wrapper's unboxing method. For "(int)x" followed by the field, the cast is removed and
    /// ".intValue()" is added after the field. Casts to types not listed below, such as (char), are
    /// kept.
    /// </summary>
    public static void ConvertRefArgumentCasts(ref string line)
    {
        // Both a '(' and a '.' are needed for any match, so other lines return at once.
        if (line.IndexOf('(') == -1 || line.IndexOf('.') == -1)
        {
            return;
        }

        string valueField = HelperClasses.RefArgValueFieldName;
        int index = -1;

        while ((index = CodeText.IndexOfCode(line, "." + valueField, index + 1, true)) > -1)
        {
            if (App.IsCancelled)
            {
                return;
            }

            string identifier = Identifiers.GetIdentifierBefore(line, index - 1);

            if (identifier.Length <= 0)
            {
                continue;
            }

            // The text before the identifier must end in ')' for a cast to be present right before
            // it.
            int identifierIndex = StringHelper.LastIndexOf(line, identifier, index);
            string textBefore = line.Substring(0, identifierIndex).TrimEnd();

            // if the value type cast is still present within the reference argument, we can definitely call the primitive method

            if (StringHelper.EndsWith(textBefore, ')'))
            {
                string valueMethod;

                if (StringHelper.EndsWith(textBefore, "(byte)") || StringHelper.EndsWith(textBefore, "(sbyte)"))
                {
                    valueMethod = "byteValue";
                }
                else if (StringHelper.EndsWith(textBefore, "(short)") || StringHelper.EndsWith(textBefore, "(ushort)"))
                {
                    valueMethod = "shortValue";
                }
                else if (StringHelper.EndsWith(textBefore, "(int)") || StringHelper.EndsWith(textBefore, "(uint)"))
                {
                    valueMethod = "intValue";
                }
                else if (StringHelper.EndsWith(textBefore, "(long)") || StringHelper.EndsWith(textBefore, "(ulong)"))
                {
                    valueMethod = "longValue";
                }
                else if (StringHelper.EndsWith(textBefore, "(double)"))
                {
                    valueMethod = "doubleValue";
                }
                else if (StringHelper.EndsWith(textBefore, "(float)"))
                {
                    valueMethod = "floatValue";
                }
                else
                {
                    valueMethod = "";
                }

                if (valueMethod.Length > 0)
                {
                    int insertIndex = index + 1 + valueField.Length;

                    // The unboxing call is added only if it is not already there, so running the
                    // method twice adds it once.
                    if (!CodeText.MatchesAt(line, insertIndex, "." + valueMethod, false, true))
                    {
                        line = line.Insert(insertIndex, "." + valueMethod + "()");
                    }

                    // The cast's '(' is the last one before the identifier. The unboxing call was
                    // inserted after the identifier, so this position and identifierIndex are
                    // still valid when the cast text, with any spaces, is removed.
                    int castStart = line.LastIndexOf('(', identifierIndex - 1);
                    line = line.Remove(castStart, identifierIndex - castStart);
                }
            }
        }
    }

    /// <summary>
    /// Maps C# and Java primitive spellings to wrapper class names; unsigned keywords get
    /// U-prefixed names such as "UInteger". Any other text returns "", which callers treat as no
    /// wrapper.
    /// </summary>
    public static string GetWrapperClassName(string typeName)
    {
        switch (typeName)
        {
            case "float":
                return "Float";
            case "boolean":
                return "Boolean";
            case "double":
                return "Double";
            case "byte":
                return "Byte";
            case "sbyte":
                return "SByte";
            case "char":
                return "Character";
            case "short":
                return "Short";
            case "ushort":
                return "UShort";
            case "int":
                return "Integer";
            case "uint":
                return "UInteger";
            case "long":
                return "Long";
            case "ulong":
                return "ULong";
            default:
                return "";
        }
    }

    /// <summary>
    /// Same table keyed by BasicType; Decimal, String, Object and other types return "".
    /// </summary>
    public static string GetWrapperClassName(BasicType type)
    {
        switch (type)
        {
            case BasicType.Float:
                return "Float";
            case BasicType.Boolean:
                return "Boolean";
            case BasicType.Double:
                return "Double";
            case BasicType.Byte:
                return "Byte";
            case BasicType.SByte:
                return "SByte";
            case BasicType.Char:
                return "Character";
            case BasicType.Short:
                return "Short";
            case BasicType.UnsignedShort:
                return "UShort";
            case BasicType.Int:
                return "Integer";
            case BasicType.UnsignedInt:
                return "UInteger";
            case BasicType.Long:
                return "Long";
            case BasicType.UnsignedLong:
                return "ULong";
            default:
                return "";
        }
    }

    /// <summary>
    /// True for exactly the twelve BasicType values that GetWrapperClassName(BasicType) maps to a
    /// non-empty name.
    /// </summary>
    public static bool IsPrimitiveType(BasicType type)
    {
        switch (type)
        {
            case BasicType.Int:
            case BasicType.Long:
            case BasicType.Short:
            case BasicType.Byte:
            case BasicType.SByte:
            case BasicType.Double:
            case BasicType.Float:
            case BasicType.Char:
            case BasicType.Boolean:
            case BasicType.UnsignedInt:
            case BasicType.UnsignedLong:
            case BasicType.UnsignedShort:
                return true;
            default:
                return false;
        }
    }

    /// <summary>
    /// Unsigned types share the signed parse method of the same width. Char and non-primitive types
    /// return "".
    /// </summary>
    public static string GetParseMethodName(BasicType type)
    {
        switch (type)
        {
            case BasicType.Float:
                return "Float.parseFloat";
            case BasicType.Boolean:
                return "Boolean.parseBoolean";
            case BasicType.Double:
                return "Double.parseDouble";
            case BasicType.Byte:
            case BasicType.SByte:
                return "Byte.parseByte";
            case BasicType.Short:
            case BasicType.UnsignedShort:
                return "Short.parseShort";
            case BasicType.Int:
            case BasicType.UnsignedInt:
                return "Integer.parseInt";
            case BasicType.Long:
            case BasicType.UnsignedLong:
                return "Long.parseLong";
            default:
                return "";
        }
    }

    /// <summary>
    /// True for exactly the twelve names that GetWrapperClassName can return; the match is
    /// case-sensitive, so "integer" is false.
    /// </summary>
    public static bool IsWrapperClassName(string typeName)
    {
        switch (typeName)
        {
            case "Float":
            case "SByte":
            case "Short":
            case "ULong":
            case "Boolean":
            case "Integer":
            case "Double":
            case "UShort":
            case "Byte":
            case "Long":
            case "Character":
            case "UInteger":
                return true;
            default:
                return false;
        }
    }

    /// <summary>
    /// Unsigned wrappers use the default of the signed type of the same width; unknown names give
    /// "".
    /// </summary>
    public static string GetWrapperDefaultValue(string wrapperName)
    {
        switch (wrapperName)
        {
            case "Float":
                return GetDefaultValue(BasicType.Float);
            case "Boolean":
                return GetDefaultValue(BasicType.Boolean);
            case "Double":
                return GetDefaultValue(BasicType.Double);
            case "Byte":
            case "SByte":
                return GetDefaultValue(BasicType.Byte);
            case "Character":
                return GetDefaultValue(BasicType.Char);
            case "Short":
            case "UShort":
                return GetDefaultValue(BasicType.Short);
            case "Integer":
            case "UInteger":
                return GetDefaultValue(BasicType.Int);
            case "ULong":
            case "Long":
                return GetDefaultValue(BasicType.Long);
            default:
                return "";
        }
    }

    /// <summary>
    /// Gives the Java unboxing method for a wrapper, with unsigned wrappers using the signed method
    /// of the same width, e.g. "UInteger" gives "intValue".
    /// </summary>
    public static string GetWrapperValueMethod(string wrapperName)
    {
        switch (wrapperName)
        {
            case "Float":
                return "floatValue";
            case "Boolean":
                return "booleanValue";
            case "Double":
                return "doubleValue";
            case "Byte":
            case "SByte":
                return "byteValue";
            case "Character":
                return "charValue";
            case "Short":
            case "UShort":
                return "shortValue";
            case "Integer":
            case "UInteger":
                return "intValue";
            case "ULong":
            case "Long":
                return "longValue";
            default:
                return "";
        }
    }

    public static bool StartsWithAccessModifier(string line)
    {
        // && binds tighter than ||, so only "internal " depends on C# input, while private, public
        // and protected count for any source. Each modifier must be followed by a space at the
        // start of the line.
        if (CodeText.MatchesAt(line, 0, "private ", true, true) || CodeText.MatchesAt(line, 0, "public ", true, true) || App.FromCSharp && CodeText.MatchesAt(line, 0, "internal ", true, true) || CodeText.MatchesAt(line, 0, "protected ", true, true))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Searches the whole line and returns the first match in this order: public, private,
    /// protected internal, internal, protected. "protected internal" is tested before "internal"
    /// and "protected", so "protected internal void F()" returns "protected internal". A line with
    /// none returns "".
    /// </summary>
    public static string GetAccessModifier(string line)
    {
        if (CodeText.IndexOfWholeWord(line, "public", 0, true) > -1)
        {
            return "public";
        }
        else if (CodeText.IndexOfWholeWord(line, "private", 0, true) > -1)
        {
            return "private";
        }
        else if (App.FromCSharp && CodeText.IndexOfWholeWord(line, "protected internal", 0, true) > -1)
        {
            return "protected internal";
        }
        else if (App.FromCSharp && CodeText.IndexOfWholeWord(line, "internal", 0, true) > -1)
        {
            return "internal";
        }
        else if (CodeText.IndexOfWholeWord(line, "protected", 0, true) > -1)
        {
            return "protected";
        }

        return "";
    }

    /// <summary>
    /// Every whole-word use of each listed name gets the ref wrapper's value field appended, so
    /// reads and writes go through the wrapper.
    /// </summary>
    public static void AppendRefArgValueFields(ref string line, System.Collections.Generic.List<string> refArguments)
    {
        foreach (string refArgument in refArguments)
        {
            line = CodeText.ReplaceWholeWord(line, refArgument, refArgument + "." + HelperClasses.RefArgValueFieldName, true, true);
        }
    }

    public static void PadUnicodeEscapes(ref string line)
    {
        char[] escapeChars =
        {
            'x',
            'u'
        };

        for (int i = 0; i < escapeChars.Length; i++)
        {
            int index = -1;

            // Matches must be at a position above 0; a backslash inside a literal always comes
            // after the opening quote, so no literal escape is missed.
            while (index + 1 < line.Length && (index = StringHelper.IndexOf(line, "\\" + escapeChars[i].ToString(), index + 1)) > 0)
            {
                if (App.IsCancelled)
                {
                    return;
                }

                if (line.Length < index + 2)
                {
                    return;
                }

                if (CodeText.IsInStringLiteral(line, index) || CodeText.IsInCharLiteral(line, index))
                {
                    int digitCount = NumericLiterals.CountHexDigits(line, index + 1);

                    if (digitCount > 0)
                    {
                        if (escapeChars[i] == 'x' && line.Length > index + 2)
                        {
                            line = StringHelper.SetCharAt(line, index + 1, 'u');
                        }

                        if (digitCount < 4)
                        {
                            line = line.Insert(index + 2, new string('0', 4 - digitCount));
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Java needs a receiver before explicit type arguments, so an unqualified generic call gets
    /// "ClassName." when static or "this." otherwise. It runs only when the call starts at the name
    /// and a '&lt;' follows it. With class Util, "Max&lt;int&gt;(a, b)" becomes
    /// "Util.Max&lt;int&gt;(a, b)", and callStart, nameStart and endIndex all grow by 5. The
    /// qualifier chosen is passed back through the ref argument.
    /// </summary>
    public static void QualifyGenericMethodCall(ref string line, string methodName, bool isStatic, string className, ref string qualifier, ref int callStart, ref int nameStart, ref int endIndex)
    {
        if (nameStart == callStart)
        {
            int afterName = callStart + methodName.Length;

            if (afterName < line.Length && CodeText.NextNonSpaceChar(line, afterName) == '<')
            {
                if (isStatic)
                {
                    qualifier = className;
                }
                else
                {
                    qualifier = "this";
                }

                line = line.Insert(callStart, qualifier + ".");
                int insertedLength = qualifier.Length + 1;
                callStart += insertedLength;
                nameStart += insertedLength;
                endIndex += insertedLength;
            }
        }
    }

    /// <summary>
    /// Moves type arguments from after a method name to after its dot, in Java order. In
    /// "list.Cast&lt;int&gt;(a)" the '&gt;' at 13 is followed by '(', its '&lt;' is at 9 and the
    /// last dot before it is at 4. Removing "&lt;int&gt;" and inserting it at 5 gives
    /// "list.&lt;int&gt;Cast(a)". The dot lies before the removed text, so its position stays
    /// valid.
    /// </summary>
    public static void MoveGenericMethodTypeArguments(ref string line)
    {
        // Without a '.' there is no qualified call to rewrite.
        if (line.IndexOf('.') == -1)
        {
            return;
        }

        int index = -1;

        while ((index = CodeText.IndexOfCode(line, '>', index + 1)) > -1)
        {
            if (App.IsCancelled)
            {
                return;
            }

            if (CodeText.NextNonSpaceChar(line, index + 1) == '(')
            {
                int openIndex = Brackets.FindOpeningAngle(line, index);

                if (openIndex > -1)
                {
                    string expression = Expressions.GetPrecedingExpression(line, openIndex, ExpressionBoundary.UnaryOps);

                    // The expression before '<' must contain a dot and must not be a constructor
                    // call, so "new List<int>()" is kept.
                    if (expression.Length > 0 && !StringHelper.StartsWith(expression, "new ") && expression.LastIndexOf('.') > -1)
                    {
                        int expressionIndex = StringHelper.LastIndexOf(line, expression, openIndex);

                        if (Identifiers.GetIdentifierBefore(line, expressionIndex - 1) != "new")
                        {
                            int dotIndex = line.LastIndexOf('.', openIndex);
                            string typeArguments = line.Substring(openIndex, 1 + index - openIndex);
                            line = line.Remove(openIndex, 1 + index - openIndex);
                            line = line.Insert(dotIndex + 1, typeArguments);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Rewrites == and != against a string literal on the right into equals calls: "name ==
    /// \"Bob\"" becomes "name.equals(\"Bob\")" and "name != \"Bob\"" becomes " !
    /// name.equals(\"Bob\")". Only literals directly after the operator are handled. A literal
    /// followed by '.', '(' or '[' is part of a larger expression and is skipped.
    /// </summary>
    public static void ConvertStringComparisons(ref string line)
    {
        int index = -1;

        while ((index = StringHelper.IndexOf(line, "\"", index + 1)) > -1)
        {
            if (App.IsCancelled)
            {
                return;
            }

            bool isEquals = CodeText.MatchesBefore(line, index - 1, "==", true, true);
            bool isNotEquals;

            if (isEquals)
            {
                isNotEquals = false;
            }
            else
            {
                isNotEquals = CodeText.MatchesBefore(line, index - 1, "!=", true, true);
            }

            // An unterminated literal ends the scan for the rest of the line.
            int literalEnd = CodeText.FindStringLiteralEnd(line, index);

            if (literalEnd <= -1)
            {
                break;
            }

            if (isEquals || isNotEquals)
            {
                char followingChar;

                if (literalEnd + 1 == line.Length)
                {
                    followingChar = '\0';
                }
                else
                {
                    followingChar = CodeText.NextNonSpaceChar(line, literalEnd + 1);
                }

                if (followingChar == '.' || followingChar == '(' || followingChar == '[')
                {
                    index = literalEnd;
                }
                else
                {
                    // The last '=' before the quote is the second character of the operator; the
                    // expression after it is the right operand, and rightEnd is where that operand
                    // ends.
                    int equalsIndex = line.LastIndexOf('=', index);
                    string rightOperand = Expressions.GetFollowingExpression(line, equalsIndex, ExpressionBoundary.None);
                    int rightEnd = StringHelper.IndexOf(line, rightOperand, equalsIndex) + rightOperand.Length;

                    if (isEquals)
                    {
                        int operatorIndex = StringHelper.LastIndexOf(line, "==", index);
                        // The text before the operator becomes the receiver, so "if (name ==
                        // \"Bob\")" becomes "if (name.equals(\"Bob\"))".
                        line = line.Substring(0, operatorIndex).TrimEnd() + ".equals(" + rightOperand.Trim() + ")" + line.Substring(rightEnd);
                        // The search resumes at the end of the literal in the rewritten line.
                        index = StringHelper.IndexOf(line, "\"", operatorIndex);
                        index = CodeText.FindStringLiteralEnd(line, index);
                    }
                    else
                    {
                        int operatorIndex = StringHelper.LastIndexOf(line, "!=", index);
                        // The left operand is needed to place the negation; if none is found the
                        // comparison is kept.
                        string leftOperand = Expressions.GetPrecedingExpression(line, operatorIndex, ExpressionBoundary.None).Trim();

                        if (leftOperand.Length > 0)
                        {
                            line = line.Substring(0, operatorIndex).TrimEnd() + ".equals(" + rightOperand.Trim() + ")" + line.Substring(rightEnd);
                            int leftIndex = StringHelper.LastIndexOf(line, leftOperand, operatorIndex);
                            // " ! " goes before the left operand, which lies before the operator,
                            // so operatorIndex grows by its 3 characters. The doubled space that
                            // can follow an existing space is collapsed next.
                            line = line.Insert(leftIndex, " ! ");
                            operatorIndex += 3;

                            line = CodeText.Replace(line, "  ! ", " ! ", false, true);
                            index = StringHelper.IndexOf(line, "\"", operatorIndex);
                            index = CodeText.FindStringLiteralEnd(line, index);
                        }
                        else
                        {
                            index = literalEnd;
                        }
                    }
                }
            }
            else
            {
                index = literalEnd;
            }
        }
    }

    /// <summary>
    /// Emits a Java static initializer calling System.loadLibrary, at most once per library name.
    /// The shared set records the names already emitted across calls. The name is inserted as
    /// given, so it must already be a Java expression such as a quoted string.
    /// </summary>
    public static void AppendLoadLibrary(string line, string libraryName, System.Collections.Generic.HashSet<string> loadedLibraries, System.Text.StringBuilder builder)
    {
        if (!loadedLibraries.Contains(libraryName))
        {
            loadedLibraries.Add(libraryName);

            string indent = CodeText.GetIndentation(line);
            builder.Append("\r\n" + indent + "static");
            builder.Append("\r\n" + indent + "{");
            builder.Append("\r\n" + indent + Formatting.Indent + "System.loadLibrary(" + libraryName + ");");
            builder.Append("\r\n" + indent + "}");
        }
    }

    /// <summary>
    /// Integral types return "0" before the switch. Other known types get a Java literal or
    /// expression as text, and any type not listed returns "null".
    /// </summary>
    public static string GetDefaultValue(BasicType type)
    {
        if (TypeHelper.IsIntegral(type))
        {
            return "0";
        }

        switch (type)
        {
            case BasicType.String:
                return "null";
            case BasicType.Double:
                return "0D";
            case BasicType.Float:
                return "0F";
            case BasicType.Boolean:
                return "false";
            case BasicType.Object:
                return "null";
            case BasicType.Char:
                return "'\\0'";
            case BasicType.Decimal:
                return "new java.math.BigDecimal(0)";
            case BasicType.IntPtr:
                return "System.IntPtr.Zero";
            case BasicType.UIntPtr:
                return "System.UIntPtr.Zero";
            default:
                return "null";
        }
    }

    /// <summary>
    /// Generic types (ending in '&gt;'), array types (ending in ']') and calls with skipTypeCheck
    /// skip the basic-type lookup. Known basic types use their default, enum types give "0" and
    /// everything else "null", so "double" gives "0D" and "List&lt;int&gt;" gives "null".
    /// </summary>
    public static string GetDefaultValue(string typeName, string variableName, bool skipTypeCheck)
    {
        if (!skipTypeCheck && !StringHelper.EndsWith(typeName, '>') && !StringHelper.EndsWith(typeName, ']'))
        {
            BasicType type = TypeHelper.GetBasicType(typeName);

            if (type != BasicType.Unknown)
            {
                return GetDefaultValue(type);
            }
        }

        if (SymbolTable.Instance.IsEnumType(typeName))
        {
            return "0";
        }

        return "null";
    }

    /// <summary>
    /// Emits an empty public no-argument constructor named after the current class, at the given
    /// line's indentation, followed by a blank line.
    /// </summary>
    public static void AppendDefaultConstructor(System.Text.StringBuilder builder, string line)
    {
        string indent = CodeText.GetIndentation(line);

        builder.Append("\r\n" + indent + "public " + SourceFile.Instance.GetClassName() + "()");
        builder.Append("\r\n" + indent + "{");
        builder.Append("\r\n" + indent + "}");
        builder.Append("\r\n");
    }

    /// <summary>
    /// Converts indexing just after position index into a charAt call: "c = s[2];" with index 5
    /// becomes "c = s.charAt(2);". The bracket characters are replaced first, which keeps the
    /// length and all positions the same, and then ".charAt" is inserted at index.
    /// </summary>
    public static void ConvertStringIndexer(ref string line, int index)
    {
        if (CodeText.NextNonSpaceChar(line, index) == '[')
        {
            int openIndex = StringHelper.IndexOf(line, "[", index);
            int closeIndex = Brackets.FindClosing(line, openIndex);

            if (closeIndex > -1)
            {
                line = StringHelper.SetCharAt(line, openIndex, '(');
                line = StringHelper.SetCharAt(line, closeIndex, ')');
                line = line.Insert(index, ".charAt");
            }
        }
    }

    public static void ConvertEnumZeroArgument(ref string line, string methodName, string enumName)
    {
        // Whitespace and trailing ';' are ignored, so "SetMode( 0 );" matches "SetMode(0)".
        if (StringHelper.EndsWith(StringHelper.RemoveWhitespace(line.TrimEnd(';')), methodName + "(0)") && enumName.Length > 0)
        {
            // The text is cut at the last '0', and a closing ')' and ';' are written back, so
            // "SetMode(0);" becomes "SetMode(Mode.forValue(0));".
            int zeroIndex = line.LastIndexOf('0');
            line = line.Substring(0, zeroIndex) + enumName + ".forValue(0))";
            line += ";";
        }
    }

    /// <summary>
    /// Adjusts one use of an enum variable at startIndex up to the exclusive endIndex. A statement
    /// assigning 0 becomes "m = Mode.forValue(0);". An operand of &lt;, &gt;, &lt;= or &gt;= gets
    /// ".getValue()", so "if (m &gt; other)" becomes "if (m.getValue() &gt; other)".
    /// </summary>
    public static void ConvertEnumUsage(ref string line, string variableName, string enumName, int startIndex, int endIndex)
    {
        if (StringHelper.EndsWith(StringHelper.RemoveWhitespace(line.TrimEnd(';')), variableName + "=0") && enumName.Length > 0)
        {
            int equalsIndex = line.LastIndexOf('=');
            // Everything after the last '=' is replaced, with one space before the forValue call.
            line = line.Substring(0, equalsIndex + 1) + " " + enumName + ".forValue(0)";
            line += ";";
        }
        else if (endIndex < line.Length)
        {
            char nextChar = CodeText.NextNonSpaceChar(line, endIndex);

            // add getValue methods to arguments of < and > to help ensure these statements are converted to the java equivalents

            if (nextChar == '<' || nextChar == '>')
            {
                line = line.Insert(endIndex, ".getValue()");
            }
            else if (!CodeText.MatchesAt(line, endIndex, ".getValue()", true, true))
            {
                // When the variable is the right-hand operand, the operator comes before it; a
                // ".getValue()" already present is not added again.
                string textBefore = line.Substring(0, startIndex).TrimEnd();

                if (StringHelper.EndsWith(textBefore, '>') || StringHelper.EndsWith(textBefore, '<') || StringHelper.EndsWith(textBefore, ">=") || StringHelper.EndsWith(textBefore, "<="))
                {
                    line = line.Insert(endIndex, ".getValue()");
                }
            }
        }
    }

    /// <summary>
    /// Converts casts to a known enum into forValue calls: "(Mode)x" becomes "Mode.forValue(x)" and
    /// "(Mode)(int)x" becomes "Mode.forValue((int)x)". A cast compared against a constant of the
    /// same enum compares numbers instead, so "(Mode)v == Mode.On" becomes "v ==
    /// Mode.On.getValue()". Enum.Parse arguments and operands typed as Object are left alone.
    /// </summary>
    public static void ConvertCastsToEnum(ref string line)
    {
        int index = -1;

        while ((index = CodeText.IndexOfCode(line, "(", index + 1, true)) > -1)
        {
            if (App.IsCancelled)
            {
                return;
            }

            int closeIndex = Brackets.FindClosing(line, index);

            if (closeIndex > -1)
            {
                string enumName = Brackets.GetContents(line, index, closeIndex);

                // Only parentheses holding exactly one identifier that names an enum are treated
                // as a cast.
                if (Identifiers.IsIdentifier(enumName) && SymbolTable.Instance.IsEnumType(enumName))
                {
                    int afterCast = closeIndex + 1;
                    string argument;

                    if (CodeText.NextNonSpaceChar(line, afterCast) == '(')
                    {
                        int innerOpen = line.IndexOf('(', afterCast);
                        int innerClose = Brackets.FindClosing(line, innerOpen);

                        if (innerClose > -1)
                        {
                            string innerCast = Brackets.GetContents(line, innerOpen, innerClose);

                            // Only int, short and long inner casts are kept inside the forValue
                            // call.
                            if (innerCast == "int" || innerCast == "short" || innerCast == "long")
                            {
                                string castExpression = Expressions.GetFollowingExpression(line, innerClose, ExpressionBoundary.None);

                                if (castExpression.Length > 0)
                                {
                                    int castExpressionEnd = StringHelper.IndexOf(line, castExpression, innerClose) + castExpression.Length;
                                    line = StringHelper.ReplaceAt(line, index, castExpressionEnd - index, enumName + ".forValue((" + innerCast + ")" + castExpression.Trim() + ")");
                                    continue;
                                }
                            }
                        }
                    }

                    string expression = Expressions.GetFollowingExpression(line, closeIndex, ExpressionBoundary.None);
                    argument = expression.Trim();

                    if (argument.Length > 0)
                    {
                        int expressionEnd = StringHelper.IndexOf(line, expression, closeIndex) + expression.Length;

                        // Outer parentheses are stripped, so "(Mode)(a + b)" passes "a + b".
                        argument = Expressions.RemoveOuterParentheses(argument);

                        if (!StringHelper.StartsWith(argument, "Enum.Parse") && !StringHelper.StartsWith(argument, "System.Enum.Parse"))
                        {
                            char operatorChar = CodeText.NextNonSpaceChar(line, expressionEnd);

                            if ((operatorChar == '!' && CodeText.MatchesAt(line, expressionEnd, "!=", true, true)) || (operatorChar == '=' && CodeText.MatchesAt(line, expressionEnd, "==", true, true)))
                            {
                                // comparisonStart is the cast's own '(', so the rewrite covers the
                                // cast through the end of the compared constant.
                                int comparisonStart = Brackets.FindOpening(line, closeIndex);

                                if (comparisonStart > -1)
                                {
                                    string comparisonOperator;

                                    if (operatorChar == '!')
                                    {
                                        comparisonOperator = "!=";
                                    }
                                    else
                                    {
                                        comparisonOperator = "==";
                                    }

                                    int rightStart = StringHelper.IndexOf(line, comparisonOperator, expressionEnd) + comparisonOperator.Length;

                                    if (rightStart < line.Length && CodeText.MatchesAt(line, rightStart, enumName, true, true))
                                    {
                                        int enumNameEnd = StringHelper.IndexOf(line, enumName, rightStart) + enumName.Length;

                                        if (enumNameEnd < line.Length && line[enumNameEnd] == '.')
                                        {
                                            int dotIndex = line.IndexOf('.', enumNameEnd);
                                            string constantName = Identifiers.GetIdentifierAt(line, dotIndex + 1);

                                            if (constantName.Length > 0)
                                            {
                                                int constantEnd = StringHelper.IndexOf(line, constantName, dotIndex + 1) + constantName.Length;
                                                bool isComplete = false;
                                                char constantFollower = CodeText.NextNonSpaceChar(line, constantEnd);

                                                // The constant must end its argument or statement;
                                                // "Mode.On.x" or "Mode.On + 1" does not qualify.
                                                if (constantFollower == ';' || constantFollower == ')' || constantFollower == ',')
                                                {
                                                    isComplete = true;
                                                }

                                                if (isComplete)
                                                {
                                                    line = StringHelper.ReplaceAt(line, comparisonStart, constantEnd - comparisonStart, expression + " " + comparisonOperator + " " + enumName + "." + constantName + ".getValue()");
                                                    continue;
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            // An operand typed as Object is not converted.
                            if (TypeHelper.GetExpressionType(argument) != BasicType.Object)
                            {
                                line = StringHelper.ReplaceAt(line, index, expressionEnd - index, enumName + ".forValue(" + argument + ")");
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Numeric casts, Nullable forms and boxing constructors that ConvertEnumCastsToNumeric checks
    /// for enum operands.
    /// </summary>
    private static readonly System.Collections.Generic.IReadOnlyList<string> NumericCasts = new System.Collections.Generic.List<string>() {
        "(int)",
        "(long)",
        "(short)",
        "(byte)",
        "(sbyte)",
        "(uint)",
        "(ulong)",
        "(ushort)",
        "(float)",
        "(double)",
        "(System.Nullable<int>)",
        "(System.Nullable<long>)",
        "(System.Nullable<short>)",
        "(System.Nullable<byte>)",
        "(System.Nullable<sbyte>)",
        "(System.Nullable<uint>)",
        "(System.Nullable<ulong>)",
        "(System.Nullable<ushort>)",
        "(System.Nullable<float>)",
        "(System.Nullable<double>)",
        "new Integer(",
        "new Long(",
        "new Short(",
        "new Byte(",
        "new Float(",
        "new Double("
    };

    /// <summary>
    /// Converts numeric use of enum values into getValue calls. A numeric cast over an enum cast
    /// becomes getValue on it: "y = (int)(Mode)x;" becomes "y = ((Mode)x).getValue();". A cast over
    /// enum constants joined with '|' gets getValue on each, and a cast of a single constant gets
    /// it as well: "(int)Mode.A" becomes "Mode.A.getValue()". Only int and long casts, plain or
    /// Nullable, are removed after a rewrite.
    /// </summary>
    public static void ConvertEnumCastsToNumeric(ref string line)
    {
        foreach (string cast in NumericCasts)
        {
            int index = -1;

            while ((index = CodeText.IndexOfCode(line, cast, index + 1, true)) > -1)
            {
                if (App.IsCancelled)
                {
                    return;
                }

                int afterCast = index + cast.Length;
                char nextChar = CodeText.NextNonSpaceChar(line, afterCast);

                if (nextChar == '(')
                {
                    // type cast followed by another expression in parentheses

                    int enumCastOpen = line.IndexOf('(', afterCast);
                    bool doubleParentheses;

                    // For "(int)((Mode)x)" the enum cast starts at the inner parenthesis, and the
                    // outer pair is noted.
                    if (line[enumCastOpen + 1] == '(')
                    {
                        // handle double parentheses around an entire primitive object invocation

                        enumCastOpen++;
                        doubleParentheses = true;
                    }
                    else
                    {
                        doubleParentheses = false;
                    }

                    int enumCastClose = Brackets.FindClosing(line, enumCastOpen);

                    if (enumCastClose > -1)
                    {
                        string enumName = Brackets.GetContents(line, enumCastOpen, enumCastClose);

                        if (Identifiers.IsIdentifier(enumName) && SymbolTable.Instance.IsEnumType(enumName))
                        {
                            string expression = Expressions.GetFollowingExpression(line, enumCastClose, ExpressionBoundary.None);

                            if (expression.Length > 0)
                            {
                                int expressionEnd = StringHelper.IndexOf(line, expression, enumCastClose) + expression.Length;
                                char previousChar;

                                if (index - 1 > 0)
                                {
                                    previousChar = CodeText.PreviousNonSpaceChar(line, index - 1);
                                }
                                else
                                {
                                    previousChar = '\0';
                                }

                                // After '=', '(', ',' or '[' the result stands alone and gets one
                                // wrapping pair. Elsewhere, as in "a + (int)(Mode)x", a second
                                // pair keeps the rewritten value a single operand.
                                if (previousChar == '=' || previousChar == '(' || previousChar == ',' || previousChar == '[')
                                {
                                    line = line.Insert(expressionEnd, ").getValue()");
                                    line = line.Insert(enumCastOpen, "(");
                                }
                                else
                                {
                                    line = line.Insert(expressionEnd, ").getValue())");
                                    line = line.Insert(enumCastOpen, "((");
                                }

                                if (cast == "(int)" || cast == "(long)" || cast == "(System.Nullable<int>)" || cast == "(System.Nullable<long>)")
                                {
                                    line = line.Remove(index, cast.Length);
                                }

                                if (doubleParentheses && CodeText.NextNonSpaceChar(line, index) == '(')
                                {
                                    int outerOpen = line.IndexOf('(', index);
                                    int outerClose = Brackets.FindClosing(line, outerOpen);

                                    // For C# input, the outer pair is removed when it closes at
                                    // the second-to-last character, just before a final ';'.
                                    if (App.FromCSharp && outerClose == line.Length - 2)
                                    {
                                        line = line.Remove(outerClose, 1);
                                        line = line.Remove(outerOpen, 1);
                                    }
                                }

                                continue;
                            }
                        }
                    }

                    // The parenthesis did not hold an enum cast, so the checks below start from
                    // its contents.
                    afterCast = enumCastOpen + 1;
                }

                bool converted = false;

                // handle cast of this or local variable
                if (nextChar == '(')
                {
                    int openIndex = line.IndexOf('(', afterCast - 1);
                    // "(int)(Flags.A | Flags.B)" splits into two parts. If every part is an enum
                    // constant, each gets ".getValue()". (int) also drops the parentheses and is
                    // then removed, giving "Flags.A.getValue() | Flags.B.getValue()". One part
                    // that is not an enum constant leaves the line unchanged.
                    string[] parts = CodeText.SplitOutsideBrackets(Brackets.GetContents(line, openIndex), '|', false);
                    string replacement = "";
                    bool allEnumConstants = true;

                    foreach (string part in parts)
                    {
                        string trimmedPart = part.Trim();

                        if (replacement.Length > 0)
                        {
                            replacement += " | ";
                        }

                        if (SymbolTable.Instance.IsEnumConstant(trimmedPart))
                        {
                            replacement += trimmedPart + ".getValue()";
                        }
                        else
                        {
                            allEnumConstants = false;
                            break;
                        }
                    }

                    if (allEnumConstants)
                    {
                        int closeIndex = Brackets.FindClosing(line, openIndex);

                        if (closeIndex > -1)
                        {
                            if (cast == "(int)")
                            {
                                line = StringHelper.ReplaceAt(line, openIndex, 1 + closeIndex - openIndex, replacement);
                            }
                            else
                            {
                                line = StringHelper.ReplaceAt(line, openIndex + 1, closeIndex - openIndex - 1, replacement);
                            }

                            converted = true;
                        }
                    }
                }
                else
                {
                    // No parenthesis follows, so the operand read after the cast must itself be an
                    // enum constant.
                    string variableName = Expressions.GetFollowingExpression(line, afterCast - 1, ExpressionBoundary.None).Trim();

                    if (variableName.Length > 0 && SymbolTable.Instance.IsEnumConstant(variableName))
                    {
                        int variableIndex = StringHelper.IndexOf(line, variableName, afterCast);
                        line = line.Insert(variableIndex + variableName.Length, ".getValue()");
                        converted = true;
                    }
                }

                if (converted)
                {
                    if (cast == "(int)" || cast == "(long)" || cast == "(System.Nullable<int>)" || cast == "(System.Nullable<long>)")
                    {
                        line = line.Remove(index, cast.Length);
                    }
                }
            }
        }
    }

    /// <summary>
    /// With UseDiamondOperator on, empties type arguments after "new" that repeat the given ones
    /// exactly, brackets included. "Map&lt;String, Integer&gt; m = new HashMap&lt;String,
    /// Integer&gt;();" with typeArguments "&lt;String, Integer&gt;" becomes "... new
    /// HashMap&lt;&gt;();". Only the first '=' on the line is checked, and "new " must come right
    /// after it.
    /// </summary>
    public static void RemoveRedundantTypeArguments(ref string line, string typeArguments)
    {
        if (Options.Current.UseDiamondOperator && typeArguments.Length > 0)
        {
            int equalsIndex = line.IndexOf('=');

            if (equalsIndex > -1 && CodeText.MatchesAt(line, equalsIndex + 1, "new ", true, true))
            {
                int afterNew = StringHelper.IndexOf(line, "new", equalsIndex + 1) + ("new").Length;
                string typeName = Identifiers.GetIdentifierAt(line, afterNew);

                if (typeName.Length > 0)
                {
                    int typeNameEnd = StringHelper.IndexOf(line, typeName, afterNew) + typeName.Length;

                    if (typeNameEnd < line.Length && CodeText.NextNonSpaceChar(line, typeNameEnd) == '<')
                    {
                        int openIndex = line.IndexOf('<', typeNameEnd);
                        int closeIndex = Brackets.FindClosingAngle(line, openIndex);

                        if (closeIndex > -1 && line.Substring(openIndex, 1 + closeIndex - openIndex) == typeArguments)
                        {
                            // Only the text between the angle brackets is removed, leaving "<>".
                            line = line.Remove(openIndex + 1, closeIndex - openIndex - 1);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Prefixes the current package to references through its nested names when the full name is a
    /// known type. With package "app", "Inner.Foo" becomes "app.Inner.Foo" if "app.Inner.Foo"
    /// exists. A file without a package, or a null name list, leaves the line unchanged.
    /// </summary>
    public static void QualifyNestedTypes(ref string line)
    {
        if (SourceFile.Instance.Package.Length > 0)
        {
            System.Collections.Generic.IReadOnlyList<string> nestedNames = Packages.GetNestedNames(SourceFile.Instance.Package);

            if (nestedNames != null)
            {
                foreach (string nestedName in nestedNames)
                {
                    int index = -1;

                    while ((index = CodeText.IndexOfWholeWord(line, nestedName + ".", index + 1, true)) > -1)
                    {
                        if (App.IsCancelled)
                        {
                            return;
                        }

                        int dotIndex = line.IndexOf('.', index + nestedName.Length);
                        string typeName = Identifiers.GetIdentifierAt(line, dotIndex + 1);

                        if (typeName.Length > 0 && SymbolTable.Instance.TypeExists(SourceFile.Instance.Package + "." + nestedName + "." + typeName))
                        {
                            line = StringHelper.ReplaceAt(line, index, nestedName.Length, SourceFile.Instance.Package + "." + nestedName);
                            // The index moves by the package length plus its dot, to where the
                            // nested name now sits, so the next search starts after it.
                            index += SourceFile.Instance.Package.Length + 1;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Rewrites array creation over a class or method type parameter, which Java does not allow,
    /// into a cast Object array: "new T[n]" becomes "(T[])new Object[n]". Each bracket group adds a
    /// level, so "new T[a][b]" gives "(T[][])new Object[a][b]". A C# "[a, b]" gives the suffix
    /// "[,]". Each rewrite adds a note.
    /// </summary>
    public static void ConvertGenericArrayCreation(ref string line)
    {
        int index = -1;

        while ((index = CodeText.IndexOfWholeWord(line, "new", index + 1, true)) > -1)
        {
            if (App.IsCancelled)
            {
                return;
            }

            int afterNew = index + "new".Length;
            string typeName = Identifiers.GetIdentifierAt(line, afterNew);
            int typeNameEnd = StringHelper.IndexOf(line, typeName, afterNew) + typeName.Length;

            // For C++, a '*' after the type name is included in the replaced span, so "new T*[n]"
            // becomes "(T[])new Object[n]" without the star.
            if (App.FromCPlusPlus && CodeText.NextNonSpaceChar(line, typeNameEnd) == '*')
            {
                typeNameEnd = line.IndexOf('*', typeNameEnd) + 1;
            }

            if (CodeText.NextNonSpaceChar(line, typeNameEnd) == '[')
            {
                // if a generic type parameter follows a new operator and an opening bracket, convert it to Object when instantiating an array, and cast it to the type parameter
                if (SourceFile.Instance.IsClassTypeParameter(typeName) || SourceFile.Instance.IsMethodTypeParameter(typeName))
                {
                    string arraySuffix = "";
                    int closeIndex = typeNameEnd - 1;

                    do
                    {
                        int openIndex = line.IndexOf('[', closeIndex + 1);
                        closeIndex = Brackets.FindClosing(line, openIndex);
                        // Commas are counted outside nested brackets, so "[f(a, b)]" is one
                        // dimension.
                        string[] dimensions = CodeText.SplitOutsideBrackets(Brackets.GetContents(line, openIndex, closeIndex), ',', false);

                        if (dimensions.Length == 1)
                        {
                            arraySuffix += "[]";
                        }
                        else
                        {
                            arraySuffix += "[" + CodeText.Repeat(dimensions.Length - 1, ",") + "]";
                        }

                        if (App.IsCancelled)
                        {
                            return;
                        }
                    }
                    while (closeIndex + 1 < line.Length && CodeText.NextNonSpaceChar(line, closeIndex + 1) == '[');

                    // Only "new" and the type name are replaced; the bracket groups with their
                    // sizes stay after "new Object".
                    line = StringHelper.ReplaceAt(line, index, typeNameEnd - index, "(" + typeName + arraySuffix + ")new Object");
                    ConversionNotes.Add(ConversionNote.InstantiationOfArrayOfGenericTypeParamConverted);
                }
            }
        }
    }

    /// <summary>
    /// Expands partly qualified names to the file's full package. For "com.acme.util" it tries the
    /// suffixes "util" and then "acme.util". A match such as "util.Strings" becomes
    /// "com.acme.util.Strings" when "util.Strings" is a known type. A dot at position 0, or no dot
    /// left, ends the loop, so the full package is never tried as a suffix.
    /// </summary>
    public static void QualifyPackageNames(ref string line)
    {
        string package = SourceFile.Instance.Package;

        if (package.Length > 0)
        {
            if (App.FromCPlusPlus)
            {
                package = package.Replace("::", ".");
            }

            int dotIndex = package.Length;

            while ((dotIndex = package.LastIndexOf('.', dotIndex - 1)) > 0)
            {
                string lastPart = package.Substring(dotIndex + 1);
                int index = -1;

                while ((index = CodeText.IndexOfWholeWord(line, lastPart + ".", index + 1, true)) > -1)
                {
                    string typeName = Identifiers.GetIdentifierAt(line, index + (lastPart + ".").Length);

                    if (typeName.Length > 0 && SymbolTable.Instance.TypeExists(lastPart + "." + typeName))
                    {
                        line = StringHelper.ReplaceAt(line, index, lastPart.Length, package);
                        // The index moves to where the suffix now ends the inserted package, e.g.
                        // "util.Strings" at 0 becomes index 9, so the search continues after it.
                        index += package.Length - lastPart.Length;
                    }
                }
            }
        }
    }
}
