/*
 * Rewrites C++ method declarations, method headers and function-pointer declarations into C#, Java
 * or Python form, working on one line held as a string plus the shared list of surrounding code
 * lines. Most methods change the current line by ref and also edit neighbouring lines: they mark
 * lines "ignore", insert new lines, or move a whole definition body up to its declaration.
 * ConvertMethodDeclaration and ConvertMethodHeader drive the work and call the smaller removers in
 * a fixed order, so modifiers are stripped before constructor detection and name lookup. Features
 * with no equivalent are reported through UnavailabilityManager messages. Index arguments passed
 * by ref are moved when lines are inserted or re-examined, so the caller's loop stays in step with
 * the list.
 */
using System;
using System.Collections.Generic;
using System.Text;
using CPlusProgramConversionCSharp.CSharpConverter.Expressions;
using CPlusProgramConversionCSharp.CSharpConverter.StatementConversions;

namespace CPlusProgramConversionCSharp.CSharpConverter
{
    internal static partial class Methods
    {
        /// <summary>
        /// Spellings of the restrict qualifier that RemoveRestrictKeywords looks for after a
        /// parameter list; each spelling is tried in turn, so a line can lose more than one.
        /// </summary>
        private static readonly IReadOnlyList<string> _restrictKeywords = new List<string>() { "restrict", "__restrict__", "__restrict" };

        /// <summary>
        /// Turns a pure virtual declaration into a plain one: the first "=0;" or "= 0;" becomes
        /// ";", and a space left before the semicolon is closed up. Example: "virtual void f() =
        /// 0;" becomes "virtual void f() ;" and then "virtual void f();". The last step also
        /// applies to any line that already had " ;".
        /// </summary>
        public static void RemovePureVirtualSpecifier(ref string code)
        {
            code = StringHelperMethods.ReplaceFirst(code, "=0;", ";", false, true);
            code = StringHelperMethods.ReplaceFirst(code, "= 0;", ";", false, true);
            code = StringHelperMethods.ReplaceFirst(code, " ;", ";", false, true);
        }

        /// <summary>
        /// Rewrites a C++ function pointer such as "int (*cb)(int);" by removing the parentheses
        /// and '*' around the name, giving "int cb(int);". For a class-level declaration that is
        /// not a typedef, parameter or local, the name gets a "Delegate" suffix, the delegate type
        /// is registered, and a field of that type is inserted on the next line. Any initializer
        /// moves to the field or to a separate assignment line. All offsets found at the start are
        /// adjusted by hand after each edit, because later removals depend on them.
        /// </summary>
        public static void ConvertFunctionPointerDeclaration(ref string code, List<string> codeLines, ref int lineIndex, bool isClassMember, bool isParameter, bool isLocalDeclaration, string indent)
        {
            // An explicit null initializer is dropped here, so the initializer check further down
            // only sees real values.
            if (TextMethods.EndsWith(code, "=null;") || TextMethods.EndsWith(code, "= null;"))
            {
                int assignmentOffset = code.LastIndexOf('=');
                code = code.Substring(0, assignmentOffset).TrimEnd() + ";";
            }

            // A typedef only loses its keyword; isTypedef keeps it out of the field-generation
            // branch, so no field line is inserted for it.
            bool isTypedef = StringHelperMethods.StartsWith(code, 0, "typedef", true, true);
            if (isTypedef)
                code = StringHelperMethods.ReplaceFirst(code, "typedef ", "", false, true);

            // The first '(' is taken to open the "(*name)" group; its matching ')' is needed to
            // strip that group at the end.
            int openParenthesisOffset = StringHelperMethods.IndexOf(code, '(', 0);
            int closeParenthesisOffset = BracketMethods.GetClosingParenthesisOffset(code, openParenthesisOffset);
            string pointerName = MethodHeaderMethods.GetFunctionPointerName(code, out int pointerNameOffset);
            string fieldDeclaration = "";

            if (!isTypedef && !isParameter && !isLocalDeclaration)
            {
                string arraySuffix;
                // An array of function pointers such as "void (*handlers[4])(int);" has its "[4]"
                // cut out of the signature and kept as arraySuffix for the field. The ')' lies
                // after the bracket, so its offset moves left by the suffix length, 3 in this
                // example.
                if (StringHelperMethods.NextNonSpaceCharacter(code, pointerNameOffset) == '[')
                {
                    int openBracketOffset = code.IndexOf('[', pointerNameOffset);
                    int closeBracketOffset = BracketMethods.GetClosingBracketOffset(code, openBracketOffset);
                    arraySuffix = code.Substring(openBracketOffset, 1 + closeBracketOffset - openBracketOffset);
                    code = code.Remove(openBracketOffset, arraySuffix.Length);
                    closeParenthesisOffset -= arraySuffix.Length;
                }
                else
                {
                    arraySuffix = "";
                }

                // Captured before "Delegate" is inserted, so the text can still match the
                // out-of-class definition of a static member, which uses the original name.
                string originalDeclaration = code.TrimStart().TrimEnd(';', ' ');
                // Inserting the eight characters of "Delegate" at the name shifts the closing
                // parenthesis right by the same amount.
                code = code.Insert(pointerNameOffset, "Delegate");
                closeParenthesisOffset += "Delegate".Length;
                string delegateName = pointerName + "Delegate";

                string currentScope = ScopeTracker.Instance.CurrentScopeName;
                string qualifiedDelegateName;
                string qualifiedPointerName;
                // The delegate is qualified with '.' for the type registry, while the pointer is
                // qualified with "::" so it matches the C++ out-of-class definition searched
                // below.
                if (currentScope.Length > 0)
                {
                    qualifiedDelegateName = currentScope + "." + delegateName;
                    qualifiedPointerName = currentScope + "::" + pointerName;
                }
                else
                {
                    qualifiedDelegateName = delegateName;
                    qualifiedPointerName = pointerName;
                }

                // Registers the delegate so later lines that use delegateName are recognised as a
                // function pointer type.
                TypeRegistry.Instance.AddType(delegateName, qualifiedDelegateName, TypeCategory.FunctionPointerType, null);

                bool isStatic = StringHelperMethods.StartsWith(code, 0, LanguageKeywords.StaticKeyword, true, true);
                // Non-static Python fields are given an instance created at declaration; every
                // other field is only declared, keeping "static" when the original had it.
                if (App.ConvertingToPython && !isStatic)
                    fieldDeclaration = delegateName + " " + pointerName + arraySuffix + " = new " + delegateName + "();";
                else
                    fieldDeclaration = (isStatic ? LanguageKeywords.StaticKeyword + " " : "") + delegateName + " " + pointerName + arraySuffix + ";";

                // the static member's out-of-class definition is no longer needed
                if (isStatic && TextMethods.IndexOf(qualifiedPointerName, "::") > -1)
                {
                    // Builds the expected definition text, for example "int (*Scope::cb)(int)"
                    // from "static int (*cb)(int)", by dropping "static" and qualifying the name.
                    // The search starts at the current line, and a match is marked "ignore".
                    originalDeclaration = StringHelperMethods.Replace(originalDeclaration, LanguageKeywords.StaticKeyword + " ", "", false, true);
                    originalDeclaration = StringHelperMethods.Replace(originalDeclaration, pointerName, qualifiedPointerName, false, true);
                    if (LineMethods.FindLine(codeLines, originalDeclaration, lineIndex, false, true, out int definitionLineIndex, "", true))
                        codeLines[definitionLineIndex] = "ignore";
                }
            }

            // The second parenthesis group after the name group is the parameter list; only text
            // after it can be an initializer or a trailing const.
            int parameterListOpenOffset = code.IndexOf('(', closeParenthesisOffset);
            int parameterListCloseOffset = BracketMethods.GetClosingParenthesisOffset(code, parameterListOpenOffset);
            if (code.Length > parameterListCloseOffset + 1)
            {
                // An initializer is recognised either by a direct '=' or by "const=" once
                // whitespace is removed. For a field, the value is appended without a leading '&',
                // so "= &handler;" turns the field into "cbDelegate cb = handler;". Otherwise an
                // assignment "name = value;" is inserted as the next line.
                if (StringHelperMethods.NextNonSpaceCharacter(code, parameterListCloseOffset + 1) == '=' || TextMethods.StartsWith(TextMethods.RemoveWhitespace(code.Substring(parameterListCloseOffset + 1)), LanguageKeywords.ConstKeyword + "="))
                {
                    int assignmentOffset = code.IndexOf('=', parameterListCloseOffset);
                    if (fieldDeclaration.Length > 0)
                    {
                        fieldDeclaration = fieldDeclaration.TrimEnd(';') + " = " + code.Substring(assignmentOffset + 1).TrimStart('&', ' ');
                    }
                    else
                    {
                        // lineIndex moves onto the inserted line, so the caller's position
                        // accounts for it; this branch and the field insertion below never both
                        // run.
                        lineIndex++;
                        codeLines.Insert(lineIndex, StringHelperMethods.InsertedLineMarker + pointerName + " " + code.Substring(assignmentOffset));
                    }
                    // The declaration itself keeps only the text before '=', closed with ';'.
                    code = code.Substring(0, assignmentOffset).TrimEnd() + ";";
                }
            }

            if (fieldDeclaration.Length > 0)
            {
                // The generated field goes on the line right after the declaration, marked as
                // inserted, and lineIndex moves onto it.
                lineIndex++;
                codeLines.Insert(lineIndex, StringHelperMethods.InsertedLineMarker + fieldDeclaration);
            }

            // A trailing "const;" left on the declaration is dropped while the ';' is kept.
            if (StringHelperMethods.EndsWith(code, code.Length - 1, LanguageKeywords.ConstKeyword + ";", false, true))
            {
                code = code.TrimEnd(';', ' ');
                code = code.Substring(0, code.Length - LanguageKeywords.ConstKeyword.Length).TrimEnd() + ";";
            }

            // remove the parentheses and the pointer operator around the name
            code = code.Remove(closeParenthesisOffset, 1);
            // The ')' is removed first, so offsets before it stay valid. Then the text from after
            // '(' through the '*' and the '(' itself are removed. Trace for "int (*cb)(int);": '('
            // at 4, ')' at 8 gives "int (*cb(int);", then "int (cb(int);", then "int cb(int);".
            // The '*' is only used when it lies before the ')'.
            int pointerOperatorOffset = code.IndexOf('*', openParenthesisOffset);
            if (pointerOperatorOffset > -1 && pointerOperatorOffset < closeParenthesisOffset)
                code = code.Remove(openParenthesisOffset + 1, pointerOperatorOffset - openParenthesisOffset);
            code = code.Remove(openParenthesisOffset, 1);

            // Keeps exactly one space between the return type and the name: "int(*cb)(int)" would
            // otherwise become "intcb(int)", and "( * cb)" would leave a doubled space.
            if (code[openParenthesisOffset - 1] != ' ')
            {
                code = code.Insert(openParenthesisOffset, " ");
                openParenthesisOffset++;
            }
            if (code[openParenthesisOffset] == ' ')
                code = code.Remove(openParenthesisOffset, 1);

            // Closes up any space left after a "::" scope operator by the removals above.
            code = code.Replace(":: ", "::");
        }

        /// <summary>
        /// Prepares a method declaration or abstract header. It drops "export", a trailing return
        /// type, "friend" and a leading "volatile", and splits declarations that list several
        /// methods. For a plain declaration it tries to pull the matching out-of-class definition
        /// up to this line. When that works, the line is replaced by the definition header with the
        /// access modifier in front, and lineIndex steps back one, so a caller that advances the
        /// index next returns to the rewritten line. Declarations whose name cannot be read come
        /// back with isIncomplete set.
        /// </summary>
        public static void ConvertMethodDeclaration(ref string code, ref LineType lineType, bool isMethodHeader, List<string> codeLines, ref int lineIndex, StringBuilder movedComments, ref int lastInsertedLineIndex, bool isClassMember, string className, string templateLine, string accessModifier, string namespaceName, out bool definitionMoved, out bool isIncomplete, out string methodName, out bool definitionNotFound, out bool isDeclaration, List<string> conditionalLines, out bool removedConditional, Stack<string> originalFileOptions)
        {
            // Every out value is set first, because several paths below return early.
            definitionMoved = false;
            isIncomplete = false;
            methodName = "";
            definitionNotFound = false;
            isDeclaration = false;
            removedConditional = false;

            if (StringHelperMethods.StartsWith(code, 0, "export ", true, true))
                code = StringHelperMethods.Replace(code, "export ", "", false, true);

            int qualifiedNameOperator = TextMethods.IndexOf(code, "->");

            // Finds a C++ trailing return type: "->" right after ')' and not inside round
            // brackets. Everything from the arrow on is dropped, keeping ';' when present.
            // Example: "auto f(int x) -> int;" becomes "auto f(int x);".
            if (qualifiedNameOperator > -1 && StringHelperMethods.PreviousNonSpaceCharacter(code, qualifiedNameOperator - 1) == ')' && !BracketMethods.IsInsideBrackets(code, qualifiedNameOperator, BracketType.Round))
            {
                UnavailabilityManager.AddNewMessage(ConversionLossReasons.NoEquivalentToCPlusSuffixReturnTypeSyntax);

                if (TextMethods.EndsWith(code, ';'))
                    code = code.Substring(0, qualifiedNameOperator).TrimEnd() + ";";
                else
                    code = code.Remove(qualifiedNameOperator).TrimEnd();
            }

            if (lineType == LineType.MethodHeaderDeclaration || lineType == LineType.AbstractMethodHeader)
            {
                // After a split the remaining first declaration may be a different kind of line,
                // so its type is worked out again from the shortened code.
                if (SplitMultipleMethodDeclarations(ref code, codeLines, ref lastInsertedLineIndex))
                    lineType = MethodHeaderMethods.GetLineType(code, isClassMember, className, codeLines, lineIndex, templateLine.Length > 0, accessModifier);
            }

            bool isFriend;
            // "friend" is removed in every case, but the loss message is only raised for method
            // headers. isFriend makes the definition search use the bare name, because a friend is
            // not a member of the current type.
            if (StringHelperMethods.StartsWith(code, 0, "friend ", true, true))
            {
                if (isMethodHeader)
                    UnavailabilityManager.AddNewMessage(ConversionLossReasons.TargetLanguageHasNoConceptOfFriendFunction);
                code = StringHelperMethods.ReplaceFirst(code, "friend ", "", false, true);
                isFriend = true;
            }
            else
            {
                isFriend = false;
            }

            if (StringHelperMethods.StartsWith(code, 0, "volatile ", true, true))
                code = StringHelperMethods.ReplaceFirst(code, "volatile ", "", false, true);

            if (lineType == LineType.MethodHeaderDeclaration)
            {
                isDeclaration = true;

                // Without a readable name there is nothing to match a definition against, so the
                // caller gets isIncomplete.
                string declaredMethodName = MethodHeaderMethods.GetMethodName(code);
                if (declaredMethodName.Length == 0)
                {
                    isIncomplete = true;
                    return;
                }

                bool isOperator = StringHelperMethods.StartsWith(declaredMethodName, 0, LanguageKeywords.OperatorKeyword, false, true);
                bool isProperty = MethodHeaderMethods.IsProperty(code);

                // On success, code holds the merged definition header, and the body lines now
                // follow this line in codeLines.
                if (TryMoveOutOfClassDefinition(ref code, codeLines, lineIndex, namespaceName, movedComments, className, declaredMethodName, isFriend, isOperator, isProperty, conditionalLines, out removedConditional, originalFileOptions))
                {
                    if (accessModifier.Length > 0)
                        codeLines[lineIndex] = StringHelperMethods.GetLeadingSpace(code) + accessModifier + " " + code.TrimStart();
                    else
                        codeLines[lineIndex] = code;

                    lineIndex--;
                    methodName = declaredMethodName;
                    definitionMoved = true;
                    return;
                }

                // Set only for plain declarations whose definition was not found in the lines that
                // follow.
                definitionNotFound = true;
            }
        }

        /// <summary>
        /// Splits a declaration of several methods sharing one return type ("int f(int), g(int);").
        /// </summary>
        private static bool SplitMultipleMethodDeclarations(ref string code, List<string> codeLines, ref int insertionLineIndex)
        {
            // Works only on lines ending in ';'. Trace for "int f(int), g(int);": the first group
            // closes at 9, the separating comma is at 10, the name "f" starts at 4. The inserted
            // line is "int " plus "g(int);", and code becomes "int f(int);". Leading '*' is
            // trimmed from the next name, so "int *f(), *g();" gives "int *g();". Only one method
            // is split off per call; a third stays on the inserted line and is split when that
            // line is processed.
            if (!StringHelperMethods.EndsWith(code, code.Length - 1, ';', true))
                return false;

            int firstOpenParenthesisOffset = StringHelperMethods.IndexOf(code, '(', 0);
            if (firstOpenParenthesisOffset > -1)
            {
                int firstCloseParenthesisOffset = BracketMethods.GetClosingParenthesisOffset(code, firstOpenParenthesisOffset);
                // Requires text other than the final ";" after the first parameter list.
                if (firstCloseParenthesisOffset > -1 && firstCloseParenthesisOffset < code.Length - 2)
                {
                    int secondOpenParenthesisOffset = StringHelperMethods.IndexOf(code, '(', firstCloseParenthesisOffset + 1);
                    if (secondOpenParenthesisOffset > -1)
                    {
                        // A comma right after the list means another method follows; "=0," also
                        // covers a pure virtual first method.
                        if (StringHelperMethods.NextNonSpaceCharacter(code, firstCloseParenthesisOffset + 1) == ',' || TextMethods.StartsWith(TextMethods.RemoveWhitespace(code.Substring(firstCloseParenthesisOffset + 1)), "=0,"))
                        {
                            int separatorOffset = code.LastIndexOf(',', secondOpenParenthesisOffset);
                            string firstMethodName = WordMethods.GetWordBefore(code, firstOpenParenthesisOffset - 1);
                            int firstMethodNameOffset = TextMethods.LastIndexOf(code, firstMethodName, firstOpenParenthesisOffset);
                            string nextDeclaration = code.Substring(0, firstMethodNameOffset) + code.Substring(separatorOffset + 1).TrimStart('*', ' ');

                            // The index is shared by ref, so each split is inserted after the
                            // previous insertion and the original order is kept.
                            insertionLineIndex++;
                            codeLines.Insert(insertionLineIndex, nextDeclaration);

                            code = code.Substring(0, separatorOffset).TrimEnd() + ";";
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Converts a method definition or declaration header. It renames a copy-assignment
        /// operator to the CopyFrom method for C#, rewrites a free "main", and turns destructors
        /// into Dispose or close methods and returns early. For other headers it strips trailing,
        /// calling-convention, const and other unavailable modifiers. Finally it decides whether
        /// the header is a constructor, comparing with className inside a class or looking for a
        /// missing return type or "X::X" form outside one.
        /// </summary>
        public static void ConvertMethodHeader(ref string code, LineType lineType, bool isMethodHeader, List<string> codeLines, int lineIndex, string className, out bool isFinished, ref string methodName, out bool isDeclaration, out bool isConstructor, bool isInterfaceMember, out bool hasBaseWithDestructor, out bool isDisposeDeclaration, out bool isDestructor)
        {
            isFinished = false;
            hasBaseWithDestructor = false;
            isDeclaration = false;
            isConstructor = false;
            isDisposeDeclaration = false;
            isDestructor = false;

            methodName = MethodHeaderMethods.GetMethodName(code);

            // "&&" in the header marks a move assignment, so only the copy form is renamed.
            if (App.ConvertingToCSharp && methodName == LanguageKeywords.OperatorKeyword + " =" && StringHelperMethods.IndexOf(code, "&&", 0, true) == -1)
            {
                if (isMethodHeader)
                    UnavailabilityManager.AddNewMessage(ConversionLossReasons.CopyFromMethodConvertedFromCopyAssignmentOperator);
                code = StringHelperMethods.ReplaceFirst(code, LanguageKeywords.OperatorKeyword + " =", MethodHeaderMethods.CopyFromMethodName, false, true);
                methodName = MethodHeaderMethods.CopyFromMethodName;
            }

            // Only a free function named main is handled: C# renames it to Main, and all targets
            // except Python make it static. Its body, up to the closing brace, is then scanned to
            // adjust the return type and the argc/argv parameters.
            if (methodName == "main" && className.Length == 0)
            {
                if (App.ConvertingToCSharp)
                {
                    code = StringHelperMethods.ReplaceFirst(code, "main", "Main", false, true);
                    methodName = "Main";
                }

                if (!App.ConvertingToPython && StringHelperMethods.IndexOf(code, LanguageKeywords.StaticKeyword, 0, true) == -1)
                    code = StringHelperMethods.GetLeadingSpace(code) + LanguageKeywords.StaticKeyword + " " + code.Trim();

                int closingBraceLineIndex = LineMethods.GetClosingBraceLineIndex(codeLines, lineIndex);

                if (closingBraceLineIndex > -1)
                {
                    string intTypeName = TypeNameConversion.GetTargetTypeName(BuiltInType.Int);

                    bool returnsInt;
                    // The prefix differs because non-Python code starts with "static" once the
                    // step above has run.
                    if (App.ConvertingToPython)
                        returnsInt = StringHelperMethods.StartsWith(code, 0, intTypeName + " ", true, true);
                    else
                        returnsInt = StringHelperMethods.StartsWith(code, 0, "static " + intTypeName + " ", true, true);

                    bool returnsNonZero = false;
                    bool usesArgc = false;
                    bool hasArgc = StringHelperMethods.IndexOfWholeWord(code, "argc", 0, true) > -1;
                    bool hasArgv = StringHelperMethods.IndexOfWholeWord(code, "argv", 0, true) > -1;

                    // A Java main needs an argument array, so an empty parameter list is given
                    // "char** args".
                    if (App.ConvertingToJava && !hasArgv)
                    {
                        int openParenthesisOffset = code.IndexOf('(');
                        if (StringHelperMethods.NextNonSpaceCharacter(code, openParenthesisOffset + 1) == ')')
                            code = code.Insert(openParenthesisOffset + 1, "char** args");
                    }

                    // argv is renamed to args as a whole word in the header and in every body
                    // line.
                    if (hasArgv)
                        code = StringHelperMethods.Replace(code, "argv", "args", true, true);

                    for (int bodyLineIndex = lineIndex + 1; bodyLineIndex < closingBraceLineIndex; bodyLineIndex++)
                    {
                        string bodyLine = codeLines[bodyLineIndex];

                        if (hasArgv)
                        {
                            bodyLine = StringHelperMethods.Replace(bodyLine, "argv", "args", true, true);
                            codeLines[bodyLineIndex] = bodyLine;
                        }

                        // Body lines starting with "return 0" are marked "ignore". Any other
                        // return sets returnsNonZero and reports that main returns an integer.
                        if (returnsInt && StringHelperMethods.StartsWith(bodyLine, 0, TargetLanguageKeywords.ReturnKeyword + " ", true, true))
                        {
                            if (StringHelperMethods.StartsWith(bodyLine, 0, TargetLanguageKeywords.ReturnKeyword + " 0", true, true))
                            {
                                codeLines[bodyLineIndex] = "ignore";
                            }
                            else
                            {
                                returnsNonZero = true;
                                UnavailabilityManager.AddNewMessage(ConversionLossReasons.MainMethodReturnsInteger);
                            }
                        }

                        if (hasArgc && StringHelperMethods.IndexOfWholeWord(bodyLine, "argc", 0, true) > -1)
                            usesArgc = true;
                    }

                    // The int return type becomes void only when no other return value was found
                    // in the body.
                    if (returnsInt && !returnsNonZero)
                        code = StringHelperMethods.ReplaceFirst(code, intTypeName, "void", false, true);

                    // An unused argc is removed only in the form "int argc,", so an argc that is
                    // the sole parameter stays.
                    if (!usesArgc && code.Contains(intTypeName + " argc,"))
                        code = code.Replace(intTypeName + " argc,", "");
                }
            }

            // Interface members, abstract headers and API declarations count as declarations; the
            // destructor path below uses this to emit a declaration or a header.
            isDeclaration = isInterfaceMember || lineType == LineType.AbstractMethodHeader || lineType == LineType.APIDeclaration;

            // "explicit" is removed from constructors, but not from conversion operators, whether
            // they are written in the class or qualified with "::operator".
            if (StringHelperMethods.StartsWith(code, 0, "explicit", true, true) && !StringHelperMethods.StartsWith(code, 0, "explicit " + LanguageKeywords.OperatorKeyword, true, true) && StringHelperMethods.IndexOf(code, "::operator", 0, true) == -1)
            {
                code = StringHelperMethods.ReplaceFirst(code, "explicit ", "", false, true);
            }

            // A destructor, virtual or not, becomes Dispose in C# and close in Java and Python. In
            // C#, a base class with a destructor makes it "override" when virtual and "new"
            // otherwise; without such a base it is "virtual" only if the original was. In Java it
            // is "final" unless virtual.
            if (StringHelperMethods.StartsWith(code, 0, '~', true) || StringHelperMethods.StartsWith(code, 0, LanguageKeywords.VirtualKeyword + " ~", true, true))
            {
                isDestructor = true;

                bool isVirtual = StringHelperMethods.StartsWith(code, 0, LanguageKeywords.VirtualKeyword, true, true);
                ConvertedType currentType = TypeRegistry.Instance.CurrentType;
                bool baseHasDestructor = currentType != null && currentType.HasBaseWithDestructor;

                if (baseHasDestructor)
                    hasBaseWithDestructor = true;

                if (isMethodHeader)
                    RemoveNoexcept(ref code);

                isDisposeDeclaration = isDeclaration;

                string indent = StringHelperMethods.GetLeadingSpace(code);

                if (App.ConvertingToCSharp)
                {
                    if (isDeclaration)
                        code = indent + LanguageKeywords.PublicKeyword + " " + LanguageKeywords.VoidKeyword + " Dispose();";
                    else if (baseHasDestructor)
                        code = indent + LanguageKeywords.PublicKeyword + " " + (isVirtual ? LanguageKeywords.OverrideKeyword : TargetLanguageKeywords.NewKeyword) + " " + LanguageKeywords.VoidKeyword + " Dispose()";
                    else
                        code = indent + LanguageKeywords.PublicKeyword + " " + (isVirtual ? LanguageKeywords.VirtualKeyword + " " : "") + LanguageKeywords.VoidKeyword + " Dispose()";
                }
                else if (App.ConvertingToJava)
                {
                    code = indent + LanguageKeywords.PublicKeyword + " " + (isVirtual ? "" : LanguageKeywords.FinalKeyword + " ") + LanguageKeywords.VoidKeyword + " close()";

                    if (isDeclaration)
                        code = code + ";";
                }
                else if (App.ConvertingToPython)
                {
                    code = indent + "def close(self):";

                    // A Python declaration has no body, so a block holding "pass" is added. The
                    // three lines are each inserted at the same position, so they end up in the
                    // order "{", "pass", "}".
                    if (isDeclaration)
                    {
                        codeLines.Insert(lineIndex + 1, indent + "}");
                        codeLines.Insert(lineIndex + 1, indent + PythonFormatting.Indent + "pass");
                        codeLines.Insert(lineIndex + 1, indent + "{");
                    }
                }

                // isFinished tells the caller the header is complete; the modifier removal below
                // does not apply to destructors.
                isFinished = true;
                return;
            }

            // sealed, final and override written after the last ')' are moved to the front; this
            // must happen before the other removers change the text after the parameter list.
            int lastCloseParenthesisIndex = code.LastIndexOf(')');
            if (lastCloseParenthesisIndex > -1)
                RemoveMethodModifiersIfFollowingCloseParenthesis(ref code, lastCloseParenthesisIndex);

            RemoveCallingConventionModifiers(ref code);
            RemoveUnavailableMethodModifiers(ref code, methodName, isDeclaration, !isMethodHeader, out _);
            // The name's offset limits leading-const removal to the return type;
            // RemoveLeadingConstModifiers moves the offset back by whatever it removes.
            int methodNameOffset = StringHelperMethods.IndexOfWholeWord(code, methodName, 0, true);
            RemoveLeadingConstModifiers(ref code, ref methodNameOffset);

            // An explicit object parameter such as "this Self& self" loses "this " and is
            // reported.
            int indexOfExplicitParameter = StringHelperMethods.IndexOfWholeWord(code, LanguageKeywords.ThisKeyword + " ", 0, true);
            if (indexOfExplicitParameter > -1)
            {
                code = code.Remove(indexOfExplicitParameter, LanguageKeywords.ThisKeyword.Length + 1);
                UnavailabilityManager.AddNewMessage(ConversionLossReasons.ExplicitObjectParameter);
            }

            // Inside a class, a constructor is simply a method named after the class.
            if (className.Length > 0)
            {
                isConstructor = className == methodName;
                return;
            }

            // Outside a class, a header that starts with the name and '(' has no return type. That
            // makes it a constructor, except for operators, since conversion operators such as
            // "operator int()" also lack one.
            if (StringHelperMethods.StartsWith(code, 0, methodName + "(", true, true) || StringHelperMethods.StartsWith(code, 0, LanguageKeywords.StaticKeyword + " " + methodName + "(", true, true))
            {
                if (StringHelperMethods.StartsWith(methodName, 0, LanguageKeywords.OperatorKeyword, false, true))
                {
                    isConstructor = false;
                    return;
                }

                isConstructor = true;
                if (isMethodHeader)
                    UnavailabilityManager.AddNewMessage(ConversionLossReasons.ConstructorDeclaredOutsideOfClass);
            }
            else
            {
                // Also covers an out-of-class definition written as "X::X(".
                isConstructor = StringHelperMethods.StartsWith(code, 0, methodName + "::" + methodName, true, true) || StringHelperMethods.StartsWith(code, 0, LanguageKeywords.StaticKeyword + " " + methodName + "::" + methodName, true, true);
            }
        }

        /// <summary>
        /// Removes "inline" or "forceinline" without a message. Calling-convention and export
        /// macros are removed with a loss message each, while "interrupt" and "far" are only
        /// reported and stay in the code.
        /// </summary>
        private static void RemoveCallingConventionModifiers(ref string code)
        {
            if (StringHelperMethods.IndexOfWholeWord(code, "inline ", 0, true) > -1)
                code = StringHelperMethods.Replace(code, "inline ", "", false, true);
            else if (StringHelperMethods.IndexOfWholeWord(code, "forceinline ", 0, true) > -1)
                code = StringHelperMethods.Replace(code, "forceinline ", "", false, true);

            RemoveModifierWithMessage(ref code, "CALLBACK ", ConversionLossReasons.CallbackNotAvailable);
            RemoveModifierWithMessage(ref code, "WINAPI ", ConversionLossReasons.WINAPINotAvailable);
            RemoveModifierWithMessage(ref code, "APIENTRY ", ConversionLossReasons.APIENTRYNotAvailable);
            RemoveModifierWithMessage(ref code, "EXPORT ", ConversionLossReasons.EXPORTNotAvailable);
            RemoveModifierWithMessage(ref code, "EXAPI ", ConversionLossReasons.EXAPINotAvailable);
            RemoveModifierWithMessage(ref code, "_fastcall ", ConversionLossReasons.FastcallNotAvailable);
            RemoveModifierWithMessage(ref code, "__fastcall ", ConversionLossReasons.FastcallNotAvailable);
            RemoveModifierWithMessage(ref code, "_saveregs ", ConversionLossReasons.SaveregsNotAvailable);
            RemoveModifierWithMessage(ref code, "__stdcall ", ConversionLossReasons.StdcallNotAvailable);
            RemoveModifierWithMessage(ref code, "__checkReturn ", ConversionLossReasons.CheckReturnNotAvailable);
            RemoveModifierWithMessage(ref code, "__cdecl ", ConversionLossReasons.CDeclNotAvailable);

            if (StringHelperMethods.IndexOfWholeWord(code, "interrupt ", 0, true) > -1)
                UnavailabilityManager.AddNewMessage(ConversionLossReasons.InterruptModifer);

            if (StringHelperMethods.IndexOfWholeWord(code, "far ", 0, true) > -1)
                UnavailabilityManager.AddNewMessage(ConversionLossReasons.FarModifier);
        }

        /// <summary>
        /// The whole-word check comes first, so the message is raised only when the modifier is
        /// really present; the replacement then removes every occurrence.
        /// </summary>
        private static void RemoveModifierWithMessage(ref string code, string modifier, ConversionLossReasons reason)
        {
            if (StringHelperMethods.IndexOfWholeWord(code, modifier, 0, true) > -1)
            {
                code = StringHelperMethods.Replace(code, modifier, "", false, true);
                UnavailabilityManager.AddNewMessage(reason);
            }
        }

        /// <summary>
        /// Finds the out-of-class definition of a declared method and moves its body to the declaration.
        /// </summary>
        public static bool TryMoveOutOfClassDefinition(ref string code, List<string> codeLines, int lineIndex, string namespaceName, StringBuilder movedComments, string className, string methodName, bool isFriend, bool isOperator, bool isProperty, List<string> conditionalLines, out bool removedConditional, Stack<string> originalFileOptions)
        {
            // Searches the lines after a declaration for its out-of-class definition: a block
            // header whose qualified name matches and whose parameter types equal the
            // declaration's. That header is merged with the declaration's parameter names,
            // defaults and modifiers and placed in code. The body lines are moved up directly
            // after lineIndex and re-indented. Comments before the definition go to movedComments,
            // and a wrapping #if is handed over through conditionalLines. Returns false when
            // nothing matches or a cancel is requested during the move.
            removedConditional = false;

            string fullyQualifiedName;
            string qualifiedName;
            // Example: namespace "N" and type "A.B" give fullyQualifiedName "N::A::B::f" and
            // qualifiedName "A::B::f". A friend is matched by its bare name only.
            if (!isFriend)
            {
                string typeName = ScopeTracker.Instance.CurrentTypeName.Replace(".", "::");
                string namespaceAndTypeName = (namespaceName.Length > 0 ? namespaceName + "::" : "") + typeName;
                fullyQualifiedName = namespaceAndTypeName.Length > 0 ? namespaceAndTypeName + "::" + methodName : methodName;
                qualifiedName = typeName.Length > 0 ? typeName + "::" + methodName : methodName;
            }
            else
            {
                fullyQualifiedName = methodName;
                qualifiedName = methodName;
            }

            MethodHeaderMethods.GetParameterParts(code, out List<string> parameterTypes, out List<string> parameterNames, out List<string> defaultValues);
            int parameterCount = parameterTypes.Count;
            int insertionIndex = 0;
            string declarationIndent = StringHelperMethods.GetLeadingSpace(code);
            string currentNamespace = namespaceName;

            // A copy of the caller's stack, so pushes and pops during the scan leave the caller's
            // stack unchanged. ToArray lists the top first, so pushing in reverse keeps the
            // original order.
            Stack<string> fileOptions = null;
            if (Options.Current.IncludeOriginalFileNames && originalFileOptions != null)
            {
                fileOptions = new Stack<string>();
                if (originalFileOptions.Count > 0)
                {
                    string[] options = originalFileOptions.ToArray();
                    for (int optionIndex = options.Length - 1; optionIndex >= 0; optionIndex--)
                        fileOptions.Push(options[optionIndex]);
                }
            }

            int conditionStartIndex = -1;
            bool pastConditionStart = false;
            string condition = "";

            for (int definitionIndex = lineIndex + 1; definitionIndex < codeLines.Count; definitionIndex++)
            {
                string line = codeLines[definitionIndex].TrimEnd();

                // Conversion note lines are skipped, but the original-file start and end notes are
                // tracked so the definition's source file can be named on the moved header.
                if (StringHelperMethods.StartsWith(line, 0, CommentMethods.ConversionNotePrefix, true, true))
                {
                    if (Options.Current.IncludeOriginalFileNames && fileOptions != null)
                    {
                        if (line.Contains("Tangible Original File Option Start"))
                        {
                            int colonOffset = line.IndexOf(':');
                            if (colonOffset > -1)
                                fileOptions.Push(line.Substring(colonOffset + 1));
                        }
                        else if (line.Contains("Tangible Original File Option End") && fileOptions.Count > 0)
                        {
                            fileOptions.Pop();
                        }
                    }
                    continue;
                }

                // The most recent #if or #elif is remembered as a condition that may wrap the
                // definition.
                if (StringHelperMethods.StartsWith(line, 0, '#', true))
                {
                    if (StringHelperMethods.StartsWith(line, 0, "#if", true, true))
                    {
                        conditionStartIndex = definitionIndex;
                        condition = line.TrimStart().Substring("#if".Length).Trim();
                        continue;
                    }
                    if (StringHelperMethods.StartsWith(line, 0, "#elif", true, true))
                    {
                        conditionStartIndex = definitionIndex;
                        condition = line.TrimStart().Substring("#elif".Length).Trim();
                        continue;
                    }
                }
                else if (conditionStartIndex > -1 && definitionIndex > conditionStartIndex + 1 && line.Length > 0)
                {
                    if (pastConditionStart)
                    {
                        conditionStartIndex = -1;
                        pastConditionStart = false;
                    }
                    else
                    {
                        pastConditionStart = true;
                    }
                }

                // The trailing comment is split off so matching works on code only; it is kept for
                // a property header.
                CommentMethods.ExtractTrailingComment(ref line, out string trailingComment);
                if (line.Length == 0)
                    continue;

                LineNormalizer.Normalize(ref line, true);

                // Tracking the namespace means the shorter qualifiedName is accepted only inside
                // the declaration's own namespace.
                if (StringHelperMethods.StartsWith(line, 0, "namespace ", true, true) && LineMethods.IsBlockHeader(line, codeLines, definitionIndex))
                    currentNamespace = MethodHeaderMethods.GetNamespaceName(line);

                string matchedName = "";
                bool isMatch = false;
                // Operator names are also compared with all whitespace removed, so "operator =="
                // matches "operator==".
                if (StringHelperMethods.IndexOf(line, fullyQualifiedName, 0, true) > -1 || isOperator && StringHelperMethods.IndexOfText(TextMethods.RemoveWhitespace(line), TextMethods.RemoveWhitespace(fullyQualifiedName), 0, true) > -1)
                {
                    matchedName = fullyQualifiedName;
                    isMatch = true;
                }
                else if (currentNamespace == namespaceName)
                {
                    if (StringHelperMethods.IndexOf(line, qualifiedName, 0, true) > -1 || isOperator && StringHelperMethods.IndexOfText(TextMethods.RemoveWhitespace(line), TextMethods.RemoveWhitespace(qualifiedName), 0, true) > -1)
                    {
                        matchedName = qualifiedName;
                        isMatch = true;
                    }
                }

                // The match must be the header of a block and a method definition, which excludes
                // calls and other mentions of the name.
                if (!isMatch || !LineMethods.IsBlockHeader(line, codeLines, definitionIndex) || !MethodHeaderMethods.IsMethodDefinition(line, className, true))
                    continue;

                MethodHeaderMethods.GetParameterParts(line, out List<string> definitionTypes, out List<string> definitionNames, out List<string> definitionDefaults);
                // Overloads share a name, so the parameter types decide which definition belongs
                // to this declaration.
                if (!MethodHeaderMethods.HaveSameParameterTypes(parameterTypes, definitionTypes))
                    continue;

                // carry parameter names and default values over from the declaration
                string definitionParameters = "";
                int definitionOpenOffset = StringHelperMethods.IndexOf(line, "(", 0, true);
                int definitionCloseOffset = -1;
                if (definitionOpenOffset > -1)
                {
                    definitionCloseOffset = BracketMethods.GetClosingParenthesisOffset(line, definitionOpenOffset);
                    definitionParameters = BracketMethods.GetInnerText(line, definitionOpenOffset, definitionCloseOffset);
                }

                // Each definition parameter is kept as written. The declaration's name is appended
                // when the definition leaves it out, and the declaration's default value when the
                // definition has none, since defaults live only on the declaration in C++.
                if (parameterCount > 0 && definitionParameters.Trim().Length > 0)
                {
                    string mergedParameters = "";
                    string[] definitionParameterList = StringHelperMethods.Split(definitionParameters, ',', false);
                    for (int parameterIndex = 0; parameterIndex < definitionParameterList.Length; parameterIndex++)
                    {
                        if (parameterIndex > 0)
                            mergedParameters += ", ";

                        mergedParameters += definitionParameterList[parameterIndex].Trim();

                        if (parameterNames[parameterIndex].Length > 0 && definitionNames[parameterIndex].Length == 0)
                            mergedParameters = mergedParameters + " " + parameterNames[parameterIndex];

                        if (defaultValues[parameterIndex].Length > 0 && definitionDefaults[parameterIndex].Length == 0)
                            mergedParameters += defaultValues[parameterIndex];
                    }
                    line = TextMethods.ReplaceRange(line, definitionOpenOffset, 1 + definitionCloseOffset - definitionOpenOffset, "(" + mergedParameters + ")");
                }

                string definitionIndent = StringHelperMethods.GetLeadingSpace(line);
                // The header is removed, so definitionIndex now points at the first line that
                // followed it. Insertion starts right after the declaration line.
                codeLines.RemoveAt(definitionIndex);
                insertionIndex = lineIndex;

                // move the comments preceding the definition
                bool hasPrecedingComments = false;
                Stack<string> precedingComments = new Stack<string>();
                // Walks upward from the removed header. Ignorable lines are marked "ignore". Blank
                // lines and comments, except original-file notes and unavailability comments, are
                // pushed on a stack, re-indented and marked "ignore". The first other line stops
                // the walk. Popping then gives the comments in their top-to-bottom order; leading
                // blank lines collapse into one line break before the first comment.
                for (int previousIndex = definitionIndex - 1; previousIndex > -1; previousIndex--)
                {
                    if (MethodHeaderMethods.IsIgnorableLine(codeLines[previousIndex]))
                    {
                        codeLines[previousIndex] = "ignore";
                    }
                    else if (codeLines[previousIndex].Trim().Length == 0)
                    {
                        precedingComments.Push(codeLines[previousIndex]);
                        hasPrecedingComments = true;
                        codeLines[previousIndex] = "ignore";
                    }
                    else if (StringHelperMethods.StartsWith(codeLines[previousIndex], 0, CommentMethods.CommentPrefix, true, true))
                    {
                        string commentLine = codeLines[previousIndex];
                        if (!StringHelperMethods.StartsWith(commentLine, 0, CommentMethods.CommentPrefix + "Tangible Original File Option Start", true, true) && !StringHelperMethods.StartsWith(commentLine, 0, CommentMethods.CommentPrefix + "Tangible Original File Option End", true, true))
                        {
                            if (!UnavailabilityManager.IsUnavailabilityComment(commentLine))
                            {
                                commentLine = StringHelperMethods.AdjustIndent(commentLine, definitionIndent, declarationIndent);
                                precedingComments.Push(commentLine);
                                hasPrecedingComments = true;
                            }
                            codeLines[previousIndex] = "ignore";
                        }
                    }
                    else
                    {
                        if (!hasPrecedingComments)
                            break;

                        bool isLeading = true;
                        bool pendingBlankLine = false;
                        while (precedingComments.Count > 0)
                        {
                            if (App.CancelRequested)
                                return false;

                            string precedingLine = precedingComments.Pop();
                            if (isLeading)
                            {
                                if (precedingLine.Trim().Length == 0)
                                {
                                    pendingBlankLine = true;
                                    continue;
                                }
                                isLeading = false;
                            }

                            if (pendingBlankLine)
                            {
                                if (movedComments != null)
                                    movedComments.Append("\r\n");
                                pendingBlankLine = false;
                            }

                            if (movedComments != null)
                                movedComments.Append("\r\n" + precedingLine);
                        }
                        break;
                    }
                }

                // When the definition sat in the conditional window, the lines from the directive
                // up to the header's old position move into conditionalLines and are marked
                // "ignore" here.
                bool wasConditional;
                if (conditionStartIndex > -1)
                {
                    wasConditional = true;
                    if (conditionalLines != null)
                    {
                        for (int conditionalIndex = conditionStartIndex; conditionalIndex < definitionIndex; conditionalIndex++)
                        {
                            conditionalLines.Add(codeLines[conditionalIndex]);
                            codeLines[conditionalIndex] = "ignore";
                        }
                    }
                    conditionStartIndex = -1;
                }
                else
                {
                    wasConditional = false;
                }

                // move the body lines up to the declaration
                BraceCounter braceCounter = new BraceCounter();
                // Each step removes a body line at bodyLineIndex and inserts it at insertionIndex,
                // which lies above it. The removal shifts later lines up by one and the insertion
                // shifts them down by one, so the next body line is always at bodyLineIndex + 1.
                // The loop stops when the brace count closes or the list ends.
                int bodyLineIndex = definitionIndex - 1;
                bool reachedEnd = false;
                string movedLine;
                bool isComplete;
                do
                {
                    if (App.CancelRequested)
                        return false;

                    bodyLineIndex++;
                    if (bodyLineIndex > codeLines.Count - 1)
                    {
                        reachedEnd = true;
                        break;
                    }

                    movedLine = codeLines[bodyLineIndex].TrimEnd();
                    CommentMethods.ExtractTrailingComment(ref movedLine, out string movedComment);
                    movedLine = StringHelperMethods.AdjustIndent(movedLine, definitionIndent, declarationIndent);
                    // Only the first qualified name on each line is replaced with the bare method
                    // name.
                    movedLine = StringHelperMethods.ReplaceFirst(movedLine, matchedName, methodName, false, true);
                    codeLines.RemoveAt(bodyLineIndex);
                    insertionIndex++;

                    if (movedComment.Length > 0)
                        codeLines.Insert(insertionIndex, movedLine + " " + CommentMethods.CommentPrefix + movedComment);
                    else
                        codeLines.Insert(insertionIndex, movedLine);
                }
                while (!braceCounter.CountBraces(movedLine.Trim(), out isComplete) || !isComplete);

                // Separates the moved body from the following code with a blank line, unless a
                // blank line or a closing brace already follows.
                if (!reachedEnd && insertionIndex + 1 < codeLines.Count && codeLines[insertionIndex + 1].Trim().Length > 0 && codeLines[insertionIndex + 1].Trim() != "}" && codeLines[insertionIndex + 1].Trim() != "};")
                {
                    codeLines.Insert(insertionIndex + 1, "");
                }

                // Fixes the directive that closed the moved conditional: "#endif" is marked
                // "ignore", "#elif" becomes "#if" so its branch stands alone, and "#else" becomes
                // "#if !" with the remembered condition. removedConditional tells the caller that
                // one of these changes was made.
                if (wasConditional && bodyLineIndex < codeLines.Count)
                {
                    int nextCodeLineIndex = LineNavigation.GetNextCodeLineIndex(codeLines, bodyLineIndex);
                    if (nextCodeLineIndex > -1)
                    {
                        string nextCodeLine = codeLines[nextCodeLineIndex].Trim();
                        if (TextMethods.StartsWith(nextCodeLine, "#endif"))
                        {
                            removedConditional = true;
                            codeLines[nextCodeLineIndex] = "ignore";
                        }
                        else if (TextMethods.StartsWith(nextCodeLine, "#elif"))
                        {
                            removedConditional = true;
                            nextCodeLine = nextCodeLine.Replace("#elif", "#if");
                            codeLines[nextCodeLineIndex] = StringHelperMethods.GetLeadingSpace(codeLines[nextCodeLineIndex]) + nextCodeLine;
                        }
                        else if (TextMethods.StartsWith(nextCodeLine, "#else"))
                        {
                            removedConditional = true;
                            codeLines[nextCodeLineIndex] = StringHelperMethods.GetLeadingSpace(codeLines[nextCodeLineIndex]) + "#if ! " + condition;
                        }
                    }
                }

                line = StringHelperMethods.ReplaceFirst(line, matchedName, methodName, false, true);

                // Modifiers on the declaration that the definition lacks are carried over: static
                // and virtual go in front, sealed and override at the end.
                bool addStatic = StringHelperMethods.IndexOfWholeWord(code, LanguageKeywords.StaticKeyword, 0, true) > -1 && StringHelperMethods.IndexOfWholeWord(line, LanguageKeywords.StaticKeyword, 0, true) == -1;
                bool addVirtual = StringHelperMethods.IndexOfWholeWord(code, LanguageKeywords.VirtualKeyword, 0, true) > -1 && StringHelperMethods.IndexOfWholeWord(line, LanguageKeywords.VirtualKeyword, 0, true) == -1;
                bool addSealed = StringHelperMethods.IndexOfWholeWord(code, LanguageKeywords.SealedKeyword, 0, true) > -1 && StringHelperMethods.IndexOfWholeWord(line, LanguageKeywords.SealedKeyword, 0, true) == -1;
                bool addOverride = StringHelperMethods.IndexOfWholeWord(code, LanguageKeywords.OverrideKeyword, 0, true) > -1 && StringHelperMethods.IndexOfWholeWord(line, LanguageKeywords.OverrideKeyword, 0, true) == -1;

                string leadingModifiers = (addStatic ? LanguageKeywords.StaticKeyword + " " : "") + (addVirtual ? LanguageKeywords.VirtualKeyword + " " : "");

                if (isProperty)
                {
                    code = StringHelperMethods.GetLeadingSpace(code) + leadingModifiers + "__property " + line.Trim() + CommentMethods.CommentPrefix + trailingComment;
                }
                else
                {
                    // A pure specifier on the declaration, such as " = 0" in "virtual void f() =
                    // 0;", is kept after the definition header.
                    int pureSpecifierOffset = TextMethods.IndexOf(code, ") =");
                    string pureSpecifier = pureSpecifierOffset > -1 ? code.Substring(pureSpecifierOffset + 1).TrimEnd(';', ' ') : "";

                    code = StringHelperMethods.GetLeadingSpace(code) + leadingModifiers + line.Trim() + pureSpecifier;

                    // With original file names enabled, the header is tagged with the file the
                    // definition came from, the top of the tracked stack.
                    if (Options.Current.IncludeOriginalFileNames && fileOptions != null && fileOptions.Count > 0)
                        code = code + " " + CommentMethods.ConversionNotePrefix + "Method definition originates from: " + fileOptions.Peek();
                }

                if (addSealed)
                    code = code + " " + LanguageKeywords.SealedKeyword;

                if (addOverride)
                    code = code + " " + LanguageKeywords.OverrideKeyword;

                return true;
            }

            return false;
        }

        /// <summary>
        /// Runs the removers in order: noexcept, trailing const and volatile, C linkage and extern,
        /// then consteval. isConstMethod reports whether a trailing const or constexpr was removed.
        /// </summary>
        public static void RemoveUnavailableMethodModifiers(ref string code, string methodName, bool isDeclaration, bool suppressMessages, out bool isConstMethod)
        {
            RemoveNoexcept(ref code);
            RemoveConstAndVolatileModifiers(ref code, isDeclaration, suppressMessages, out isConstMethod);
            RemoveCLanguageMethodModifiers(ref code, methodName);

            int constevalOffset = StringHelperMethods.IndexOfWholeWord(code, "consteval ", 0, true);
            if (constevalOffset > -1)
            {
                code = code.Remove(constevalOffset, "consteval ".Length);
                UnavailabilityManager.AddNewMessage(ConversionLossReasons.ConstEvalMethod);
            }
        }

        /// <summary>
        /// Removes noexcept only when it ends the header: "noexcept", "noexcept;", "noexcept(expr)"
        /// or "noexcept(expr);". A ';' is kept. Trace: "void f() noexcept;" has noexcept at 9 and
        /// ';' at 17, so 8 characters are removed, giving "void f() ;". A noexcept followed by
        /// anything else is left alone and not reported.
        /// </summary>
        private static void RemoveNoexcept(ref string code)
        {
            int noexceptOffset = TextMethods.IndexOf(code, "noexcept");
            if (noexceptOffset == -1)
                return;

            int afterNoexceptOffset = noexceptOffset + "noexcept".Length;
            bool isTrailing = false;
            int lastRemovedOffset = -1;

            if (afterNoexceptOffset == code.Length)
            {
                isTrailing = true;
                lastRemovedOffset = code.Length - 1;
            }
            else
            {
                char nextCharacter = StringHelperMethods.NextNonSpaceCharacter(code, afterNoexceptOffset);
                if (nextCharacter == ';')
                {
                    isTrailing = true;
                    lastRemovedOffset = code.IndexOf(';', noexceptOffset) - 1;
                }
                else if (nextCharacter == '(')
                {
                    int openParenthesisOffset = code.IndexOf('(', noexceptOffset);
                    int closeParenthesisOffset = BracketMethods.GetClosingParenthesisOffset(code, openParenthesisOffset);
                    if (closeParenthesisOffset > -1)
                    {
                        if (closeParenthesisOffset == code.Length - 1)
                        {
                            isTrailing = true;
                            lastRemovedOffset = code.Length - 1;
                        }
                        else if (StringHelperMethods.NextNonSpaceCharacter(code, closeParenthesisOffset + 1) == ';')
                        {
                            isTrailing = true;
                            lastRemovedOffset = code.IndexOf(';', closeParenthesisOffset + 1) - 1;
                        }
                    }
                }
            }

            if (isTrailing)
            {
                code = code.Remove(noexceptOffset, 1 + lastRemovedOffset - noexceptOffset);
                UnavailabilityManager.AddNewMessage(ConversionLossReasons.NoEquivalentToNoExcept);
            }
        }

        private static void RemoveConstAndVolatileModifiers(ref string code, bool isDeclaration, bool suppressMessages, out bool isConstMethod)
        {
            isConstMethod = false;

            // "volatile const" is rewritten to "const volatile" so both orders are matched by a
            // single trailing check.
            code = StringHelperMethods.Replace(code, "volatile const", "const volatile", false, true);

            // The combined qualifier is handled first and returns early, so isConstMethod stays
            // false for it.
            if (RemoveTrailingModifier(ref code, "const volatile", isDeclaration, true))
            {
                if (!suppressMessages)
                    UnavailabilityManager.AddNewMessage(ConversionLossReasons.ConstVolatileMethodsNotAvailable);
                return;
            }

            // constexpr is tried only when no trailing const was found; it is not checked before a
            // pure specifier.
            isConstMethod = RemoveTrailingModifier(ref code, LanguageKeywords.ConstKeyword, isDeclaration, true) || RemoveTrailingModifier(ref code, "constexpr", isDeclaration, false);
            if (isConstMethod && !suppressMessages)
                UnavailabilityManager.AddNewMessage(ConversionLossReasons.ConstMethodsNotAvailable);

            bool isVolatileMethod = RemoveTrailingModifier(ref code, "volatile", isDeclaration, true);
            if (isVolatileMethod && !suppressMessages)
                UnavailabilityManager.AddNewMessage(ConversionLossReasons.VolatileMethodsNotAvailable);
        }

        /// <summary>
        /// Declarations end with ';', so the modifier is matched before ';' or, when
        /// checkPureSpecifier is set, before "=0;". Examples: "int get() const;" becomes "int
        /// get();", and "virtual int get() const = 0;" loses its last whole-word "const".
        /// Definitions have no ';', so the modifier must end the text.
        /// </summary>
        private static bool RemoveTrailingModifier(ref string code, string modifier, bool isDeclaration, bool checkPureSpecifier)
        {
            if (isDeclaration)
            {
                if (StringHelperMethods.EndsWith(code, code.Length - 1, modifier + ";", false, true))
                {
                    code = code.TrimEnd(';', ' ');
                    code = code.Substring(0, code.Length - modifier.Length).TrimEnd() + ";";
                    return true;
                }

                if (checkPureSpecifier && TextMethods.EndsWith(TextMethods.RemoveWhitespace(code), TextMethods.RemoveWhitespace(modifier + "=0;")))
                {
                    int modifierOffset = StringHelperMethods.LastIndexOfWholeWord(code, modifier, -1, true);
                    code = code.Remove(modifierOffset, modifier.Length);
                    StringHelperMethods.NormalizeSpacing(ref code);
                    return true;
                }

                return false;
            }

            if (StringHelperMethods.EndsWith(code, code.Length - 1, modifier, false, true))
            {
                code = code.Substring(0, code.Length - modifier.Length).TrimEnd();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Drops the four spellings of an extern "C" or "C++" linkage specifier, then a bare extern
        /// before the method name together with the space after it.
        /// </summary>
        private static void RemoveCLanguageMethodModifiers(ref string code, string methodName)
        {
            code = StringHelperMethods.Replace(code, LanguageKeywords.ExternKeyword + " \"C\" ", "", false, true);
            code = StringHelperMethods.Replace(code, LanguageKeywords.ExternKeyword + " \"c\" ", "", false, true);
            code = StringHelperMethods.Replace(code, LanguageKeywords.ExternKeyword + " \"C++\" ", "", false, true);
            code = StringHelperMethods.Replace(code, LanguageKeywords.ExternKeyword + " \"c++\" ", "", false, true);

            int methodNameStart = StringHelperMethods.IndexOfWholeWord(code, methodName, 0, true);

            if (methodNameStart > -1)
            {
                int externStart = StringHelperMethods.IndexOfWholeWord(code, LanguageKeywords.ExternKeyword, 0, true);

                if (externStart > -1 && externStart < methodNameStart)
                    code = code.Remove(externStart, LanguageKeywords.ExternKeyword.Length + 1);
            }
        }

        /// <summary>
        /// Trailing sealed or final becomes a leading sealed for C# or final for Java and is
        /// dropped for Python. Trailing override is moved to the front for C# and Java, and every
        /// "virtual " is removed because override already marks the method as virtual. Only an
        /// occurrence after the given ')' counts.
        /// </summary>
        private static void RemoveMethodModifiersIfFollowingCloseParenthesis(ref string code, int closeParenthesisIndex)
        {
            bool hasSealedModifier = StringHelperMethods.IndexOf(code, " " + LanguageKeywords.SealedKeyword, 0, true) > closeParenthesisIndex;
            bool hasFinalModifier = !hasSealedModifier && StringHelperMethods.IndexOf(code, " " + LanguageKeywords.FinalKeyword, 0, true) > closeParenthesisIndex;

            if (hasSealedModifier || hasFinalModifier)
            {
                if (hasSealedModifier)
                    code = StringHelperMethods.ReplaceFirst(code, " " + LanguageKeywords.SealedKeyword, "", false, true);
                else
                    code = StringHelperMethods.ReplaceFirst(code, " " + LanguageKeywords.FinalKeyword, "", false, true);

                if (App.ConvertingToCSharp)
                    code = StringHelperMethods.GetLeadingSpace(code) + LanguageKeywords.SealedKeyword + " " + code.Trim();
                else if (App.ConvertingToJava)
                    code = StringHelperMethods.GetLeadingSpace(code) + LanguageKeywords.FinalKeyword + " " + code.Trim();
            }

            if (StringHelperMethods.IndexOf(code, " " + LanguageKeywords.OverrideKeyword, 0, true) > closeParenthesisIndex)
            {
                code = StringHelperMethods.ReplaceFirst(code, " " + LanguageKeywords.OverrideKeyword, "", false, true);

                if (App.ConvertingToCSharp || App.ConvertingToJava)
                    code = StringHelperMethods.GetLeadingSpace(code) + LanguageKeywords.OverrideKeyword + " " + code.Trim();

                code = StringHelperMethods.Replace(code, LanguageKeywords.VirtualKeyword + " ", "", false, true);
            }
        }

        /// <summary>
        /// Removes up to two const and two constexpr keywords that come before the method name,
        /// such as those on a return type. methodNameOffset moves back by the total removed.
        /// Example: "const int f()" has f at 10; after removal it reads "int f()", the trimmed
        /// length drops from 13 to 7, and the offset becomes 4. The leading indent is restored each
        /// time.
        /// </summary>
        public static void RemoveLeadingConstModifiers(ref string code, ref int methodNameOffset)
        {
            string indent = StringHelperMethods.GetLeadingSpace(code);
            int originalLength = code.Trim().Length;

            for (int attempt = 1; attempt <= 2; attempt++)
            {
                int constOffset = StringHelperMethods.IndexOfWholeWord(code, LanguageKeywords.ConstKeyword, 0, true);
                if (constOffset <= -1 || constOffset >= methodNameOffset)
                    break;

                code = code.Remove(constOffset, LanguageKeywords.ConstKeyword.Length);
                StringHelperMethods.NormalizeSpacing(ref code);
                code = indent + code.TrimStart();
            }

            for (int attempt = 1; attempt <= 2; attempt++)
            {
                int constexprOffset = StringHelperMethods.IndexOfWholeWord(code, "constexpr", 0, true);
                if (constexprOffset <= -1 || constexprOffset >= methodNameOffset)
                    break;

                code = code.Remove(constexprOffset, "constexpr".Length);
                StringHelperMethods.NormalizeSpacing(ref code);
                code = indent + code.TrimStart();
            }

            if (originalLength > code.Trim().Length)
                methodNameOffset -= originalLength - code.Trim().Length;
        }

        /// <summary>
        /// Strips explicit template arguments written right before the parameter list, so "void
        /// f&lt;int&gt;(int)" becomes "void f(int)". The spaceship operator "&lt;=&gt;" is
        /// excluded, since its '&gt;' also precedes '('. Returns whether anything was removed.
        /// </summary>
        public static bool RemoveTemplateSpecialization(ref string code, int openParenthesisOffset)
        {
            if (StringHelperMethods.PreviousNonSpaceCharacter(code, openParenthesisOffset - 1) == '>' && !StringHelperMethods.EndsWith(code, openParenthesisOffset - 1, "<=>", true, true))
            {
                int closeAngleBracketOffset = code.LastIndexOf('>', openParenthesisOffset);
                int openAngleBracketOffset = BracketMethods.GetMatchingOpenOffset(code, closeAngleBracketOffset);
                if (openAngleBracketOffset > -1)
                {
                    code = code.Remove(openAngleBracketOffset, 1 + closeAngleBracketOffset - openAngleBracketOffset);
                    UnavailabilityManager.AddNewMessage(ConversionLossReasons.CPlusTemplateSpecializationIsRemoved);
                    return true;
                }
            }

            return false;
        }

        public static void RemoveRestrictKeywords(ref string code, int closeParenthesisOffset)
        {
            foreach (string restrictKeyword in _restrictKeywords)
            {
                // A keyword is removed only when it comes right after the ')' and the line does
                // not end with it.
                if (StringHelperMethods.StartsWith(code, closeParenthesisOffset + 1, restrictKeyword, true, true) && !StringHelperMethods.EndsWith(code, code.Length - 1, restrictKeyword, true, true))
                {
                    int keywordOffset = TextMethods.IndexOf(code, restrictKeyword, closeParenthesisOffset + 1);
                    code = code.Remove(keywordOffset, restrictKeyword.Length);
                }
            }
        }

        /// <summary>
        /// Converts K&amp;R style parameter declarations that follow the parameter name list.
        /// </summary>
        public static void ConvertOldStyleParameterDeclarations(ref string code, ref LineType lineType, List<string> codeLines, int lineIndex)
        {
            if (lineType != LineType.MethodHeaderDeclaration && lineType != LineType.APIDeclaration)
                return;

            if (!TextMethods.EndsWith(code, ';'))
                return;

            char characterBeforeSemicolon = StringHelperMethods.PreviousNonSpaceCharacter(code, code.Length - 2);
            if (characterBeforeSemicolon == ')' || characterBeforeSemicolon == '}')
                return;

            int closeParenthesisOffset = code.LastIndexOf(')');
            if (closeParenthesisOffset == -1)
                return;

            string codeWithoutSemicolon = code.TrimEnd().TrimEnd(';', ' ');
            if (TextMethods.EndsWith(codeWithoutSemicolon, LanguageKeywords.SealedKeyword))
                return;
            if (TextMethods.EndsWith(codeWithoutSemicolon, LanguageKeywords.OverrideKeyword))
                return;

            int openParenthesisOffset = BracketMethods.GetMatchingOpenOffset(code, closeParenthesisOffset);
            if (openParenthesisOffset == -1)
                return;

            string parameterList = BracketMethods.GetBracketContents(code, openParenthesisOffset, closeParenthesisOffset);
            if (parameterList.Length == 0)
                return;

            string[] parameterNames = StringHelperMethods.Split(parameterList, ',', false);
            foreach (string parameterName in parameterNames)
            {
                // Each entry must be a lone identifier; a typed prototype such as "f(int a)"
                // returns unchanged.
                if (WordMethods.GetIdentifierAt(parameterName, 0) != parameterName.Trim())
                    return;
            }

            List<int> declarationLineIndexes = new List<int>();
            Dictionary<string, string> parameterTypes = new Dictionary<string, string>();
            AddOldStyleParameterDeclaration(parameterTypes, code.Substring(closeParenthesisOffset + 1).TrimStart());

            bool canRemoveLines = true;
            int declarationIndex = lineIndex;
            // Each following code line ending in ';' counts as one more declaration; the first
            // line that does not, usually the opening brace, ends the scan.
            while ((declarationIndex = LineNavigation.FindNextCodeLine(codeLines, declarationIndex + 1, true)) > -1)
            {
                if (App.CancelRequested)
                    return;

                // A preceding "#if" is collected for removal. When the line before is "#endif" and
                // an "#elif" or "#else" lies between the header and here, alternative branches
                // exist, so no lines are removed at all.
                if (declarationIndex > lineIndex + 1)
                {
                    int precedingIndex = declarationIndex - 1;
                    if (StringHelperMethods.StartsWith(codeLines[declarationIndex - 1], 0, "#if", true, true))
                    {
                        declarationLineIndexes.Add(declarationIndex - 1);
                        precedingIndex--;
                    }

                    if (codeLines[precedingIndex].Trim() == "#endif")
                    {
                        for (int branchIndex = lineIndex + 1; branchIndex < precedingIndex; branchIndex++)
                        {
                            if (StringHelperMethods.StartsWith(codeLines[branchIndex], 0, "#elif", true, true) || StringHelperMethods.StartsWith(codeLines[branchIndex], 0, "#else", true, true))
                            {
                                canRemoveLines = false;
                                break;
                            }
                        }
                    }
                }

                string declarationLine = codeLines[declarationIndex].TrimEnd();

                // An "#elif" or "#else" branch is skipped entirely, counting nested "#if" lines,
                // up to its matching "#endif". All of it is collected for removal and scanning
                // resumes on the line after.
                if (StringHelperMethods.StartsWith(declarationLine, 0, "#elif", true, true) || StringHelperMethods.StartsWith(declarationLine, 0, "#else", true, true))
                {
                    declarationLineIndexes.Add(declarationIndex);
                    int nestingLevel = 0;
                    for (int skippedIndex = declarationIndex + 1; skippedIndex < codeLines.Count; skippedIndex++)
                    {
                        if (StringHelperMethods.StartsWith(codeLines[skippedIndex], 0, "#if", true, true))
                        {
                            nestingLevel++;
                        }
                        else if (StringHelperMethods.StartsWith(codeLines[skippedIndex], 0, "#endif", true, true))
                        {
                            if (nestingLevel == 0)
                            {
                                declarationIndex = skippedIndex + 1;
                                declarationLine = codeLines[declarationIndex].TrimEnd();
                                declarationLineIndexes.Add(skippedIndex);
                                break;
                            }
                            nestingLevel--;
                        }
                        declarationLineIndexes.Add(skippedIndex);
                    }
                }

                if (!TextMethods.EndsWith(declarationLine, ';'))
                    break;

                AddOldStyleParameterDeclaration(parameterTypes, declarationLine);

                if (canRemoveLines)
                    declarationLineIndexes.Add(declarationIndex);
            }

            // Equal counts plus a lookup of each name ensure every listed parameter was declared;
            // one unknown name leaves the code unchanged.
            if (parameterTypes.Count == parameterNames.Length)
            {
                string typedParameters = "";
                for (int parameterIndex = 0; parameterIndex < parameterNames.Length; parameterIndex++)
                {
                    if (parameterIndex > 0)
                        typedParameters += ", ";

                    string parameterName = parameterNames[parameterIndex].Trim();
                    if (!parameterTypes.TryGetValue(parameterName, out string parameterType))
                        return;

                    // Stored types keep their trailing space or pointer marks, for example "int "
                    // or "char *", so plain concatenation yields "int a".
                    typedParameters = typedParameters + parameterType + parameterName;
                }

                code = code.Substring(0, closeParenthesisOffset + 1);
                code = TextMethods.ReplaceRange(code, openParenthesisOffset + 1, closeParenthesisOffset - openParenthesisOffset - 1, typedParameters);

                if (canRemoveLines)
                {
                    foreach (int declarationLineIndex in declarationLineIndexes)
                        codeLines[declarationLineIndex] = "ignore";
                }

                lineType = LineType.MethodHeader;
            }
        }

        /// <summary>
        /// Records name-to-type pairs from one declaration line, stopping at the first name already
        /// present. Trace for "char *a, **b, c;": the first declarator gives "a" with "char *". The
        /// following declarators take their leading '*', '&amp;' and spaces onto the base type
        /// "char", giving "b" as "char** " and "c" as "char ".
        /// </summary>
        private static void AddOldStyleParameterDeclaration(Dictionary<string, string> parameterTypes, string declarationLine)
        {
            string declaration = declarationLine.Trim().TrimEnd(';', ' ');
            int commaOffset = declaration.IndexOf(',');

            if (commaOffset > -1)
            {
                string firstDeclarator = declaration.Substring(0, commaOffset).TrimEnd();
                string firstName = WordMethods.GetTrailingIdentifier(firstDeclarator, -1);
                string typeName = firstDeclarator.Substring(0, firstDeclarator.Length - firstName.Length);

                string firstPointerSuffix = "";
                // Peels '*', '&' and spaces off the end of the first declarator's type, so the
                // base type can be shared with later declarators, which have their own pointer
                // marks.
                for (int characterIndex = typeName.Length - 1; characterIndex > 0; characterIndex--)
                {
                    char character = typeName[characterIndex];
                    if (character != '*' && character != '&' && character != ' ')
                        break;
                    firstPointerSuffix = character + firstPointerSuffix;
                }
                typeName = typeName.Substring(0, typeName.Length - firstPointerSuffix.Length);

                if (parameterTypes.ContainsKey(firstName))
                    return;
                parameterTypes.Add(firstName, typeName + firstPointerSuffix);

                foreach (string declarator in StringHelperMethods.Split(declaration.Substring(commaOffset + 1), ',', false))
                {
                    string pointerPrefix = "";
                    for (int characterIndex = 0; characterIndex < declarator.Length; characterIndex++)
                    {
                        char character = declarator[characterIndex];
                        if (character != '*' && character != '&' && character != ' ')
                            break;
                        pointerPrefix = character + pointerPrefix;
                    }

                    string name = declarator.TrimStart('*', '&', ' ');
                    if (parameterTypes.ContainsKey(name))
                        return;
                    parameterTypes.Add(name, typeName + pointerPrefix);
                }
                return;
            }

            string parameterName = WordMethods.GetTrailingIdentifier(declaration, -1);
            string parameterType = declaration.Substring(0, declaration.Length - parameterName.Length);
            if (parameterTypes.ContainsKey(parameterName))
                return;
            parameterTypes.Add(parameterName, parameterType);
        }

        /// <summary>
        /// When the selected expression is std::initializer_list, unqualified if a using
        /// declaration brought the name in, the contents of the line's first brackets are returned
        /// as initializerListCode and the type is replaced by the mapped vector type in both code
        /// and selectedExpression. Returns true only in that case.
        /// </summary>
        public static bool ConvertMethodInitializerListIfNeeded(ref string code, out bool isInitializerList, out string initializerListCode, ref string selectedExpression, string fullLineOfCode)
        {
            isInitializerList = false;
            initializerListCode = "";

            if (MethodHeaderMethods.IsUsingDeclared("initializer_list"))
            {
                selectedExpression = StringHelperMethods.Replace(selectedExpression, "initializer_list", "std::initializer_list", true, true);
            }

            if (selectedExpression == "std::initializer_list")
            {
                isInitializerList = true;
                initializerListCode = BracketMethods.GetBracketContents(fullLineOfCode, 0);

                string vectorTypeName = StlTypeMapping.GetReplacement(StlContainer.STLVector);

                code = code.Replace("std::initializer_list", vectorTypeName);
                selectedExpression = vectorTypeName;

                return true;
            }

            return false;
        }

        /// <returns>
        /// Whether local type definitions were moved after the method
        /// </returns>
        public static bool MoveLocalTypeDefinitionsAfterMethod(List<string> codeLines, int methodLineIndex)
        {
            string methodIndent = StringHelperMethods.GetLeadingSpace(codeLines[methodLineIndex]);
            bool moved = false;
            List<string> movedLines = new List<string>();
            BraceCounter braceCounter = new BraceCounter();
            int methodEndIndex = -1;

            for (int lineIndex = methodLineIndex + 1; lineIndex < codeLines.Count; lineIndex++)
            {
                string line = codeLines[lineIndex];
                if (StringHelperMethods.StartsWith(line, 0, CommentMethods.ConversionNotePrefix, true, true))
                    continue;

                CommentMethods.ExtractTrailingComment(ref line, out _);

                // A true result with isComplete set means the method's closing brace was reached,
                // which fixes where the moved types are inserted.
                if (braceCounter.CountBraces(line.Trim(), out bool isComplete))
                {
                    if (!isComplete)
                        continue;

                    methodEndIndex = lineIndex;
                    break;
                }

                if (!LineMethods.IsBlockHeader(line, codeLines, lineIndex, out int openBraceLineIndex))
                    continue;

                bool isClass = MethodHeaderMethods.IsClassDefinition(line);
                bool isStruct = !isClass && MethodHeaderMethods.IsStructDefinition(line);
                bool isEnum = !isClass && !isStruct && MethodHeaderMethods.IsEnumDefinition(line);
                bool isUnion = !isClass && !isStruct && !isEnum && MethodHeaderMethods.IsUnionDefinition(line);

                if (!(isClass || isStruct || isEnum || isUnion))
                    continue;

                int closeBraceLineIndex = LineMethods.GetClosingBraceLineIndex(codeLines, openBraceLineIndex);
                if (closeBraceLineIndex <= -1)
                    continue;

                // variables declared after the type definition keep their type
                if (!TextMethods.EndsWith(codeLines[closeBraceLineIndex].TrimEnd('\r'), ';'))
                {
                    string typePrefix;
                    if (isClass)
                        typePrefix = MethodHeaderMethods.GetTypeDeclarationPrefix(line, LanguageKeywords.ClassKeyword);
                    else if (isStruct)
                        typePrefix = MethodHeaderMethods.GetTypeDeclarationPrefix(line, LanguageKeywords.StructKeyword);
                    else if (isEnum)
                        typePrefix = MethodHeaderMethods.GetTypeDeclarationPrefix(line, LanguageKeywords.EnumKeyword);
                    else
                        typePrefix = MethodHeaderMethods.GetTypeDeclarationPrefix(line, "union");

                    codeLines[closeBraceLineIndex + 1] = StringHelperMethods.GetLeadingSpace(codeLines[closeBraceLineIndex + 1]) + typePrefix + " " + codeLines[closeBraceLineIndex + 1].TrimStart();
                }

                string typeIndent = StringHelperMethods.GetLeadingSpace(line);
                moved = true;
                for (int typeLineIndex = lineIndex; typeLineIndex <= closeBraceLineIndex; typeLineIndex++)
                {
                    string typeLine = StringHelperMethods.AdjustIndent(codeLines[typeLineIndex], typeIndent, methodIndent);
                    movedLines.Add(typeLine);
                    codeLines[typeLineIndex] = "ignore";
                }
            }

            if (moved && methodEndIndex > -1)
            {
                // Each insertion goes one line below the previous one, so the blank line comes
                // first and the moved lines keep their order.
                int insertOffset = 1;
                codeLines.Insert(methodEndIndex + insertOffset, "");
                foreach (string movedLine in movedLines)
                {
                    insertOffset++;
                    codeLines.Insert(methodEndIndex + insertOffset, movedLine);
                }
            }

            return moved;
        }
    }
}
