/*
 * Scans C++ source text line by line to classify declarations and record what they declare. The
 * types and members go into shared registries that later conversion to C#, Java or Python reads.
 * AcquireSourceData is the driver and runs once per AcquisitionPass. Each time, it tracks brace
 * depth, namespaces, preprocessor branches, enum bodies and access sections. GetStatementType and
 * many small string helpers decide what each line is, and TypeRegistry, Scope, GlobalMembers or
 * UsingDirectives store the result for the current pass. Scope.Instance and UsingDirectives are
 * reset at the start of every call, so the calls for a file must not interleave. The remaining
 * helpers parse parameter lists, method, class and enum names, template headers, iterator loops
 * and type-name mappings between the source and the target language.
 */
using System.Collections.Generic;

internal static partial class DeclarationAnalysis
{
    /// <summary>
    /// Set to true during the ClassStructAndNamespaceNames pass when a non-static operator member
    /// (header or declaration) is turned into a named method. Only ResetOperatorMethodFound clears
    /// it, so the flag carries over between AcquireSourceData calls until reset.
    /// </summary>
    public static bool OperatorMethodFound { get; private set; }

    #region General
    /// <summary>
    /// Clears the flag so that a new run only reports operator methods it finds itself.
    /// </summary>
    public static void ResetOperatorMethodFound()
    {
        OperatorMethodFound = false;
    }

    /// <summary>
    /// Builds target-language import lines for C++20 module imports. For each "import " that starts
    /// a line, it takes the text up to the next ';'. If that is a plain valid name with an entry in
    /// moduleTranslations, it appends "\r\n" plus the translation. Example: "import geometry;" with
    /// geometry mapped to "using Geometry;" yields "\r\nusing Geometry;". With no matches the
    /// result is an empty string.
    /// </summary>
    public static string GetModuleImports(string source, System.Collections.Generic.IReadOnlyDictionary<string, string> 
        moduleTranslations)
    {
        string imports = "";
        // The search starts at index + 1, so starting from -1 makes the first search begin at
        // position 0, and every later search begins just past the previous hit.
        int index = -1;
        while ((index = StringExt.IndexOfText(source, "import ", index + 1)) > -1)
        {
            // An "import " at position 0 needs no check; elsewhere only whitespace may come before
            // it on its line, or the hit is skipped as part of other code.
            if (index > 0)
            {
                // Only "\r\n" is looked for as a line break here, searching backwards from the
                // hit.
                int newLineIndex = StringExt.LastIndexOfText(source, "\r\n", index);
                if (newLineIndex == -1)
                {
                    // No line break before the hit means the whole prefix of the source must be
                    // blank.
                    if (source.Substring(0, index).Trim().Length > 0)
                        continue;
                }
                else
                {
                    int lineIndex = newLineIndex + "\r\n".Length;
                    if (source.Substring(lineIndex, index - lineIndex).Trim().Length > 0)
                        continue;
                }
            }

            int startIndex = index + "import ".Length;
            int endIndex = source.IndexOf(';', startIndex);
            // If no ';' follows this hit, none follows any later hit either, so the scan stops
            // instead of continuing.
            if (endIndex == -1)
                break;
            string moduleName = source.Substring(startIndex, endIndex - startIndex).Trim();

            // Header-unit imports such as "import <vector>;" are skipped, and the dictionary
            // lookup uses the exact trimmed module name.
            if (!StringExt.StartsWithChar(moduleName, '<') && Identifiers.IsValidName(moduleName) && moduleTranslations.ContainsKey(moduleName))
                imports += "\r\n" + moduleTranslations[moduleName];
        }

        return imports;
    }

    /// <summary>
    /// Accepts "std::optional", "std.optional", or a bare "optional" when the std namespace is
    /// assumed. The comparison is exact, so "std::optional&lt;int&gt;" returns false.
    /// </summary>
    public static bool IsOptionalType(string typeName)
    {
        // Dots become "::" so that names already rewritten by IsValueType (which turns "::" into
        // ".") still match the std form.
        typeName = typeName.Replace(".", "::");

        if (IsStdType(typeName, "optional"))
            return true;

        return false;
    }

    /// <summary>
    /// Decides whether a snippet is a run of statements (true) or contains declarations (false).
    /// Lines are checked in order and the first decisive line returns. Blank, one-character and
    /// undecided lines are passed over, so an empty snippet or one with no decisive line yields
    /// true.
    /// </summary>
    public static bool IsStatementFragment(string code)
    {
        System.Collections.Generic.List<string> lines = new System.Collections.Generic.List<string>(TextUtil.SplitLines(code));
        for (int i = 0; i < lines.Count; i++)
        {
            // Lines may still end in '\r' if the split kept it, so it is removed before the
            // general trim.
            string line = lines[i].TrimEnd('\r').Trim();
            // Single characters such as "{", "}" or ";" say nothing about the kind of code, so
            // they never decide the result.
            if (line.Length <= 1)
                continue;

            // Preprocessor lines decide only for #include, which marks file-level code; other
            // directives are ignored.
            if (line[0] == '#')
            {
                if (StringExt.StartsWithText(line, "#include"))
                    return false;
            }
            else
            {
                // A leading '[' is an attribute, which belongs to a declaration.
                if (line[0] == '[')
                    return false;

                if (IsTemplateDeclaration(line))
                    return false;

                // Lines that begin with the skip marker are passed over entirely, so they cannot
                // decide the result.
                if (!StringExt.StartsWithText(line, 
                    SpecifierParser.SkipMarker))
                {
                    // A public:, private: or protected: label means class-body code.
                    if (ContainsAccessLabel(line))
                        return false;

                    // if, for, while, switch, catch, else, do or try lines are statements.
                    if (IsControlStatement(line))
                        return true;

                    string invocation;
                    // Declaration specifiers are stripped first so they do not hide the real start
                    // of the line; the extracted text is not used here.
                    SpecifierParser.Extract(ref line, out invocation);

                    // The flag is computed from the line and the lines after it. When set, it
                    // skips the auto, function-pointer, using and cout shortcuts below and is
                    // passed on to GetStatementType.
                    bool isLambda = LineSearch.IsLambda(line, lines, i);
                    if (!isLambda)
                    {
                        // "auto x = ..." is a local variable, so it counts as a statement.
                        if (StringExt.StartsWithText(line, 
                            Keywords.Auto + " "))
                        {
                            return true;
                        }
                        else if (IsFunctionPointerDeclaration(line))
                        {
                            return false;
                        }
                        else if (StringExt.StartsWithText(line, 
                            "using"))
                        {
                            return false;
                        }
                        else if (StringExt.StartsWithText(line, 
                            "std::cout") || StringExt.StartsWithText(line, "cout"))
                        {
                            return true;
                        }
                    }

                    // An empty block name and no pending parent are passed, so constructor names
                    // are not recognised and "name = value;" is classed as Other.
                    StatementType statementType = GetStatementType(line, isLambda, "", lines, i, false, "");
                    // Something like "draw(a, b);" parses as a method declaration. It still counts
                    // as a call (true) unless one of its arguments itself parses as a variable
                    // declaration, which marks a real prototype.
                    if (statementType == StatementType.MethodHeaderDeclaration &&
                        !isLambda &&
                        StringExt.EndsWithText(line, ");"))
                    {
                        // Despite its name, this variable holds the '(' that matches the last ')'.
                        int closeParenIndex = Brackets.FindOpening(line, line.LastIndexOf(')'));

                        if (closeParenIndex > -1)
                        {
                            string parameterList = Brackets.GetContents(line, closeParenIndex);

                            // An empty list such as "f();" does not return here. Its statement
                            // type is neither a field nor Other, so the check below returns false.
                            if (parameterList.Length > 0)
                            {
                                foreach (string parameter in TextUtil.SplitOutsideBrackets(parameterList, ',', 
                                    false))
                                {
                                    bool parameterIsMissingType, isAuto;
                                    if (DeclarationParser.IsVariableDeclaration(parameter.Trim() + ";", out parameterIsMissingType, out isAuto))
                                    {
                                        return false;
                                    }
                                }
                                return true;
                            }
                        }
                    }

                    // Fields marked static return false. Otherwise, a field with a single '='
                    // returns false only if the name right before the '=' (or before its array
                    // brackets) is qualified. Any other field lets the scan go on to the next
                    // line.
                    if (statementType == StatementType.FieldDeclaration)
                    {
                        if (TextUtil.IndexOfWord(line, Keywords.Static, 
                            0, true) > -1)
                        {
                            return false;
                        }

                        int assignmentOpIndex = line.IndexOf('=');
                        // Checking the next character excludes "==" comparisons from being taken
                        // as initialisations.
                        if (assignmentOpIndex > -1 && line[assignmentOpIndex + 1] != '=')
                        {
                            string type;

                            // For "int grid[3] = {...}" the '[' matching the ']' before '=' is
                            // found, and the qualified name just before it ("grid") is checked.
                            if (TextUtil.PreviousNonSpaceCharacter(line, assignmentOpIndex - 1) == ']')
                            {
                                int arrayStartIndex = line.LastIndexOf(']', assignmentOpIndex - 1);
                                int arrayEndIndex = Brackets.FindOpeningSquare(line, arrayStartIndex);
                                if (arrayEndIndex > -1)
                                {
                                    type = Identifiers.GetQualifiedNameEndingAt(line.Substring(0, arrayEndIndex), -1);
                                }
                                else
                                {
                                    // An unmatched ']' ends the analysis early with true.
                                    return true;
                                }
                            }
                            else
                            {
                                type = Identifiers.GetQualifiedNameEndingAt(line.Substring(0, assignmentOpIndex), -1);
                            }

                            // A qualified name such as "Counter::total = 0;" defines a class
                            // member outside its class, so the snippet is not a plain statement
                            // run.
                            if (type.Contains("::"))
                                return false;
                        }
                    }
                    else if (statementType != StatementType.Other)
                    {
                        return false;
                    }
                }
            }
        }

        // Reached when no line was decisive, including for an empty snippet.
        return true;
    }

    /// <summary>
    /// Word search for the three access labels, each followed directly by ':'. The quick ':' test
    /// skips the word searches for most lines.
    /// </summary>
    private static bool ContainsAccessLabel(string line)
    {
        if (line.IndexOf(':') == -1)
            return false;

        if (TextUtil.IndexOfWord(line, Keywords.Public + ":", 0, true) > -1 || 
            TextUtil.IndexOfWord(line, Keywords.Private + ":", 0, true) > -1 ||
            TextUtil.IndexOfWord(line, Keywords.Protected + ":", 0, true) > -1)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Walks every line of one file once for the given pass and registers what it declares. The
    /// ClassStructAndNamespaceNames pass records types, forward declarations, friends, delegates,
    /// static methods and operator renames. The Members pass records members, fields, methods, enum
    /// constants, global functions and thrown types. The BaseClassMembers pass copies inherited
    /// members into derived types. An error on one line is swallowed so the rest of the file is
    /// still processed, and cancellation stops the walk.
    /// </summary>
    public static void AcquireSourceData(string code, AcquisitionPass 
        pass, bool passThrough, bool registerGlobalMembers, string fileName)
    {
        bool shouldTraceMethodTime = Tracing.TraceMethodTime;
        // The start tick is read unconditionally; the elapsed time is only written in the finally
        // block when tracing is on.
        int startTime = System.Environment.TickCount;

        System.Collections.Generic.List<string> lines = 
            new System.Collections.Generic.List<string>(TextUtil.SplitLines(code));

        // The two flags follow the process-only marker comments: inside a region, anonymous types
        // and enums are treated as erased instead of numbered.
        bool processOnlyRegion = false;
        bool processOnlySuspended = false;

        // While passThroughLocal is true, lines belong to a body that is skipped except for throw
        // statements. passThroughCounter counts the brace levels of that body: it starts at 1 when
        // the caller is already inside a body.
        bool passThroughLocal = passThrough;
        int passThroughCounter;
        if (passThrough)
            passThroughCounter = 1;
        else
            passThroughCounter = 0;

        // Anonymous types are numbered per kind and per call. The first unnamed class is
        // "AnonymousClass", the second "AnonymousClass2", and so on; unions share the struct
        // counter.
        int anonymousClassesFoundCount = 0, anonymousStructsFoundCount = 0, 
            emptyEnumAsParametersFoundCount = 0;

        // Tracks brace depth inside a class, struct, union or enum body so the closing brace at
        // depth zero can end the type.
        BraceCounter 
            classStructOrFunctionBodyBraceCounter = new BraceCounter();
        // Holds the name of a type whose body just closed without "};" (for example "} point;"),
        // so the next field declaration can use it as its type; cleared by any other statement
        // kind.
        string pendingClassStructParentClassName = "";
        // Template parameter names from the latest "template<...>" line; the next type or method
        // header consumes them and resets this to null.
        System.Collections.Generic.List<string> namespaceContainer = null;
        string templateParameterList = "";
        string namespaceName = "";

        BraceCounter 
            namespaceBodyBraceCounter = new BraceCounter();
        // One entry per open #if. Tracked conditions store a scope snapshot so #else/#elif can
        // switch branches; untracked ones push null to keep the push/pop count balanced.
        System.Collections.Generic.Stack<Scope> ifStatementStack = 
            new System.Collections.Generic.Stack<Scope>();

        bool isUnscopedEnum = false;
        bool insideEnumBody = false;
        string enumName = "";
        // Scope.Instance is a shared singleton, so it is reset here before any line is read; the
        // flag passed to Reset is true.
        Scope.Instance.Reset(true);

        InheritanceKind 
            privateOrPublicInheritance = InheritanceKind.NotApplicable;

        // Holds the access level of each open class or struct; the top entry is the one in force,
        // and it is restored when a nested type closes.
        System.Collections.Generic.Stack<string> currentClassStructOrNamespacePrivacyContext = 
            new System.Collections.Generic.Stack<string>();
        string currentClassStructOrNamespacePrivacy = "";

        // Using directives are collected per call, so entries from a previous file or pass do not
        // leak in.
        UsingDirectives.Clear();

        try
        {
            // Only the Members pass lets the preprocessor rewrite the line list in place before
            // the walk.
            if (pass == AcquisitionPass.Members)
                SourcePreprocessor.Prepare(lines);

            for (int i = 0; i < lines.Count; i++)
            {
                // Returning here still runs the finally block, so timing is recorded for cancelled
                // runs too.
                if (App.CancelRequested)
                    return;

                string line = lines[i].TrimEnd('\r');

                try
                {
                    // A separate copy of i is handed by reference to converters so they can move
                    // through lines without moving the main loop index.
                    int loopIndex = i;

                    // Lines replaced by the literal "ignore" are placeholders left in the list and
                    // are skipped.
                    if (line == "ignore")
                        continue;

                    ConversionState.OriginalLine = line;
                    if (shouldTraceMethodTime)
                    {
                        Tracing.TraceLine(line, "AcquireSourceData(" + pass.ToString() + ")", 
                            fileName, false);
                    }

                    if (line.Trim().Length == 0)
                        continue;

                    // The marker state machine: Start turns the region on, Suspend Start turns it
                    // off and marks it suspended, Suspend End turns it back on only if suspended,
                    // and End turns it off. The marker line itself then continues through the
                    // normal checks.
                    if (!processOnlyRegion && StringExt.EndsWithText(line, "Tangible Process Only Start"))
                    {
                        processOnlyRegion = true;
                    }
                    else if (processOnlySuspended && StringExt.EndsWithText(line, "Tangible Process Only Suspend End"))
                    {
                        processOnlySuspended = false;
                        processOnlyRegion = true;
                    }
                    else if (processOnlyRegion && StringExt.EndsWithText(line, "Tangible Process Only End"))
                    {
                        processOnlyRegion = false;
                    }
                    else if (processOnlyRegion && line.EndsWith("Tangible Process Only Suspend Start"))
                    {
                        processOnlyRegion = false;
                        processOnlySuspended = true;
                    }

                    // Lines starting with the skip marker are dropped before any state is changed.
                    if (TextUtil.StartsWithToken(line, 0, SpecifierParser.SkipMarker, true, true))
                        continue;

                    // Per-line context is cleared before the line is interpreted so values from
                    // the previous line do not carry over.
                    LineContext.Reset();

                    // Preprocessor lines never reach the declaration logic. "#if", "#ifdef" and
                    // "#ifndef" all start with "#if" and push an entry. "#else" and "#elif" switch
                    // branch only for tracked conditions, and "#endif" pops.
                    if (TextUtil.StartsWithToken(line, 0, '#', true))
                    {
                        if (StringExt.StartsWithText(
                            line.TrimStart(), "#if"))
                        {
                            if (DeclarationParser.IsTrackedCondition(lines, i + 1))
                                ifStatementStack.Push(Scope.Instance.Snapshot);
                            else
                                ifStatementStack.Push(null);
                        }
                        else if (StringExt.StartsWithText(
                            line.TrimStart(), "#else") || StringExt.StartsWithText(
                                line.TrimStart(), "#elif"))
                        {
                            if (ifStatementStack.Count > 0 && ifStatementStack.Peek() != null)
                            {
                                Scope.SwitchConditionalBranch(ifStatementStack);
                            }
                        }
                        else if (StringExt.StartsWithText(
                            line.TrimStart(), "#endif") && ifStatementStack.Count > 0)
                        {
                            ifStatementStack.Pop();
                        }
                        continue;
                    }

                    string declSpecifierList;
                    // Specifiers are pulled off the line first. The list is kept, because a
                    // __property header later moves it into the header conversion.
                    SpecifierParser.Extract(ref line, out declSpecifierList);

                    ConversionState.CurrentLine = line;

                    // Using lines reset pending template parameters and record "using namespace
                    // X;". In the first pass a using alias may be rewritten into a line that
                    // continues below; otherwise the line is skipped.
                    if (TextUtil.StartsWithToken(line, 0, "using ", true, true))
                    {
                        namespaceContainer = null;

                        if (TextUtil.StartsWithToken(line, 0, "using namespace ", true, true))
                            UsingDirectives.AddNamespace(line.Trim().Substring("using namespace".Length).Trim().TrimEnd(';').TrimEnd());

                        bool usingConverted = false;
                        if (pass == AcquisitionPass.ClassStructAndNamespaceNames)
                        {
                            usingConverted = UsingDeclarations.TryConvert(ref line, line.Trim().Substring("using".Length).Trim().TrimEnd(';').TrimEnd());
                        }

                        if (!usingConverted)
                            continue;
                    }

                    bool containsTypedef = false;
                    bool missingConceptTypename = false;
                    // Simple typedefs without '(' are skipped. Function-pointer typedefs are
                    // normalised and continue as delegate declarations, with the flag noting a
                    // missing typename.
                    if (TextUtil.StartsWithToken(line, 0, "typedef ", true, true))
                    {
                        if (line.IndexOf('(') == -1 && StringExt.EndsWithChar(line, ';'))
                            continue;
                        containsTypedef = true;
                        missingConceptTypename = Typedefs.Normalize(ref line);
                    }

                    if (StringExt.EndsWithChar(line, ';'))
                    {
                        // "friend class X;" or a two-word "friend X;" is recorded as a friend in
                        // the first pass and always skipped afterwards.
                        if (TextUtil.StartsWithToken(line, 0, "friend class", true, true) || (TextUtil.StartsWithToken(line, 0, "friend ", true, true) && 
                            TextUtil.CountCharacter(line.Trim(), ' ') == 1))
                        {
                            if (pass == AcquisitionPass.ClassStructAndNamespaceNames)
                            {
                                TypeRegistry.Instance.AddFriend(line);
                            }
                            continue;
                        }
                    }

                    // Template headers only set state for the next declaration. Explicit
                    // specialisations ("template<>" once whitespace is removed) leave the previous
                    // values as they are.
                    if (IsTemplateDeclaration(line))
                    {
                        if (!StringExt.StartsWithText(
                            StringExt.RemoveWhitespace(line), "template<>"))
                        {
                            GetTemplateParameters(line, out templateParameterList, out namespaceContainer, out string requiresClause);
                        }
                        continue;
                    }
                    else if (IsForwardDeclaration(line))
                    {
                        if (pass == AcquisitionPass.ClassStructAndNamespaceNames)
                        {
                            RegisterForwardDeclaration(line);
                        }
                        continue;
                    }

                    string lineTrimmed = line.Trim();
                    string attribute = "";
                    // A leading attribute is cut off and kept for GetStatementType and header
                    // analysis; a line that held only an attribute is skipped.
                    if (StringExt.StartsWithChar(lineTrimmed, '['))
                    {
                        Attributes.Extract(ref line, out attribute);
                        lineTrimmed = line.Trim();
                        if (lineTrimmed.Length == 0)
                            continue;
                    }

                    TextUtil.CurrentIndentation = TextUtil.GetIndentation(line);
                    // Only a line that is exactly "{" opens a level; a brace at the end of a
                    // header line is not counted here. Both counters and the pass-through depth go
                    // up together.
                    if (lineTrimmed == "{")
                    {
                        classStructOrFunctionBodyBraceCounter.Open();

                        if (passThroughLocal)
                            passThroughCounter++;

                        namespaceBodyBraceCounter.Open();

                        continue;
                    }
                    else if (StringExt.StartsWithChar(lineTrimmed, '}'))
                    {
                        classStructOrFunctionBodyBraceCounter.Close();

                        // Depth zero means the type or enum body that was started by Start() has
                        // ended.
                        if (classStructOrFunctionBodyBraceCounter.Depth == 0)
                        {
                            // "};" leaves no pending type. "} point;" keeps the enum name or the
                            // closing type's name so the next field declaration can use it.
                            if (StringExt.EndsWithText(line.TrimEnd(), "};"))
                                pendingClassStructParentClassName = "";
                            else if (insideEnumBody)
                                pendingClassStructParentClassName = enumName;
                            else
                                pendingClassStructParentClassName = Scope.Instance.GetTypeName();

                            classStructOrFunctionBodyBraceCounter.Stop();

                            // Enum headers never begin a Scope type or push an access level, so
                            // only non-enum bodies end the scope type and pop the access stack.
                            if (!insideEnumBody)
                            {
                                Scope.Instance.EndType();

                                if (currentClassStructOrNamespacePrivacyContext.Count > 0)
                                {
                                    currentClassStructOrNamespacePrivacyContext.Pop();
                                    // After a pop, the enclosing type's access level is restored,
                                    // or the level is cleared when no type remains open.
                                    if (currentClassStructOrNamespacePrivacyContext.Count > 0)
                                        currentClassStructOrNamespacePrivacy = 
                                            currentClassStructOrNamespacePrivacyContext.Peek();
                                    else
                                        currentClassStructOrNamespacePrivacy = "";
                                }
                            }
                        }

                        // Enum state always ends at a closing brace, whatever the depth.
                        if (insideEnumBody)
                        {
                            insideEnumBody = false;
                            isUnscopedEnum = false;
                            enumName = "";
                        }

                        // Example: a method header sets the counter to 0, its "{" makes it 1, a
                        // nested block goes to 2 and back to 1, and the final "}" reaches 0 and
                        // ends pass-through.
                        if (passThroughLocal && --passThroughCounter == 0)
                            passThroughLocal = false;

                        // The namespace counter is only touched inside a namespace; when it
                        // returns to zero, the namespace ends and the current namespace name is
                        // refreshed.
                        if (Scope.Instance.NamespaceDepth > 0)
                        {
                            namespaceBodyBraceCounter.Close();
                            if (namespaceBodyBraceCounter.Depth == 0)
                            {
                                namespaceBodyBraceCounter.Stop();
                                Scope.Instance.EndNamespace();
                                namespaceName = Scope.Instance.GetNamespaceName();
                            }
                        }

                        continue;
                    }

                    // In the Members pass, every line inside an enum body is read as a list of
                    // enumerators. Anonymous enums inside a process-only region are not registered
                    // this way; their lines go on through the checks below.
                    if (insideEnumBody && pass == AcquisitionPass.Members)
                    {
                        if (!processOnlyRegion || !StringExt.StartsWithText(enumName, "AnonymousEnum"))
                        {
                            RegisterEnumMembers(line, enumName, isUnscopedEnum);
                            continue;
                        }
                    }

                    // A label replaces the top of the access stack rather than pushing, so the
                    // stack keeps one entry per open type.
                    if (IsAccessLabel(line, out string accessMarker))
                    {
                        currentClassStructOrNamespacePrivacy = accessMarker;

                        if (currentClassStructOrNamespacePrivacyContext.Count > 0)
                        {
                            currentClassStructOrNamespacePrivacyContext.Pop();
                        }
                        currentClassStructOrNamespacePrivacyContext.Push(currentClassStructOrNamespacePrivacy);

                        continue;
                    }

                    // The line is normalised only after all the structural checks above, and the
                    // pass-through state is passed along.
                    LineNormalizer.Normalize(ref line, passThroughLocal);

                    // The result decides whether GetStatementType looks for block headers (class,
                    // namespace, method with body) or for ';'-terminated declarations.
                    bool isLambda = LineSearch.IsLambda(line, lines, i);

                    bool isLambdaAssignedConstant;
                    if (isLambda)
                    {
                        isLambdaAssignedConstant = false;
                    }
                    else
                    {
                        // Function-pointer declarations are only looked for in lines that are not
                        // block headers.
                        isLambdaAssignedConstant = IsFunctionPointerDeclaration(line);
                    }

                    string typeAlias;
                    int afterOpenParenIndex;
                    // Function-pointer declarations outside skipped bodies are handled completely
                    // here and then skipped.
                    if (isLambdaAssignedConstant && !passThroughLocal)
                    {
                        // In the Members pass, typedef'd function pointers were already registered
                        // as types, so only plain function-pointer variables get more work.
                        if (pass == AcquisitionPass.ClassStructAndNamespaceNames ||
                            (pass == AcquisitionPass.Members && !containsTypedef))
                        {
                            typeAlias = GetFunctionPointerAlias(line, out afterOpenParenIndex);
                            if (typeAlias.Length > 0)
                            {
                                string delegateName;
                                // A typedef keeps its alias as the delegate name, while a plain
                                // variable gets "Delegate" appended. Example: "void
                                // (*onClick)(int);" inside class Button gives delegate
                                // "onClickDelegate" and full name "Button.onClickDelegate".
                                if (containsTypedef)
                                    delegateName = typeAlias;
                                else
                                    delegateName = typeAlias + "Delegate";

                                string qualification = Scope.Instance.QualifiedTypeName;
                                string fullDelegateName;
                                if (qualification.Length > 0)
                                    fullDelegateName = qualification + "." + delegateName;
                                else
                                    fullDelegateName = delegateName;

                                if (pass == AcquisitionPass.Members && !containsTypedef)
                                {
                                    // The access flags come from the current access level. The
                                    // flag passed in the const position is set when the line
                                    // contains the word static.
                                    bool containsPrivateMarker = currentClassStructOrNamespacePrivacy ==
                                       Keywords.Private;
                                    bool containsProtectedMarker = currentClassStructOrNamespacePrivacy ==
                                       Keywords.Protected;
                                    bool containsConstMarker = TextUtil.IndexOfWord(
                                        line, Keywords.Static, 0, true) > -1;

                                    TypeRegistry.Instance.AddMember(typeAlias, 
                                        containsPrivateMarker, containsProtectedMarker, Scope.Instance.GetTypeName(),
                                        fullDelegateName, containsConstMarker, false, false, 
                                        TypeCategory.FunctionPointerType, false, "", "", 0, false);
                                }
                                else if (pass == AcquisitionPass.ClassStructAndNamespaceNames)
                                {
                                    // The first pass registers the delegate as a type and stores
                                    // the declaration line as its signature.
                                    TypeRegistry.Instance.AddType(delegateName, fullDelegateName, 
                                        TypeCategory.FunctionPointerType, null);

                                    TypeEntry typeMember = TypeRegistry.Instance.FindExactType(fullDelegateName);
                                    if (typeMember != null)
                                    {
                                        typeMember.SetSignature(line, missingConceptTypename);
                                    }
                                }
                            }

                            if (pass == AcquisitionPass.Members)
                            {
                                StatementType statementType = StatementType.Other;

                                // The Members pass also analyses the line as a method header so
                                // its declaration is recorded; a body is converted only when the
                                // line is not a constructor or destructor.
                                MethodConverter.AnalyzeHeader(ref line, ref statementType, false, lines, ref i, null, ref loopIndex, isLambda, Scope.Instance.GetTypeName(),
                                    pendingClassStructParentClassName, attribute,
                                    namespaceName, out bool isConstructor, out bool isDestructor, out string memberName,
                                    out bool isExplicitOverride, out bool isFunctionPointer, null, out bool isErasedClassStructOrNamespace,
                                    null);

                                if (!isConstructor && !isDestructor)
                                {
                                    MethodConverter.ConvertBody(ref line, lines, ref loopIndex, passThroughLocal,
                                        false, false, currentClassStructOrNamespacePrivacy);
                                }
                            }

                            continue;
                        }
                    }
                    else if (passThroughLocal && !isLambdaAssignedConstant)
                    {
                        if (pass == AcquisitionPass.Members)
                        {
                            RegisterThrownType(line);
                        }

                        continue;
                    }

                    StatementType statementOrBlock;
                    string blockName = Scope.Instance.GetTypeName();
                    // Function pointers and typedefs that lacked a concept typename skip
                    // classification and are treated as function pointers.
                    if (isLambdaAssignedConstant || missingConceptTypename)
                    {
                        statementOrBlock = StatementType.FunctionPointer;
                    }
                    else
                    {
                        statementOrBlock = GetStatementType(line, isLambda, blockName, lines, i,
                            pendingClassStructParentClassName.Length > 0, attribute);
                    }

                    // The pending type from a "} name;" closing only applies to the very next
                    // statement.
                    if (statementOrBlock != StatementType.FieldDeclaration)
                        pendingClassStructParentClassName = "";

                    // An unclassified line that is followed by a block starts pass-through, so its
                    // body is skipped.
                    if (statementOrBlock == StatementType.Other)
                    {
                        if (!passThroughLocal && LineSearch.IsLambda(line, lines, i))
                            passThroughLocal = true;
                        continue;
                    }

                    // Set when a method header is a definition outside its class; such headers
                    // skip member conversion and registration below.
                    bool constructorConvertedToCreateInstanceFunction = false;

                    // First switch: method-like lines. The first pass records static methods with
                    // their parameter counts. The Members pass converts non-constructor headers so
                    // members, specifiers and abstract state are registered.
                    switch (statementOrBlock)
                    {
                        case StatementType.APIDeclaration:
                        case StatementType.DeclspecProperty:
                        case StatementType.AbstractMethodHeader:
                        case StatementType.MethodHeader:
                        case StatementType.MethodHeaderDeclaration:

                            if (pass == AcquisitionPass.ClassStructAndNamespaceNames)
                            {
                                if (TextUtil.IndexOfWord(line, Keywords.Static, 0, true) > -1)
                                {
                                    // The type that TypeRegistry reports as current receives the
                                    // method; outside any type nothing is recorded.
                                    TypeEntry classStructOrNamespaceBeingProcessed = TypeRegistry.Instance.CurrentType;

                                    if (classStructOrNamespaceBeingProcessed != null)
                                    {
                                        GetParameterCounts(line, out int parameterCount, out int requiredParameterCount);

                                        classStructOrNamespaceBeingProcessed.AddMethod(
                                            GetMethodName(line), TextUtil.IndexOfWord(line,
                                            Keywords.Virtual, 0, true) == -1, parameterCount, parameterCount, false, MemberOrigin.UserCode,
                                            currentClassStructOrNamespacePrivacy == Keywords.Private, Scope.Instance.IsGenericContext);
                                    }
                                }
                            }
                            else if (pass == AcquisitionPass.Members)
                            {
                                // For a C# target, lines containing "virtual set" are left out of
                                // member conversion.
                                if (!App.TargetIsCSharp || TextUtil.IndexOfWord(line,
                                    Keywords.Virtual + " set", 0, true) <= -1)
                                {
                                    // Only headers with bodies can be definitions outside the
                                    // class; this also requires type depth zero.
                                    if (statementOrBlock == StatementType.DeclspecProperty ||
                                        statementOrBlock == StatementType.MethodHeader)
                                    {
                                        constructorConvertedToCreateInstanceFunction = IsOutOfClassDefinition(line,
                                            Scope.Instance.TypeDepth);
                                    }

                                    if (!constructorConvertedToCreateInstanceFunction)
                                    {
                                        // A failure while converting one header is swallowed so
                                        // the rest of the line's handling and the file walk
                                        // continue.
                                        try
                                        {
                                            MethodConverter.Prepare(ref line, ref statementOrBlock, 
                                                lines, i);

                                            bool isConstructor, isDestructor, isExplicitOverride, isFunctionPointer,
                                                isErasedClassStructOrNamespace;
                                            string memberName;
                                            MethodConverter.AnalyzeHeader(ref line, ref statementOrBlock, false, lines, ref i,
                                                null, ref loopIndex, isLambda, blockName, pendingClassStructParentClassName,
                                                attribute, namespaceName, out isConstructor,
                                                out isDestructor, out memberName, out isExplicitOverride,
                                                out isFunctionPointer, null, out isErasedClassStructOrNamespace, null);

                                            bool isOverridable = false;
                                            bool isOverride = false;
                                            bool abstractState = false;
                                            bool setsAbstractState = false;
                                            if (!isConstructor && !isDestructor)
                                            {
                                                bool isPureSpecifier;
                                                string functionPointerSignature;
                                                if (IsFunctionPointerDeclaration(line) &&
                                                    TryGetFunctionPointerSignature(line, out functionPointerSignature))
                                                {
                                                    MethodHeaderConverter.ConvertFunctionPointer(ref line, ref functionPointerSignature,
                                                        null, lines, i, ref loopIndex, null, currentClassStructOrNamespacePrivacy);
                                                }

                                                // Specifiers such as virtual, override or a pure
                                                // specifier decide whether the member can be
                                                // overridden and whether the enclosing type becomes
                                                // abstract.
                                                MethodConverter.AnalyzeSpecifiers(ref line, statementOrBlock, false, lines, i,
                                                    blockName, out isDestructor, ref memberName, out isOverridable, out isOverride,
                                                    isExplicitOverride, out isPureSpecifier, out abstractState, out setsAbstractState);
                                            }

                                            if (setsAbstractState)
                                            {
                                                TypeEntry currentType = TypeRegistry.Instance.CurrentType;
                                                if (currentType != null)
                                                    currentType.SetAbstract(abstractState);
                                            }

                                            // Constructors skip the rest of this line, including
                                            // the second switch; destructors only leave this
                                            // switch, and the second switch then skips them
                                            // through its '~' check.
                                            if (isConstructor)
                                                continue;

                                            if (isDestructor)
                                                break;

                                            List<string> convertedLines = new List<string>();

                                            // The API flag passed to the header conversion is set
                                            // when the word static appears.
                                            bool isAPI = TextUtil.IndexOfCode(line,
                                                Keywords.Static, 0, true) > -1;

                                            // Pending template parameters are consumed by this
                                            // member and then cleared, so they cannot attach to a
                                            // later declaration.
                                            Scope.Instance.SetTemplateParameters(namespaceContainer);
                                            namespaceContainer = null;

                                            bool isInlineFunction;
                                            bool isVirtual;
                                            string conversionLine = line;

                                            string declSpecifierListReplacement = "";
                                            // For a __property header the keyword is removed from
                                            // the line and the specifier list moves into the
                                            // replacement argument, so it is not used again.
                                            if (statementOrBlock == StatementType.DeclspecProperty)
                                            {
                                                int declspecIndex = TextUtil.IndexOfWord(
                                                    line, "__property ", 0, true);
                                                if (declspecIndex > -1 && declSpecifierList.Length > 0)
                                                {
                                                    declSpecifierListReplacement = declSpecifierList;
                                                    declSpecifierList = "";
                                                    line = line.Remove(declspecIndex, 
                                                        "__property ".Length);
                                                }
                                            }

                                            // The conversion runs on a copy made before the
                                            // __property removal. It is called for what it records
                                            // in the registries; the converted lines stay in a
                                            // local list.
                                            MethodHeaderConverter.Convert(ref conversionLine, 
                                                null, lines,
                                                ref i, null, memberName, out isInlineFunction, convertedLines, 
                                                blockName, null, isOverridable, isAPI, templateParameterList, 
                                                out isVirtual, isOverride, true, 
                                                statementOrBlock, currentClassStructOrNamespacePrivacy,
                                                false,
                                                out InterfaceMethod explicitInterfaceMethod,
                                                declSpecifierListReplacement);

                                            // EndMember closes the member scope opened by the
                                            // header analysis.
                                            Scope.Instance.EndMember();
                                        }
                                        catch
                                        {
                                            // Just proceed through file.
                                        }
                                    }
                                }
                            }
                            break;
                    }

                    // Second switch: structural effects of the statement, such as opening types,
                    // enums and namespaces, starting body skipping and registering fields and
                    // declarations.
                    switch (statementOrBlock)
                    {
                        // Pure virtual members are listed on the current type so abstract methods
                        // are known; the pending template list is dropped.
                        case StatementType.AbstractMethodHeader:

                            if (pass == AcquisitionPass.Members)
                            {
                                TypeEntry instantiatedClassStructOrNamespace = TypeRegistry.Instance.CurrentType;
                                if (instantiatedClassStructOrNamespace != null)
                                    instantiatedClassStructOrNamespace.AddAbstractMethod(line);
                            }

                            templateParameterList = "";
                            break;

                        // A __property with a body starts pass-through so the body lines are
                        // skipped.
                        case StatementType.DeclspecProperty:
                            passThroughLocal = true;
                            templateParameterList = "";
                            break;

                        // Headers with bodies, except destructors (a leading '~' or "::~"): the
                        // body is marked and then skipped, and the function is registered for the
                        // current pass.
                        case StatementType.MethodHeader:
                            if (!(line.IndexOf('~') > -1 && (TextUtil.StartsWithToken(line, 0, '~', true) ||
                                line.Contains("::~"))))
                            {
                                MethodConverter.MarkBody(lines, i);

                                string functionName = GetMethodName(line);

                                bool isInlineFunction = TextUtil.IndexOfCode(line, 
                                    Keywords.Static, 0, true) > -1;

                                // When the filter says skip, pass-through is turned off and i is
                                // reduced, so the loop visits the same index again.
                                if (FunctionFilter.ShouldSkip(lines, i, isInlineFunction, null, functionName, 
                                    currentClassStructOrNamespacePrivacy))
                                {
                                    passThroughLocal = false;
                                    i--;
                                    continue;
                                }

                                Scope.Instance.SetTemplateParameters(namespaceContainer);
                                namespaceContainer = null;

                                // The counter starts at 0 so the body's opening "{" makes it 1 and
                                // the matching "}" ends pass-through.
                                passThroughLocal = true;
                                passThroughCounter = 0;

                                if (pass == AcquisitionPass.ClassStructAndNamespaceNames)
                                {
                                    // Only the spelling "operator []" with a space is matched to
                                    // register an indexer.
                                    int operatorIndex = StringExt.IndexOfText(line,
                                        "operator []");
                                    if (operatorIndex > -1)
                                    {
                                        TypeRegistry.Instance.AddIndexer(line, blockName, operatorIndex);
                                    }
                                    else if (!constructorConvertedToCreateInstanceFunction && TextUtil.IndexOfWord(line,
                                        Keywords.Static, 0, true) == -1 &&
                                        TextUtil.StartsWithToken(functionName, 0, Keywords.Operator, false, true))
                                    {
                                        TypeEntry classOrNamespace = TypeRegistry.Instance.CurrentType;
                                        if (classOrNamespace != null)
                                        {
                                            classOrNamespace.ConvertOperatorToMethod(line, out bool operatorAsMethodFound);
                                            if (operatorAsMethodFound)
                                                OperatorMethodFound = true;
                                        }
                                    }
                                }
                                else if (!constructorConvertedToCreateInstanceFunction && pass == AcquisitionPass.Members &&
                                    functionName != "main")
                                {
                                    bool functionCallInMacroObjectLikeScope = false;
                                    int openParenIndex = line.IndexOf('(');
                                    if (openParenIndex > -1 && Identifiers.GetQualifiedNameEndingAt(line,
                                        openParenIndex - 1).Contains("::"))
                                    {
                                        functionCallInMacroObjectLikeScope = true;
                                    }

                                    if (!functionCallInMacroObjectLikeScope)
                                    {
                                        bool isNotNestedInStructOrNamespace;

                                        // For Python, a function inside a namespace is not global;
                                        // for other targets only enclosing types count. Either way
                                        // registerGlobalMembers must be true.
                                        if (App.TargetIsPython)
                                        {
                                            isNotNestedInStructOrNamespace = registerGlobalMembers &&
                                            Scope.Instance.TypeDepth == 0 &&
                                            Scope.Instance.NamespaceDepth == 0;
                                        }
                                        else
                                        {
                                            isNotNestedInStructOrNamespace = registerGlobalMembers &&
                                            Scope.Instance.TypeDepth == 0;
                                        }

                                        if (isNotNestedInStructOrNamespace && functionName.Length > 0)
                                        {
                                            int functionMax, functionMin;
                                            // GetParameterCounts returns the total count first and
                                            // the required count second, which become the maximum
                                            // and minimum here.
                                            GetParameterCounts(line, out functionMax, out functionMin);

                                            GlobalMembers.Register(functionName, Scope.Instance.NamespacePath, 
                                                true, functionMin, functionMax);
                                        }

                                        TypeEntry classOrNamespace = TypeRegistry.Instance.CurrentType;
                                        if (classOrNamespace != null)
                                        {
                                            classOrNamespace.AddMethodDeclaration(functionName, line,
                                                currentClassStructOrNamespacePrivacy);
                                        }
                                    }
                                }

                                templateParameterList = "";

                                Scope.Instance.EndMember();
                            }
                            break;

                        // Prototypes ending in ';' that are not destructors: template parameters
                        // are consumed, and operator renaming or the declaration is recorded
                        // depending on the pass.
                        case StatementType.MethodHeaderDeclaration:
                            if (!TextUtil.StartsWithToken(line, 0, '~', true))
                            {
                                Scope.Instance.SetTemplateParameters(namespaceContainer);
                                namespaceContainer = null;

                                string functionNameDeclaration = GetMethodName(line);

                                if (pass == AcquisitionPass.ClassStructAndNamespaceNames)
                                {
                                    if (TextUtil.IndexOfWord(line, Keywords.Static, 0,
                                        true) == -1 && TextUtil.StartsWithToken(functionNameDeclaration, 0, Keywords.Operator, false, true))
                                    {
                                        TypeEntry classOrNamespace = TypeRegistry.Instance.CurrentType;
                                        if (classOrNamespace != null)
                                        {
                                            classOrNamespace.ConvertOperatorToMethod(line, out bool operatorAsMethodDeclarationFound);
                                            if (operatorAsMethodDeclarationFound)
                                                OperatorMethodFound = true;
                                        }
                                    }
                                }
                                else if (pass == AcquisitionPass.Members)
                                {
                                    TypeEntry classOrNamespace = TypeRegistry.Instance.CurrentType;
                                    if (classOrNamespace != null)
                                    {
                                        classOrNamespace.AddMethodDeclaration(functionNameDeclaration, line,
                                            currentClassStructOrNamespacePrivacy);
                                    }
                                }

                                templateParameterList = "";
                                Scope.Instance.EndMember();
                            }
                            break;

                        case StatementType.ClassHeader:
                        case StatementType.StructureHeader:
                        case StatementType.UnionHeader:
                            {
                                // C++ defaults: class members start private, and struct and union
                                // members start public; the level is pushed for this type.
                                if (statementOrBlock == StatementType.ClassHeader)
                                    currentClassStructOrNamespacePrivacy = "private";
                                else
                                    currentClassStructOrNamespacePrivacy = "public";

                                currentClassStructOrNamespacePrivacyContext.Push(
                                    currentClassStructOrNamespacePrivacy);

                                GetClassHeaderInfo(line, statementOrBlock, out bool isClassOrUnion, 
                                    out bool isStruct, out string parentObjectType,
                                    out string className);

                                bool isErasedClassStructOrNamespace;

                                // CheckErased may rewrite the line for class and struct headers.
                                // The erased flag used below is set only by the anonymous-type
                                // rule that follows.
                                if (statementOrBlock != StatementType.UnionHeader)
                                {
                                    ClassHeaderConverter.CheckErased(ref line, parentObjectType, className,
                                        out isErasedClassStructOrNamespace);
                                }

                                isErasedClassStructOrNamespace = false;

                                // Anonymous unions take the struct name and counter, so the first
                                // is "AnonymousStruct" and the second "AnonymousStruct2". Inside a
                                // process-only region they are erased instead of numbered.
                                if (statementOrBlock == StatementType.UnionHeader)
                                {
                                    if (className.Length == 0)
                                    {
                                        className = "AnonymousStruct";

                                        if (processOnlyRegion)
                                        {
                                            isErasedClassStructOrNamespace = true;
                                        }
                                        else
                                        {
                                            anonymousStructsFoundCount++;

                                            if (anonymousStructsFoundCount > 1)
                                                className += anonymousStructsFoundCount.ToString();
                                        }
                                    }
                                }
                                else if (className.Length == 0)
                                {
                                    className = "AnonymousClass";

                                    if (processOnlyRegion)
                                    {
                                        isErasedClassStructOrNamespace = true;
                                    }
                                    else
                                    {
                                        anonymousClassesFoundCount++;

                                        if (anonymousClassesFoundCount > 1)
                                            className += anonymousClassesFoundCount.ToString();
                                    }
                                }

                                List<BaseClass> baseClasses = new List<BaseClass>();
                                if (statementOrBlock == StatementType.ClassHeader || statementOrBlock == StatementType.StructureHeader)
                                {
                                    // Base classes are cut from the header, and the inheritance
                                    // kind is set; this only applies to classes and structs.
                                    ClassHeaderConverter.ExtractBaseClasses(ref line,
                                        statementOrBlock == StatementType.StructureHeader,
                                        baseClasses, out privateOrPublicInheritance);
                                }

                                classStructOrFunctionBodyBraceCounter.Start();

                                // The type scope opens with any pending template parameters, which
                                // are then cleared so they cannot attach to a later declaration.
                                Scope.Instance.BeginType(className, namespaceContainer, ScopeKind.ClassType, isClassOrUnion,
                                    isStruct, baseClasses);

                                namespaceContainer = null;

                                if (statementOrBlock == StatementType.ClassHeader || statementOrBlock == StatementType.StructureHeader)
                                {
                                    // In the first pass, base links are recorded unless
                                    // inheritance is private; the scope always receives the base
                                    // list.
                                    if (baseClasses.Count > 0 &&
                                        privateOrPublicInheritance != InheritanceKind.PrivateInheritance &&
                                        pass == AcquisitionPass.ClassStructAndNamespaceNames)
                                    {
                                        foreach (BaseClass baseClass in baseClasses)
                                        {
                                            TypeRegistry.Instance.AddBaseType(className, baseClass.Name);
                                        }
                                    }

                                    Scope.Instance.SetBaseClasses(baseClasses);
                                }

                                if (!isErasedClassStructOrNamespace)
                                {
                                    if (pass == AcquisitionPass.ClassStructAndNamespaceNames)
                                    {
                                        if (ConversionState.CollectTypeNames)
                                        {
                                            TypeNameCollector.Add(className);
                                            foreach (BaseClass baseClass in baseClasses)
                                            {
                                                TypeNameCollector.Add(baseClass.Name);
                                            }
                                        }

                                        if (statementOrBlock == StatementType.ClassHeader || statementOrBlock == StatementType.StructureHeader)
                                        {
                                            TypeRegistry.Instance.AddType(className, Scope.Instance.QualifiedTypeName,
                                                 Scope.Instance.TypeParameters, TypeCategory.ClassicUserDefinedType,
                                                 baseClasses);
                                        }
                                        else
                                        {
                                            // Union
                                            TypeRegistry.Instance.AddType(className, Scope.Instance.QualifiedTypeName,
                                                Scope.Instance.TypeParameters, TypeCategory.ClassicUserDefinedType, null);
                                        }

                                        TypeStatistics.Count(TypeCategory.ClassicUserDefinedType);
                                        UsingDirectives.AddType(Scope.Instance.NamespacePath, className);
                                    }
                                    else if (pass == AcquisitionPass.Members)
                                    {
                                        // The Members pass gives classes and structs a "this"
                                        // member of their own type and a "base" member for each
                                        // base class.
                                        if (statementOrBlock != StatementType.UnionHeader)
                                        {
                                            TypeRegistry.Instance.AddMember(
                                                TargetKeywords.This, true, false, className, className, false, true,
                                                false, TypeCategory.ClassicUserDefinedType, false, "", "", 0, false);

                                            foreach (BaseClass baseClass in baseClasses)
                                            {
                                                TypeRegistry.Instance.AddMember(
                                                TargetKeywords.Base, true, false, className, baseClass.QualifiedName,
                                                false, true, false, TypeCategory.ClassicUserDefinedType, false, "", "", 0, false);
                                            }
                                        }
                                    }
                                    else if (pass == AcquisitionPass.BaseClassMembers)
                                    {
                                        if (statementOrBlock == StatementType.ClassHeader || statementOrBlock == StatementType.StructureHeader)
                                        {
                                            if (baseClasses != null)
                                            {
                                                foreach (BaseClass baseClass in baseClasses)
                                                {
                                                    InheritBaseMembers(TypeRegistry.Instance.CurrentType, baseClass.QualifiedName, baseClass.TypeParameterCount,
                                                        baseClass.TypeArguments, privateOrPublicInheritance);
                                                }
                                            }
                                        }
                                    }
                                }

                                // The pending template parameter text is cleared after each type
                                // header.
                                templateParameterList = "";
                                break;
                            }

                        case StatementType.EnumHeader:
                            {
                                // From here until the next '}', lines are read as enumerators.
                                insideEnumBody = true;

                                enumName = GetEnumName(line);
                                bool isErasedClassStructOrNamespace = false;

                                // Anonymous enums are numbered per call, so the first is
                                // "AnonymousEnum" and the second "AnonymousEnum2"; inside a
                                // process-only region they are erased instead.
                                if (enumName.Length == 0)
                                {
                                    enumName = "AnonymousEnum";

                                    if (processOnlyRegion)
                                    {
                                        isErasedClassStructOrNamespace = true;
                                    }
                                    else
                                    {
                                        emptyEnumAsParametersFoundCount++;

                                        if (emptyEnumAsParametersFoundCount > 1)
                                            enumName += emptyEnumAsParametersFoundCount.ToString();
                                    }
                                }

                                classStructOrFunctionBodyBraceCounter.Start();

                                if (pass == AcquisitionPass.ClassStructAndNamespaceNames &&
                                    !isErasedClassStructOrNamespace)
                                {
                                    if (ConversionState.CollectTypeNames)
                                        TypeNameCollector.Add(enumName);

                                    UsingDirectives.AddType(Scope.Instance.NamespacePath, enumName);

                                    string parentName = Scope.Instance.QualifiedTypeName;
                                    string fullEnumName;
                                    if (parentName.Length > 0)
                                        fullEnumName = parentName + "." + enumName;
                                    else
                                        fullEnumName = enumName;

                                    TypeRegistry.Instance.AddType(enumName, fullEnumName, TypeCategory.EnumType,
                                        null);

                                    TypeStatistics.Count(TypeCategory.EnumType);

                                    // For Java targets, the current registry type gets
                                    // forValue(1), getValue(0), values(0) and valueOf(1), with
                                    // both counts given the same value.
                                    if (App.TargetIsJava)
                                    {
                                        TypeEntry classOrNamespace = TypeRegistry.Instance.CurrentType;
                                        if (classOrNamespace != null)
                                        {
                                            classOrNamespace.AddMethod("forValue", true, 1, 1, false, MemberOrigin.UserCode, false, false);
                                            classOrNamespace.AddMethod("getValue", true, 0, 0, false, MemberOrigin.UserCode, false, false);
                                            classOrNamespace.AddMethod("values", true, 0, 0, false, MemberOrigin.UserCode, false, false);
                                            classOrNamespace.AddMethod("valueOf", true, 1, 1, false, MemberOrigin.UserCode, false, false);
                                        }
                                    }
                                }

                                // Only "enum class" or "enum struct" make a scoped enum; otherwise
                                // its constants are also registered as unqualified names. The flag
                                // is cleared when the enum body closes.
                                if ((TextUtil.IndexOfCode(line, Keywords.Enum + " " + 
                                    Keywords.Class, 0, true) == -1 &&
                                    TextUtil.IndexOfCode(line, Keywords.Enum + " " +
                                    Keywords.Struct, 0, true) == -1))
                                {
                                    isUnscopedEnum = true;
                                }

                                break;
                            }

                        // The namespace name is kept for method headers, and its full path is
                        // recorded.
                        case StatementType.NamespaceStatement:

                            namespaceName = GetNamespaceName(line);
                            Scope.Instance.BeginNamespace(namespaceName);

                            namespaceBodyBraceCounter.Start();

                            NamespaceRegistry.Add(Scope.Instance.NamespacePath);
                            break;

                        case StatementType.FieldDeclaration:
                            // Fields are handled in the Members pass only, and extern declarations
                            // are left out.
                            if (pass == AcquisitionPass.Members && 
                                TextUtil.IndexOfCode(line, Keywords.Extern, 0, true) <= -1)
                            {
                                string fieldParentType;
                                FieldConverter.Convert(ref line, lines, i, ref loopIndex, blockName, 
                                    pendingClassStructParentClassName, out fieldParentType,
                                    currentClassStructOrNamespacePrivacy, true, 
                                    out string convertedFieldQualifier);

                                pendingClassStructParentClassName = "";

                                if (pass == AcquisitionPass.Members)
                                {
                                    bool isNotNestedInStructOrNamespace;

                                    if (App.TargetIsPython)
                                    {
                                        isNotNestedInStructOrNamespace = registerGlobalMembers &&
                                        Scope.Instance.TypeDepth == 0 &&
                                        Scope.Instance.NamespaceDepth == 0;
                                    }
                                    else
                                    {
                                        isNotNestedInStructOrNamespace = registerGlobalMembers &&
                                        Scope.Instance.TypeDepth == 0;
                                    }

                                    // A field that the converter gave a qualifier is registered as
                                    // global even when nested, and it is stored under that
                                    // qualifier instead of the namespace path.
                                    if (!isNotNestedInStructOrNamespace && convertedFieldQualifier.Length > 0)
                                        isNotNestedInStructOrNamespace = true;

                                    if (isNotNestedInStructOrNamespace && fieldParentType.Length > 0)
                                    {
                                        if (convertedFieldQualifier.Length > 0)
                                        {
                                            GlobalMembers.Register(fieldParentType, convertedFieldQualifier, false, -1, -1);
                                        }
                                        else
                                        {
                                            GlobalMembers.Register(fieldParentType, Scope.Instance.NamespacePath,
                                                false, -1, -1);
                                        }
                                    }
                                }
                            }
                            break;
                    }
                }
                catch
                {
                    // Just proceed through file.
                }
            }
        }
        finally
        {
            if (shouldTraceMethodTime)
            {
                Tracing.WriteElapsed(fileName, System.Environment.TickCount - startTime, "ASD");
            }
        }
    }

    /// <summary>
    /// Registers "class X;" or "struct X;" as a user type, qualified by the enclosing type with
    /// '.'. The first variable tests for the class keyword and the second for struct, and class
    /// wins when both appear. Enum forward declarations register nothing here.
    /// </summary>
    private static void RegisterForwardDeclaration(string line)
    {
        bool containsTypename = TextUtil.IndexOfWord(line, Keywords.Class, 0, true) > -1;
        bool containsClass = TextUtil.IndexOfWord(line, Keywords.Struct, 0, true) > -1;

        if (containsTypename || containsClass)
        {
            string searchString;
            if (containsTypename)
                searchString = Keywords.Class;
            else
                searchString = Keywords.Struct;

            string declaration = GetNameAfterKeyword(line, searchString);

            // No name after the keyword means nothing is registered.
            if (declaration.Length == 0)
                return;

            string qualification = Scope.Instance.QualifiedTypeName;

            string fullName;
            if (qualification.Length > 0)
                fullName = qualification + "." + declaration;
            else
                fullName = declaration;

            TypeRegistry.Instance.AddType(declaration, fullName, TypeCategory.ClassicUserDefinedType, null);
        }
    }

    /// <summary>
    /// Reads one line of an enum body as comma-separated enumerators. For each, it strips a leading
    /// attribute, takes the identifier at the start and registers it as a constant of the enum.
    /// Example: inside class Palette, "Red = 1, Green" gives "Red" and "Green", each qualified as
    /// "Palette.Color" for enum Color.
    /// </summary>
    private static void RegisterEnumMembers(string line, 
        string enumName, bool isUnscopedEnum)
    {
        if (line.Trim().Length > 0)
        {
            string conversion = Scope.Instance.QualifiedTypeName;

            // Splitting happens only on top-level commas, so commas inside initialiser brackets
            // stay together.
            foreach (string variable in TextUtil.SplitOutsideBrackets(line, ',', 
                false))
            {
                string variableTrimmed = variable.Trim();
                if (variableTrimmed.Length == 0)
                    continue;
                if (StringExt.StartsWithChar(variableTrimmed, '['))
                    AttributeText.Remove(ref variableTrimmed);

                string identifier = Identifiers.GetIdentifierStartingAt(variableTrimmed, 0);

                // Unscoped enumerators are also usable without the enum name, so they are recorded
                // as unqualified constants together with the enclosing type's name.
                if (isUnscopedEnum)
                    EnumConstants.Register(enumName, identifier, 
                        conversion);

                string combinedConversion;
                if (Scope.Instance.QualifiedTypeName.Length > 0)
                    combinedConversion = conversion + "." + enumName;
                else
                    combinedConversion = enumName;

                TypeRegistry.Instance.AddEnumConstant(identifier, enumName, combinedConversion);
            }
        }
    }

    /// <summary>
    /// Marks the type named in a "throw" statement as an exception type so later conversion can
    /// treat it that way. "throw X(...)" and "throw new X(...)" are both recognised. Template
    /// arguments right after the name choose the overload by parameter count.
    /// </summary>
    private static void RegisterThrownType(string line)
    {
        if (TextUtil.StartsWithToken(line, 0, "throw ", true, true))
        {
            string exceptionType;
            if (TextUtil.StartsWithToken(line, 0, "throw " + TargetKeywords.New + " ", true, true))
                exceptionType = Identifiers.GetQualifiedNameStartingAt(line.TrimStart().Substring("throw new ".Length), 0);
            else
                exceptionType = Identifiers.GetQualifiedNameStartingAt(line.TrimStart().Substring("throw ".Length), 0);

            if (exceptionType.Length > 0 && Identifiers.IsValidName(exceptionType))
            {
                int minParamsForExceptionType = 0;

                // IndexOfWord finds the first whole-word use of the type name; adding its length
                // gives the position just past it.
                int afterExceptionTypeIndex = TextUtil.IndexOfWord(
                    line, exceptionType, 0, true) + exceptionType.Length;
                if (afterExceptionTypeIndex < line.Length)
                {
                    string textAfterTypeIdentifier = line.Substring(afterExceptionTypeIndex).Trim();
                    if (StringExt.StartsWithChar(textAfterTypeIdentifier, '<'))
                    {
                        int closeBracketIndex = Brackets.FindClosingAngle(textAfterTypeIdentifier, 0);
                        if (closeBracketIndex > 0)
                        {
                            // Example: "throw Failure<int, bool>(x);" counts two template
                            // arguments, so the two-parameter Failure is looked up.
                            minParamsForExceptionType = TemplateArguments.Count(textAfterTypeIdentifier.Substring(0,
                                closeBracketIndex + 1));
                        }
                    }
                }

                TypeEntry exceptionObject = TypeRegistry.Instance.FindType(exceptionType, minParamsForExceptionType);
                if (exceptionObject != null)
                    exceptionObject.MarkAsException();
            }
        }
    }

    /// <summary>
    /// Adds the members of base type baseName to derivedType, then repeats for that base's own
    /// bases. Only the first level maps the base's type parameters to the given arguments; the
    /// recursion passes none. A missing derived or base type, or a base with the same qualified
    /// name, stops the call.
    /// </summary>
    private static void InheritBaseMembers(TypeEntry derivedType, string 
        baseName, int baseTypeParameterCount, 
        string baseTypeArguments, InheritanceKind inheritance)
    {
        if (derivedType == null)
            return;

        TypeEntry parentClassStructOrNamespace = TypeRegistry.Instance.FindExactType(
            baseName, baseTypeParameterCount);
        if (parentClassStructOrNamespace == null)
            return;

        string baseQualifiedName = DeclarationParser.GetQualifiedName(baseName);

        if (derivedType.QualifiedName == baseQualifiedName)
            return;

        System.Collections.Generic.IReadOnlyList<string> typeNames;
        System.Collections.Generic.IReadOnlyList<string> typeContexts;
        // Type parameters are paired with arguments only when arguments were written, for example
        // "Base<int>" maps the base's parameter T to int.
        if (baseTypeArguments.Length > 0)
        {
            typeNames = parentClassStructOrNamespace.TypeParameters;
            typeContexts = TemplateArguments.Split(baseTypeArguments);
        }
        else
        {
            typeNames = null;
            typeContexts = null;
        }

        // The base link is added before members are copied, and cancellation is checked before
        // each ancestor.
        derivedType.AddBase(parentClassStructOrNamespace);

        TypeRegistry.Instance.InheritMembers(parentClassStructOrNamespace.Name, typeNames, typeContexts, derivedType.QualifiedName,
            derivedType.TypeParameterCount, Scope.Instance.UsingNamespaces, Scope.Instance.NamespacePath, inheritance);

        if (parentClassStructOrNamespace.BaseClasses != null)
        {
            foreach (BaseClass grandParentClassStructOrNamespace in parentClassStructOrNamespace.BaseClasses)
            {
                if (App.CancelRequested)
                    return;

                InheritBaseMembers(derivedType, grandParentClassStructOrNamespace.QualifiedName, grandParentClassStructOrNamespace.TypeParameterCount,
                      "", inheritance);
            }
        }
    }

    /// <summary>
    /// Classifies a line that is only a keyword or brace. Trailing ';' and spaces are removed
    /// first, so "else;" sets isElse. Braces are checked before the insideExpression test; throw
    /// and noexcept count as keyword lines with no flag set, and any other text returns false.
    /// </summary>
    public static void ClassifyKeywordLine(string text, bool 
        insideExpression, out bool isKeywordLine, out bool isTry, out bool isDo,
        out bool isElse, out bool isOverride, out bool isVolatile, out bool isOpenBrace, out bool isCloseBrace)
    {
        string line = text.TrimEnd(new char[] { ';', ' ' }).Trim();

        isKeywordLine = true;

        isOpenBrace = false;
        isCloseBrace = false;
        isTry = false;
        isDo = false;
        isElse = false;
        isOverride = false;
        isVolatile = false;

        if (line == "{")
        {
            isOpenBrace = true;
            return;
        }
        if (line == "}")
        {
            isCloseBrace = true;
            return;
        }

        if (insideExpression)
        {
            isKeywordLine = false;
            return;
        }

        if (line == Keywords.Do)
            isDo = true;
        else if (line == Keywords.Throw)
            return;
        else if (line == Keywords.Try)
            isTry = true;
        else if (line == Keywords.Else)
            isElse = true;
        else if (line == Keywords.Noexcept)
            return;
        else if (line == Keywords.Override)
            isOverride = true;
        else if (line == Keywords.Volatile)
            isVolatile = true;
        else
            isKeywordLine = false;
    }

    /// <summary>
    /// Classifies one line. When the line opens a block, enum, class, struct, namespace, union and
    /// method headers are tried in that order, so "enum class E" is an enum. When the line ends in
    /// ';', it may be a prototype, abstract or imported method, field, namespace alias or access
    /// redeclaration. Anything else is Other.
    /// </summary>
    public static StatementType GetStatementType(string line, bool 
        isLambda, string blockName, 
        System.Collections.Generic.IReadOnlyList<string> lines, int index, bool hasPendingParent, 
        string attribute)
    {
        // Template arguments are normalised on a local copy first so that the checks below see one
        // spacing style.
        TemplateArguments.Normalize(ref line);

        if (isLambda)
        {
            if (IsEnumHeader(line))
                return StatementType.EnumHeader;

            if (IsClassHeader(line))
                return StatementType.ClassHeader;

            if (IsStructHeader(line))
                return StatementType.StructureHeader;

            if (TextUtil.StartsWithToken(line, 0, "namespace ", true, true) || line.Trim() == "namespace")
                return StatementType.NamespaceStatement;

            if (IsUnionHeader(line))
                return StatementType.UnionHeader;

            // A block-opening method header containing __property becomes a DeclspecProperty.
            if (IsMethodHeader(line, blockName, true))
            {
                if (IsDeclspecProperty(line))
                    return StatementType.DeclspecProperty;

                return StatementType.MethodHeader;
            }
        }
        else if (StringExt.EndsWithChar(line, ';'))
        {
            if (IsMethodHeader(line, blockName, false))
            {
                // A prototype ending in "= 0" is abstract, and one with a DllImport attribute is
                // an imported API.
                if (IsPureVirtualDeclaration(line))
                    return StatementType.AbstractMethodHeader;
                else if (IsApiDeclaration(line, attribute))
                    return StatementType.APIDeclaration;

                return StatementType.MethodHeaderDeclaration;
            }
            else
            {
                int assignmentOperatorIndex = TextUtil.IndexOfCode(line, '=', 0);
                // "name = value;" with only a plain name before '=' is an assignment, unless a
                // type has just closed with "} name", in which case it declares a field.
                if (assignmentOperatorIndex > -1 && Identifiers.GetQualifiedNameEndingAt(line.Substring(0, assignmentOperatorIndex).Trim(), -1) ==
                    line.Substring(0, assignmentOperatorIndex).Trim())
                {
                    if (hasPendingParent)
                        return StatementType.FieldDeclaration;
                    else
                        return StatementType.Other;
                }

                int parenthesisIndex = TextUtil.IndexOfCode(line, '(', 0);
                if (parenthesisIndex == -1)
                {
                    // Without '(', a lone qualified name such as "Base::value;" redeclares access
                    // when no type is pending; "namespace a = b;" is an alias, and anything else
                    // is a field.
                    if (!hasPendingParent && line.Trim().TrimEnd(new char[] { ';' }) == Identifiers.GetQualifiedNameStartingAt(line, 0))
                        return StatementType.AccessRedeclaration;
                    else if (TextUtil.StartsWithToken(line, 0, "namespace ", true, true))
                        return StatementType.NamespaceAlias;
                    else
                        return StatementType.FieldDeclaration;
                }
                else
                {
                    // A '=' before the first '(' ("int n = f(x);") or a brace right after '('
                    // ("Point p({1, 2});") marks a field with an initialiser.
                    if (assignmentOperatorIndex > -1 && assignmentOperatorIndex < parenthesisIndex)
                        return StatementType.FieldDeclaration;

                    if (TextUtil.NextNonSpaceCharacter(line, parenthesisIndex + 1) == '{')
                        return StatementType.FieldDeclaration;
                }
            }
        }

        return StatementType.Other;
    }

    /// <summary>
    /// Returns the identifier after the first occurrence of search, skipping '*', '&amp;',
    /// brackets, commas and spaces. A "::"-qualified result is split at its last "::". Example:
    /// "const Geo::Point* p" with search "const" gives "Point" with qualifier "Geo".
    /// </summary>
    public static string GetIdentifierAfter(string line, 
        string search, out string qualifier)
    {
        qualifier = "";
        int index = StringExt.IndexOfText(line, search);
        string qualifiedName = Identifiers.GetQualifiedNameStartingAt(line.Substring(index + search.Length).TrimStart(new char[] {
            '*', ' ', '&', '[', ']', ',' }), 0);

        if (qualifiedName.Contains("::"))
        {
            int separatorIndex = StringExt.LastIndexOfText(qualifiedName, "::");
            qualifier = qualifiedName.Substring(0, separatorIndex);

            return qualifiedName.Substring(separatorIndex + 2);
        }
        else
        {
            return qualifiedName;
        }
    }

    /// <summary>
    /// The word enum without any '(' counts as an enum header.
    /// </summary>
    public static bool IsEnumHeader(string line)
    {
        if (TextUtil.IndexOfWord(line, Keywords.Enum, 0, true) > -1 &&
                line.IndexOf('(') == -1)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// True for declarations ending in "=0" once whitespace is removed, such as "virtual void
    /// draw() = 0;", unless the word class appears.
    /// </summary>
    private static bool IsPureVirtualDeclaration(string line)
    {
        if (StringExt.EndsWithText(StringExt.RemoveWhitespace(line.Trim().TrimEnd(new char[] { ';' })), "=0") &&
            TextUtil.IndexOfWord(line, Keywords.Class, 0, true) == -1)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// A DllImport attribute on a line that has a parameter list marks an imported function.
    /// </summary>
    public static bool IsApiDeclaration(string line, 
        string attribute)
    {
        if (TextUtil.IndexOfCode(attribute, "DllImport", 0, true) > -1 && TextUtil.IndexOfCode(line, '(', 0) > -1)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns the name inside the first parenthesised group, just before its ')', and sets
    /// afterAliasIndex past that name. "void (*onClick)(int)" gives "onClick". "void
    /// (*table[4])(int)" gives the name before the '[' of the array part, "table". An unmatched
    /// group gives an empty string.
    /// </summary>
    public static string GetFunctionPointerAlias(string line, out int afterAliasIndex)
    {
        afterAliasIndex = -1;

        int parenthesisIndex = TextUtil.IndexOfCode(line, '(', 0);
        int closeParenthesisIndex = Brackets.FindClosing(line, parenthesisIndex);
        if (closeParenthesisIndex == -1)
            return "";

        if (TextUtil.PreviousNonSpaceCharacter(line, closeParenthesisIndex - 1) == ']')
        {
            int attributeStartIndex = line.LastIndexOf(']', closeParenthesisIndex - 1);
            int attributeEndIndex = Brackets.FindOpeningSquare(line, attributeStartIndex);
            if (attributeEndIndex > -1)
            {
                string typeAliasFirstTry = Identifiers.GetQualifiedNameEndingAt(line.Substring(0, attributeEndIndex), -1);

                // The alias is searched backwards from the bracket, so the last occurrence before
                // it is used for the end index.
                afterAliasIndex = StringExt.LastIndexOfText(line, typeAliasFirstTry, attributeEndIndex)
                                                            + typeAliasFirstTry.Length;
                return typeAliasFirstTry;
            }
            else
            {
                return "";
            }
        }
        else
        {
            string typeAliasSecondTry = Identifiers.GetQualifiedNameEndingAt(line.Substring(0, closeParenthesisIndex), -1);

            afterAliasIndex = StringExt.LastIndexOfText(line, typeAliasSecondTry, closeParenthesisIndex)
                                                        + typeAliasSecondTry.Length;
            return typeAliasSecondTry;
        }
    }

    /// <summary>
    /// Convenience overload that only asks the question and discards any converted text.
    /// </summary>
    public static bool IsFunctionPointerDeclaration(string line)
    {
        string parameterList;
        return IsFunctionPointerDeclaration(line, false, out parameterList);
    }

    /// <summary>
    /// Reports whether a line declares a function pointer. The first parenthesised group must
    /// contain a '*', and no operator keyword or earlier '=' may come before it. True when another
    /// parameter list follows that group. Lines starting with '(', '*' or return, or ending in ']',
    /// are rejected.
    /// </summary>
    public static bool IsFunctionPointerDeclaration(string line, bool 
        convertToPointerSyntax, out string convertedDeclaration)
    {
        convertedDeclaration = "";
        if (TextUtil.StartsWithToken(line, 0, '(', true))
            return false;
        if (TextUtil.StartsWithToken(line, 0, '*', true))
            return false;
        if (TextUtil.EndsWithToken(line, line.Length - 1, ']', true))
            return false;

        string identifier = Identifiers.GetQualifiedNameStartingAt(line.TrimStart(), 0);
        if (identifier.Length == 0)
            return false;

        if (TextUtil.StartsWithToken(line, 0, TargetKeywords.Return, true, true))
            return false;

        int parenthesisIndex = TextUtil.IndexOfCode(line, '(', 0);
        if (parenthesisIndex > -1)
        {
            if (TextUtil.IndexOfCode(line.Substring(0, parenthesisIndex), Keywords.Operator, 0, true) > -1)
                return false;

            int assignmentOperatorIndex = line.IndexOf('=');
            if (assignmentOperatorIndex > -1 && assignmentOperatorIndex < parenthesisIndex)
                return false;

            int finalParenthesisIndex = Brackets.FindClosing(line, parenthesisIndex);

            int starIndex = TextUtil.IndexOfCode(line, '*', parenthesisIndex);
            if (starIndex == -1 || starIndex > finalParenthesisIndex)
                return false;

            // A second '(' after the first group is the function pointer's parameter list; it must
            // be closed for the line to count.
            if (line.Length > finalParenthesisIndex + 1 && TextUtil.NextNonSpaceCharacter(line, finalParenthesisIndex + 1) == '(')
            {
                int parameterListParenthesisIndex = line.IndexOf('(', finalParenthesisIndex);
                if (Brackets.FindClosing(line, parameterListParenthesisIndex) == -1)
                    return false;

                return true;
            }

            int identifierIndex = StringExt.IndexOfText(line,
                identifier) + identifier.Length;

            char afterIdentifierCharacter = TextUtil.NextNonSpaceCharacter(line, identifierIndex);
            // When conversion is asked for and the first name is not directly followed by '(' or
            // '[', the line is rewritten into pointer syntax. The later position is changed first
            // so the earlier identifier index stays valid.
            if (convertToPointerSyntax && afterIdentifierCharacter != '(' && afterIdentifierCharacter != '[')
            {
                string declarationConvertedToLamda = line;
                declarationConvertedToLamda = declarationConvertedToLamda.Insert(parenthesisIndex, ")");
                declarationConvertedToLamda = declarationConvertedToLamda.Insert(identifierIndex, "(*");
                convertedDeclaration = declarationConvertedToLamda;
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Avoids name clashes for operator methods. If parentName already has a one-parameter method
    /// named name, "op_" is prefixed, and if that name is taken too, "operator_" is prefixed.
    /// Example: an existing Add(x) turns "Add" into "op_Add".
    /// </summary>
    public static string GetOperatorMethodName(string name, 
        string parentName)
    {
        if (TypeRegistry.Instance.HasMethod(name, 1, parentName))
        {
            if (TypeRegistry.Instance.HasMethod("op_" + name, 1, parentName))
                name = "operator_" + name;
            else
                name = "op_" + name;
        }

        return name;
    }

    /// <summary>
    /// Whitespace is removed first, so "template &lt;typename T&gt;" also matches "template&lt;".
    /// </summary>
    public static bool IsTemplateDeclaration(string line)
    {
        if (StringExt.StartsWithText(
            StringExt.RemoveWhitespace(line), "template<"))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Strips trailing spaces, '*' and '&amp;' before index, then takes the expression ending
    /// there. Example: "Node** p" with index at "p" yields "Node".
    /// </summary>
    public static string GetPrecedingType(string line, int 
        index)
    {
        string precedingType = line.Substring(0, index).
            TrimEnd(new char[] { ' ', '*', '&' });
        return DeclarationParser.GetExpressionBefore(precedingType, precedingType.Length, ExpressionOptions.None).Trim();
    }

    /// <summary>
    /// True for a definition written outside its class: "A::~A", "A::A(", or a function whose name
    /// before its last parameter list is preceded by "::" or "::operator". Example: "void
    /// Shape::draw(int n)" gives true. Inside a type (typeDepth above 0) it is always false.
    /// </summary>
    public static bool IsOutOfClassDefinition(string line, int 
        typeDepth)
    {
        if (typeDepth > 0)
            return false;

        if (line.Contains("::~"))
            return true;

        if (line.Contains("::"))
        {
            string parentClass = Identifiers.GetIdentifierStartingAt(line, 0);
            if (TextUtil.StartsWithToken(line, 0, parentClass + "::" + parentClass, true, true))
                return true;

            int lastCloseParenIndex = line.LastIndexOf(')');
            if (lastCloseParenIndex > -1)
            {
                int openParenIndex = Brackets.FindOpening(line, lastCloseParenIndex);
                if (openParenIndex > -1)
                {
                    string functionName = Identifiers.GetIdentifierEndingAt(line.Substring(0, openParenIndex), -1);
                    if (functionName.Length > 0)
                    {
                        int functionNameIndex = StringExt.LastIndexOfText(line, functionName, openParenIndex);
                        string precedingStringInLine = line.Substring(0, functionNameIndex);
                        if (StringExt.EndsWithText(precedingStringInLine, "::"))
                            return true;

                        if (StringExt.EndsWithText(precedingStringInLine.TrimEnd(), "::operator"))
                            return true;
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// True when the text before the first '(' is exactly if, else if, for, while, switch or catch,
    /// or when the line starts with else, do or try.
    /// </summary>
    public static bool IsControlStatement(string line)
    {
        int parenthesisIndex = line.IndexOf('(');
        if (parenthesisIndex > -1)
        {
            string beforeParenthesis = line.Substring(0, parenthesisIndex).Trim();
            if (beforeParenthesis == "if" || beforeParenthesis == "else if" || beforeParenthesis == "for" || beforeParenthesis == "while" ||
                beforeParenthesis == "switch" || beforeParenthesis == "catch")
            {
                return true;
            }
        }

        string caseSearch = line.Trim();
        if (caseSearch.Length < 2)
            return false;

        if (TextUtil.StartsWithToken(caseSearch, 0, Keywords.Else, false, true) ||
            TextUtil.StartsWithToken(caseSearch, 0, Keywords.Do, false, true) ||
            TextUtil.StartsWithToken(caseSearch, 0, Keywords.Try, false, true))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Detects lines that begin with a specifier that can follow a parameter list, such as
    /// override, noexcept, volatile, throw or requires.
    /// </summary>
    public static bool StartsWithTrailingSpecifier(string line)
    {
        if (TextUtil.StartsWithToken(line, 0, Keywords.Override, true, true) ||
            TextUtil.StartsWithToken(line, 0, Keywords.Noexcept, true, true) ||
            TextUtil.StartsWithToken(line, 0, Keywords.Volatile, true, true) ||
            TextUtil.StartsWithToken(line, 0, Keywords.Throw, true, true) ||
            TextUtil.StartsWithToken(line, 0, Keywords.Requires, true, true))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Whitespace is removed, so "operator [] (" matches too.
    /// </summary>
    public static bool IsSubscriptOperatorDefinition(string line)
    {
        return StringExt.IndexOfText(StringExt.RemoveWhitespace(line), Keywords.Operator + "[](") > -1;
    }

    /// <summary>
    /// Returns the identifier before the first '=', or else the last identifier once a trailing ';'
    /// is removed. "int x = 3;" and "int x;" both give "x".
    /// </summary>
    public static string GetDeclaredName(string line)
    {
        int signIndex = TextUtil.IndexOfCode(line, '=', 0);
        if (signIndex > -1)
            return Identifiers.GetIdentifierEndingAt(line, signIndex - 1);
        else
            return Identifiers.GetIdentifierEndingAt(line.TrimEnd(new char[] { ';' }), -1);
    }

    /// <summary>
    /// An unnamed "namespace" gives an empty name; otherwise the qualified name that ends the line.
    /// </summary>
    public static string GetNamespaceName(string line)
    {
        if (line.Trim() == "namespace")
            return "";
        else
            return Identifiers.GetQualifiedNameEndingAt(line, -1);
    }

    /// <summary>
    /// The name is the identifier before an underlying-type ':' or at the end of the line. "enum
    /// class Color : int" gives "Color", and "enum : int" or a bare "enum" gives an empty name.
    /// </summary>
    public static string GetEnumName(string line)
    {
        int colonIndex = TextUtil.IndexOfCode(line, ':', 0);
        if (colonIndex > -1)
        {
            if (Identifiers.GetIdentifierEndingAt(line, colonIndex - 1) == Keywords.Enum)
                return "";
            else
                return Identifiers.GetIdentifierEndingAt(line, colonIndex - 1);
        }
        else
        {
            if (TextUtil.EndsWithToken(line, line.Length - 1, Keywords.Enum, false, true))
                return "";
            else
                return Identifiers.GetIdentifierEndingAt(line, -1);
        }
    }

    public static bool IsDeclspecProperty(string line)
    {
        if (TextUtil.IndexOfWord(line, "__property ", 0, true) > -1)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Python uses snake-case accessors (get_x), other targets camel case (getX).
    /// </summary>
    public static string GetterPrefix
    {
        get
        {
            if (App.TargetIsPython)
                return "get_";
            else
                return "get";
        }
    }

    public static string SetterPrefix
    {
        get
        {
            if (App.TargetIsPython)
                return "set_";
            else
                return "set";
        }
    }

    public static string GetGetterName(string name)
    {
        return GetterPrefix + name.TrimStart(new char[] { '@' });
    }

    public static string GetSetterName(string name)
    {
        return SetterPrefix + name.TrimStart(new char[] { '@' });
    }

    public static bool IsTypeHeader(StatementType statementType)
    {
        if (statementType == StatementType.EnumHeader || statementType == StatementType.ClassHeader || statementType == StatementType.StructureHeader ||
            statementType == StatementType.UnionHeader)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Returns the position of "noexcept" only when '(' follows it, as in "noexcept(true)"; a bare
    /// noexcept, or none, gives -1. Only the first occurrence is checked.
    /// </summary>
    public static int IndexOfNoexceptSpecifier(string line)
    {
        int asImportantAsIndex = TextUtil.IndexOfCode(line, Keywords.Noexcept, 0, true);
        if (asImportantAsIndex > -1)
        {
            if (TextUtil.NextNonSpaceCharacter(line, asImportantAsIndex + Keywords.Noexcept.Length) == '(')
                return asImportantAsIndex;
            else
                return -1;
        }
        else
        {
            return -1;
        }
    }

    /// <summary>
    /// A leading decltype(...) is returned as written, with isDecltype set and a conversion issue
    /// reported. Otherwise the type before the line's end is returned, with trailing '*' and spaces
    /// removed.
    /// </summary>
    public static string GetReturnType(string line, out bool 
        isDecltype)
    {
        isDecltype = false;

        if (TextUtil.StartsWithToken(line, 0, "decltype(", true, true))
        {
            int openParenthesisIndex = line.IndexOf('(');
            int closeParenthesisIndex = Brackets.FindClosing(line, openParenthesisIndex);
            if (closeParenthesisIndex > -1)
            {
                isDecltype = true;

                ConversionIssues.Report(ConversionIssue.NoEquivalentToDecltype);

                return line.Substring(0, closeParenthesisIndex + 1).TrimStart();
            }
            else
            {
                return "";
            }
        }
        else
        {
            return DeclarationParser.GetTypeBefore(line, -1, ExpressionOptions.None).TrimEnd(new char[] { '*', ' ' }).TrimStart();
        }
    }

    /// <summary>
    /// Removes one trailing array group, then everything from the first '&lt;'. Example:
    /// "std::vector&lt;int&gt;[3]" gives "std::vector".
    /// </summary>
    public static string GetBaseTypeName(string typeName)
    {
        string manipulatedTypeName = typeName;
        if (StringExt.EndsWithChar(manipulatedTypeName, ']'))
        {
            int openBracketIndex = Brackets.FindOpeningSquare(manipulatedTypeName, manipulatedTypeName.Length - 1);
            if (openBracketIndex > -1)
                manipulatedTypeName = manipulatedTypeName.Substring(0, openBracketIndex).TrimEnd();
        }
        int openAngleIndex = manipulatedTypeName.IndexOf('<');
        if (openAngleIndex > -1)
            manipulatedTypeName = manipulatedTypeName.Substring(0, openAngleIndex).TrimEnd();

        return manipulatedTypeName;
    }

    /// <summary>
    /// The word class must be outside () and &lt;&gt; so "template&lt;class T&gt;" or a cast is not
    /// taken for a header, and the line may not contain '('.
    /// </summary>
    public static bool IsClassHeader(string line)
    {
        int classIndex = TextUtil.IndexOfWord(line, Keywords.Class, 0, true);
        if (classIndex > -1 && !Brackets.IsEnclosed(line, classIndex, BracketKind.Round) &&
            !Brackets.IsEnclosed(line, classIndex, BracketKind.Angle) && line.IndexOf('(') == -1)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Besides the bracket tests, the line may not contain '(' or '}'. The text after "struct", cut
    /// at '&lt;' or ':', may only be a name optionally followed by final or sealed. "struct Point :
    /// Base" passes, and "struct Point p;" fails.
    /// </summary>
    public static bool IsStructHeader(string line)
    {
        int structIndex = TextUtil.IndexOfWord(line, Keywords.Struct, 0, true);
        if (structIndex > -1 && !Brackets.IsEnclosed(line, structIndex, BracketKind.Round) &&
            !Brackets.IsEnclosed(line, structIndex, BracketKind.Angle) && line.IndexOf('(') == -1
            && line.IndexOf('}') == -1)
        {
            string textAfterStructIdentifier = 
                line.Substring(structIndex + Keywords.Struct.Length).Trim();

            int firstIndex = textAfterStructIdentifier.IndexOfAny(new char[] { '<', ':' });
            if (firstIndex > -1)
                textAfterStructIdentifier = textAfterStructIdentifier.Substring(0, firstIndex).
                    TrimEnd();

            string[] words = textAfterStructIdentifier.Split(' ');

            if (words.Length == 1)
                return true;

            if (words.Length == 2)
            {
                if (words[1] == Keywords.Final || words[1] == Keywords.Sealed)
                    return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Finds the class name in a header. "::" is replaced by two letters of the same length so
    /// positions stay the same while finding a single ':'. The earlier of ':' or '&lt;' ends the
    /// name, and a trailing final or sealed is skipped. Example: "class Derived final : public
    /// Base" gives "Derived"; "class : Base" gives an empty name.
    /// </summary>
    public static string GetClassName(string line, 
        string keyword)
    {
        string linePortionReplacement = line.Replace("::", "xx");

        int parentClassEndIndex = TextUtil.IndexOfCode(linePortionReplacement, ':', 0);
        int templateStartIndex = TextUtil.IndexOfCode(linePortionReplacement, '<', 0);

        int finalNameIndex;
        if (parentClassEndIndex > -1 && (templateStartIndex == -1 || parentClassEndIndex < templateStartIndex))
            finalNameIndex = parentClassEndIndex;
        else if (templateStartIndex > -1 && (parentClassEndIndex == -1 || templateStartIndex < parentClassEndIndex))
            finalNameIndex = templateStartIndex;
        else
            finalNameIndex = -1;

        string firstTry;
        if (finalNameIndex > -1)
        {
            if (Identifiers.GetIdentifierEndingAt(line, finalNameIndex - 1) == keyword)
                return "";

            firstTry = Identifiers.GetIdentifierEndingAt(line, finalNameIndex - 1);
            if (firstTry == Keywords.Final)
            {
                int afterFinalNameIndex = StringExt.LastIndexOfText(line, Keywords.Final, finalNameIndex);
                return Identifiers.GetIdentifierEndingAt(line, afterFinalNameIndex - 1);
            }
            else
            {
                return firstTry;
            }
        }

        if (TextUtil.EndsWithToken(line, line.Length - 1, keyword, true, true))
            return "";

        firstTry = Identifiers.GetIdentifierEndingAt(line, -1);
        if (firstTry == Keywords.Final)
        {
            int lastConstIndex = StringExt.LastIndexOfText(line, Keywords.Final);
            return Identifiers.GetIdentifierEndingAt(line, lastConstIndex - 1);
        }
        else if (firstTry == Keywords.Sealed)
        {
            int lastConstExprIndex = StringExt.LastIndexOfText(line, Keywords.Sealed);
            return Identifiers.GetIdentifierEndingAt(line, lastConstExprIndex - 1);
        }
        else
        {
            return firstTry;
        }
    }

    /// <summary>
    /// True for lines ending in ';' that start with class, struct or enum. For class, struct and
    /// plain enum, a second word followed by an identifier, '*' or '&amp;' makes it a variable
    /// instead. "class Foo;" is true and "struct Foo *p;" is false. "enum class E;" skips that test
    /// and is true.
    /// </summary>
    public static bool IsForwardDeclaration(string line)
    {
        if (StringExt.EndsWithChar(line, ';'))
        {
            if (StringExt.IndexOfText(line, "class ") > -1 ||
                StringExt.IndexOfText(line, "struct ") > -1 ||
                StringExt.IndexOfText(line, "enum ") > -1)
            {
                if (TextUtil.StartsWithToken(line, 0, "class ", true, true) ||
                    TextUtil.StartsWithToken(line, 0, "struct ", true, true) ||
                    TextUtil.StartsWithToken(line, 0, "enum ", true, true))
                {
                    if (TextUtil.StartsWithToken(line, 0, "class ", true, true) ||
                        TextUtil.StartsWithToken(line, 0, "struct ", true, true) ||
                        (TextUtil.StartsWithToken(line, 0, "enum ", true, true) && !
                        TextUtil.StartsWithToken(line, 0, "enum class ", true, true)))
                    {
                        string trimmedLine = line.Trim();
                        int spaceIndex = trimmedLine.IndexOf(' ');
                        int nextSpaceIndex = TextUtil.IndexOfCode(trimmedLine, ' ', spaceIndex + 1);
                        if (nextSpaceIndex > 0)
                        {
                            // A ':' before the second space belongs to a base or underlying type
                            // list, not a declarator, so the variable test is skipped.
                            int classStructInheritanceColonIndex = trimmedLine.IndexOf(':');
                            if (classStructInheritanceColonIndex == -1 || classStructInheritanceColonIndex > nextSpaceIndex)
                            {
                                char charAfterSpace = TextUtil.NextNonSpaceCharacter(trimmedLine, nextSpaceIndex + 1);
                                if (Identifiers.IsIdentifierCharacter(charAfterSpace) || charAfterSpace == '*' || charAfterSpace == '&')
                                    return false;
                            }
                        }
                    }

                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// "union" appearing as code on a line without '(' counts as a union header.
    /// </summary>
    public static bool IsUnionHeader(string line)
    {
        if (TextUtil.IndexOfCode(line, "union", 0, true) > -1 && line.IndexOf('(') == -1)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Decides whether a line is a function header. It needs a name before the first '('. Calls are
    /// rejected: chained or arithmetic uses after ')', expression arguments other than "...", an
    /// assignment before '(', case labels, and return, sizeof, alignof, decltype or typeid. A
    /// return type before the name (a space before '(') makes it a header unless it is "else if".
    /// </summary>
    public static bool IsMethodHeader(string line, 
        string blockName, bool followedByBlock)
    {
        int parenthesisIndex = TextUtil.IndexOfCode(line, '(', 0);
        if (parenthesisIndex > -1 && line.Substring(0, parenthesisIndex).Trim().Length > 0)
        {
            // "Point p({...})" is a braced initialiser, not a parameter list.
            if (TextUtil.NextNonSpaceCharacter(line, parenthesisIndex + 1) == '{')
                return false;

            if (StringExt.StartsWithText(line,
                "typedef "))
            {
                return false;
            }

            if (TextUtil.EndsWithToken(line, parenthesisIndex - 1, "decltype", true, true))
                return false;

            int closeParenthesisIndex = Brackets.FindClosing(line, parenthesisIndex);
            if (closeParenthesisIndex == -1)
                return false;
            else if (closeParenthesisIndex < line.Length - 1)
            {
                char afterCallParenthesisCharacter = TextUtil.NextNonSpaceCharacter(line, closeParenthesisIndex + 1);
                if (afterCallParenthesisCharacter == '.' || afterCallParenthesisCharacter == '+' ||
                    afterCallParenthesisCharacter == '*' || afterCallParenthesisCharacter == '/' ||
                    afterCallParenthesisCharacter == '<' || afterCallParenthesisCharacter == '>')
                {
                    return false;
                }
            }

            string arguments = Brackets.GetContents(line, parenthesisIndex, closeParenthesisIndex);

            if (arguments.Length > 0)
            {
                string[] argumentList = TextUtil.SplitOutsideBrackets(arguments, ',', 
                    false);

                for (int j = 0; j < argumentList.Length; j++)
                {
                    if (DeclarationParser.IsExpression(argumentList[j].Trim()) && argumentList[j].Trim() != "...")
                    {
                        return false;
                    }
                }
            }

            int assignmentOperatorIndex = line.IndexOf('=');
            if (assignmentOperatorIndex > -1 && assignmentOperatorIndex < parenthesisIndex &&
                TextUtil.IndexOfCode(line.Substring(0, parenthesisIndex), Keywords.Operator, 0, true) == -1)
            {
                return false;
            }

            if (TextUtil.StartsWithToken(line, 0, "case ", true, true))
                return false;

            string invocationInLine = line.Substring(0, parenthesisIndex).Trim();
            if (invocationInLine == Keywords.Return ||
                invocationInLine == Keywords.Alignof || invocationInLine == Keywords.Sizeof || 
                invocationInLine == Keywords.Decltype || invocationInLine == Keywords.Typeid)
            {
                return false;
            }

            // A single token before '(' is a header only as a constructor ("A::A", "A<T>::A" or
            // the block name), a destructor, or a non-control line that opens a block. Example:
            // "draw(x);" in a block named Canvas is false, and "Canvas(int w)" is true.
            if (invocationInLine.IndexOf(' ') == -1)
            {
                int potentialConstructorIndex = TextUtil.LastIndexOfCode(invocationInLine, "::", -1, true);
                if (potentialConstructorIndex > -1)
                {
                    string beforeSeparatorAndCall = "";
                    // For "Box<T>::Box" the class name is the identifier before the template's
                    // '<'.
                    if (TextUtil.PreviousNonSpaceCharacter(invocationInLine, potentialConstructorIndex - 1) == '>')
                    {
                        int templateParameterStartIndex = invocationInLine.LastIndexOf('>',
                            potentialConstructorIndex - 1);
                        int templateParameterEndIndex = Brackets.FindOpening(invocationInLine, templateParameterStartIndex);
                        if (templateParameterEndIndex > -1)
                        {
                            beforeSeparatorAndCall = Identifiers.GetIdentifierEndingAt(invocationInLine.Substring(0, templateParameterEndIndex), -1);
                        }
                    }

                    if (beforeSeparatorAndCall.Length == 0)
                    {
                        beforeSeparatorAndCall = Identifiers.GetIdentifierEndingAt(invocationInLine.Substring(0,
                            potentialConstructorIndex), -1);
                    }

                    string afterSeparator = invocationInLine.Substring(potentialConstructorIndex + 2).Trim();

                    if (beforeSeparatorAndCall == afterSeparator)
                        return true;
                }


                if (invocationInLine == blockName)
                    return true;

                if (StringExt.RemoveWhitespace(invocationInLine) == "~" + blockName ||
                    StringExt.IndexOfText(StringExt.RemoveWhitespace(invocationInLine), "::~")
                    > -1)
                {
                    return true;
                }

                if (IsControlStatement(line))
                    return false;

                if (followedByBlock)
                    return true;
            }
            else
            {
                if (invocationInLine == Keywords.ElseIf)
                    return false;
                else
                    return true;
            }
        }
        else if (IsDeclspecProperty(line))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Counts top-level comma-separated parameters in the first parameter list. "f()" gives 0 and
    /// "f(void)" gives 1; for operator() the list after the operator's own parentheses is used.
    /// </summary>
    public static int GetParameterCount(string line)
    {
        int openParenthesisIndex = IndexOfParameterList(line);

        if (openParenthesisIndex > -1)
        {
            string parameters = Brackets.GetContents(line, openParenthesisIndex);

            if (parameters.Length > 0)
            {
                string[] paramStrings = TextUtil.SplitOutsideBrackets(parameters, ',', 
                    false);
                return paramStrings.Length;
            }
        }

        return 0;
    }

    /// <summary>
    /// The required count is the index of the first parameter containing '='. Example: "f(int a,
    /// int b = 1, int c = 2)" gives 3 total and 1 required; with no defaults, both counts are
    /// equal.
    /// </summary>
    public static void GetParameterCounts(string line, out int parameterCount,
        out int requiredParameterCount)
    {
        parameterCount = 0;
        requiredParameterCount = 0;

        int openParenthesisIndex = IndexOfParameterList(line);

        if (openParenthesisIndex > -1)
        {
            string parameters = Brackets.GetContents(line, openParenthesisIndex);

            if (parameters.Length > 0)
            {
                string[] paramStrings = TextUtil.SplitOutsideBrackets(parameters, ',', 
                    false);
                parameterCount = paramStrings.Length;
                requiredParameterCount = parameterCount;
                for (int j = 0; j < parameterCount; j++)
                {
                    if (paramStrings[j].IndexOf('=') > -1)
                    {
                        requiredParameterCount = j;
                        break;
                    }
                }
            }
            
        }
    }

    /// <summary>
    /// Overloads that drop the outputs the caller does not need.
    /// </summary>
    public static void GetParameterTypes(string line, out System.Collections.Generic.List<string> 
        parameterTypes)
    {
        List<string> parameterNames, parameterDefaults;
        GetParameterTypes(line, out parameterTypes, out parameterNames, 
            out parameterDefaults);
    }

    public static void GetParameterTypes(string line, out System.Collections.Generic.List<string> 
        parameterTypes, out System.Collections.Generic.List<string> parameterDefaults)
    {
        List<string> parameterNames;
        GetParameterTypes(line, out parameterTypes, out parameterNames, 
            out parameterDefaults);
    }

    /// <summary>
    /// Fills three lists with one entry per parameter, in order: type, name and default. One
    /// leading annotation prefix is stripped, and a leading const stays in the type. The name is
    /// empty when the parameter has no name, and the default keeps " = value" with a leading space.
    /// Example: "const Foo&amp; f = Foo()" gives "const Foo", "f" and " = Foo()".
    /// </summary>
    public static void GetParameterTypes(string line, out System.Collections.Generic.List<string> 
        parameterTypes, out System.Collections.Generic.List<string> parameterNames,
        out System.Collections.Generic.List<string> parameterDefaults)
    {
        parameterTypes = new System.Collections.Generic.List<string>();
        parameterNames = new System.Collections.Generic.List<string>();
        parameterDefaults = new System.Collections.Generic.List<string>();

        int openParenthesisIndex = IndexOfParameterList(line);

        if (openParenthesisIndex > -1)
        {
            string parameters = Brackets.GetContents(line, openParenthesisIndex);

            if (parameters.Length > 0)
            {
                string[] paramStrings = TextUtil.SplitOutsideBrackets(parameters, ',', 
                    false);

                for (int j = 0; j < paramStrings.Length; j++)
                {
                    string paramString = paramStrings[j].Trim();

                    if (StringExt.StartsWithText(paramString, "_In_"))
                    {
                        paramString = paramString.Substring("_In_".Length).TrimStart();
                    }
                    else if (StringExt.StartsWithText(paramString,
                        "_In_opt_"))
                    {
                        paramString = paramString.Substring("_In_opt_".Length).TrimStart();
                    }
                    else if (StringExt.StartsWithText(paramString,
                        "_Inout_"))
                    {
                        paramString = paramString.Substring("_Inout_".Length).TrimStart();
                    }
                    else if (StringExt.StartsWithText(paramString,
                        "_Inout_opt_"))
                    {
                        paramString = paramString.Substring("_Inout_opt_".Length).TrimStart();
                    }
                    else if (StringExt.StartsWithText(paramString,
                        "_Out_"))
                    {
                        paramString = paramString.Substring("_Out_".Length).TrimStart();
                    }
                    else if (StringExt.StartsWithText(paramString,
                        "_Out_opt_"))
                    {
                        paramString = paramString.Substring("_Out_opt_".Length).TrimStart();
                    }
                    else if (StringExt.StartsWithText(paramString,
                        "_Outptr_"))
                    {
                        paramString = paramString.Substring("_Outptr_".Length).TrimStart();
                    }
                    else if (StringExt.StartsWithText(paramString,
                        "_Outptr_opt_"))
                    {
                        paramString = paramString.Substring("_Outptr_opt_".Length).TrimStart();
                    }

                    if (TextUtil.StartsWithToken(paramString, 0, Keywords.Const, false, true))
                    {
                        string strippedParamString = paramString.Substring(Keywords.Const.Length).TrimStart();
                        parameterTypes.Add(Keywords.Const + " " + Identifiers.GetQualifiedNameStartingAt(strippedParamString, 0));
                    }
                    else
                    {
                        parameterTypes.Add(Identifiers.GetQualifiedNameStartingAt(paramString, 0));
                    }

                    int assignmentOperatorIndex = paramString.IndexOf('=');
                    if (assignmentOperatorIndex > -1)
                    {
                        parameterDefaults.Add(" " + paramString.Substring(assignmentOperatorIndex));
                        // When the text before '=' without '*' and '&' equals the type, no name
                        // was written, so an empty name keeps the three lists aligned.
                        if (StringExt.RemoveWhitespace(paramString.Substring(0, assignmentOperatorIndex).Trim().Replace("*",
                            "").Replace("&", "")) == StringExt.RemoveWhitespace(parameterTypes[j]))
                        {
                            parameterNames.Add("");
                        }
                        else
                        {
                            parameterNames.Add(Identifiers.GetIdentifierEndingAt(paramString.Substring(0, assignmentOperatorIndex), 
                                -1));
                        }
                    }
                    else
                    {
                        parameterDefaults.Add("");
                        if (StringExt.RemoveWhitespace(paramString.Trim().Replace("*", "").Replace("&", "")) ==
                            StringExt.RemoveWhitespace(parameterTypes[j]))
                        {
                            parameterNames.Add("");
                        }
                        else
                        {
                            parameterNames.Add(Identifiers.GetIdentifierEndingAt(paramString, -1));
                        }
                    }
                }

                return;
            }
        }
    }

    /// <summary>
    /// Returns one name per parameter: array brackets from the first '[' on are removed and the
    /// identifier before any default is taken. "int a[10]" gives "a", and an unnamed "int" gives
    /// "int".
    /// </summary>
    public static System.Collections.Generic.IReadOnlyList<string> GetParameterNames(string line)
    {
        int openParenthesisIndex = IndexOfParameterList(line);
        if (openParenthesisIndex > -1)
        {
            string parameters = Brackets.GetContents(line, openParenthesisIndex);

            if (parameters.Length > 0)
            {
                string[] paramStrings = TextUtil.SplitOutsideBrackets(parameters, ',', 
                    false);

                System.Collections.Generic.List<string> parameterNames = new System.Collections.Generic.List<string>();

                for (int j = 0; j < paramStrings.Length; j++)
                {
                    string paramString = paramStrings[j].Trim();

                    if (StringExt.EndsWithChar(paramString, ']'))
                    {
                        int arraySizeBracketIndex = paramString.IndexOf('[');
                        if (arraySizeBracketIndex > -1)
                            paramString = paramString.Substring(0, arraySizeBracketIndex);
                    }

                    int assignmentOperatorIndex = paramString.IndexOf('=');
                    if (assignmentOperatorIndex > -1)
                    {
                        parameterNames.Add(Identifiers.GetIdentifierEndingAt(paramString.Substring(0, assignmentOperatorIndex),
                            -1));
                    }
                    else
                    {
                        parameterNames.Add(Identifiers.GetIdentifierEndingAt(paramString, -1));
                    }
                }

                return parameterNames;
            }
        }

        return new System.Collections.Generic.List<string>();
    }

    /// <summary>
    /// Turns leading "**" pointer syntax into array brackets. The brackets are "[]" repeated when
    /// the star count equals arrayRank, and come from ArrayRank.GetBrackets otherwise. A '*' is
    /// kept in front for char types when the prefixed char-array option is on. Example: "**p" with
    /// rank 2 gives "p[][]". Text not starting with "**", or already followed by '[', is returned
    /// trimmed but otherwise unchanged.
    /// </summary>
    public static string ConvertMultiplePointerType(string typeText, string 
        baseType, int arrayRank)
    {
        typeText = typeText.TrimStart();

        if (StringExt.StartsWithText(typeText, "**"))
        {
            int starCount = 0;
            // The loop finds the first character that is neither '*' nor space; the variable ends
            // up holding the index just past the following name, or that character's index when no
            // name starts there.
            for (int j = 0; j < typeText.Length; j++)
            {
                if (typeText[j] != '*' && typeText[j] != ' ')
                {
                    string identifier = Identifiers.GetQualifiedNameStartingAt(typeText.Substring(j), 0);
                    if (identifier.Length > 0)
                    {
                        starCount = StringExt.IndexOfText(typeText, identifier, j) + identifier.Length;
                        break;
                    }
                    else
                    {
                        starCount = j;
                        break;
                    }
                }
            }

            // Nothing but stars means only the bracket text is returned.
            if (starCount == 0)
            {
                bool isVisualBasic = UsesPrefixedCharArray(baseType);
                int matchIndex = TextUtil.CountRun(typeText, '*', 0);
                string withoutVariableStyleBrackets;
                if (matchIndex == arrayRank)
                {
                    withoutVariableStyleBrackets = TextUtil.Repeat(matchIndex, "[]");
                }
                else
                {
                    withoutVariableStyleBrackets = ArrayRank.GetBrackets(matchIndex);
                }

                if (isVisualBasic)
                    return '*' + withoutVariableStyleBrackets;
                else
                    return withoutVariableStyleBrackets;
            }
            else if (TextUtil.NextNonSpaceCharacter(typeText, starCount) != '[')
            {
                bool isVisualBasic = UsesPrefixedCharArray(baseType);
                int matchIndex = TextUtil.CountRun(typeText, '*', 0);
                string withoutVariableStyleBrackets;
                if (matchIndex == arrayRank)
                {
                    withoutVariableStyleBrackets = TextUtil.Repeat(matchIndex, "[]");
                }
                else
                {
                    withoutVariableStyleBrackets = ArrayRank.GetBrackets(matchIndex);
                }

                // The brackets go right after the name, then the leading run of stars is cut off.
                typeText = typeText.Insert(starCount, withoutVariableStyleBrackets);

                if (isVisualBasic)
                    return '*' + typeText.Substring(matchIndex).TrimStart();
                else
                    return typeText.Substring(matchIndex).TrimStart();
            }
        }

        return typeText;
    }

    public static string CharTypeName
    {
        get
        {
            return BuiltInTypes.GetName(BuiltInType.Char);
        }
    }

    /// <summary>
    /// True only when the option is on and the type is the target's char type.
    /// </summary>
    public static bool UsesPrefixedCharArray(string typeName)
    {
        if (Options.Current.CharPointerAsPrefixedArray && typeName == CharTypeName)
            return true;

        return false;
    }

    public static bool UsesCharArray(string typeName)
    {
        if (Options.Current.CharPointerAsArray && typeName == CharTypeName)
            return true;

        return false;
    }

    /// <summary>
    /// True for declarations ending in "=default" or "= default", or "=delete" or "= delete", after
    /// trailing ';' is removed; each case reports its conversion issue.
    /// </summary>
    public static bool IsDefaultedOrDeleted(string line)
    {
        if (line.IndexOf('=') > -1)
        {
            if (StringExt.EndsWithText(line.TrimEnd(new char[] { ';' }), "=default") || 
                StringExt.EndsWithText(line.TrimEnd(new char[] { ';' }), "= default"))
            {
                ConversionIssues.Report(ConversionIssue.NoEquivalentToEqualsDefault);
                return true;
            }
            else if (StringExt.EndsWithText(line.TrimEnd(new char[] { ';' }), "=delete") || 
                StringExt.EndsWithText(line.TrimEnd(new char[] { ';' }), "= delete"))
            {
                ConversionIssues.Report(ConversionIssue.NoEquivalentToEqualsDelete);
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Gives the keyword and name for a class, struct or union header. isStruct is set only for
    /// structs, and isClassOrUnion for every other statement type.
    /// </summary>
    public static void GetClassHeaderInfo(string line, StatementType 
        statementType, out bool isClassOrUnion, out bool isStruct, out string keyword, out string name)
    {
        isClassOrUnion = false;
        isStruct = false;

        if (statementType == StatementType.ClassHeader)
            keyword = Keywords.Class;
        else if (statementType == StatementType.UnionHeader)
            keyword = "union";
        else
            keyword = Keywords.Struct;

        if (statementType == StatementType.UnionHeader)
            name = GetUnionName(line);
        else
            name = GetClassName(line, keyword);

        if (statementType == StatementType.StructureHeader)
        {
            isStruct = true;
        }
        else
        {
            isClassOrUnion = true;
        }
    }

    /// <summary>
    /// Reports whether name is changed by increment or decrement from index on: "x++", "x+=",
    /// "x=x+", "x--", "x-=", or prefix "++x"/"--x". The forms "x=x-" also count. Prefix forms
    /// followed by '.' or "-&gt;" only touch a member and are ignored.
    /// </summary>
    public static bool IsVariableIncremented(string name, System.Collections.Generic.IReadOnlyList<string> 
        lines, int index, bool restrictToScope)
    {
        int matchIndex;
        string[] searchStrings = new string[] { name + "++", name + "+=", name + "=" + name + "+", name + "--",
            name + "-=" };
        if (LineSearch.ContainsAny(lines, searchStrings, index, false, false, 
            out matchIndex, false))
        {
            return true;
        }

        string[] outerSearchStrings = new string[] { "++" + name, "--" + name };
        foreach (string outerSearchString in outerSearchStrings)
        {
            System.Collections.Generic.List<string> linesFoundMatchIn = new System.Collections.Generic.List<string>();
            LineSearch.CollectLines(lines, outerSearchString, index, false, false, 
                linesFoundMatchIn);

            foreach (string lineFoundMatchIn in linesFoundMatchIn)
            {
                int innerIndex = -1;
                while ((innerIndex = TextUtil.IndexOfCode(lineFoundMatchIn, outerSearchString, innerIndex + 1, true)) > -1)
                {
                    int afterInnerIndex = innerIndex + outerSearchString.Length;
                    // A prefix match at the very end of the line is a complete increment.
                    if (afterInnerIndex == lineFoundMatchIn.Length)
                        return true;

                    char afterInnerCharacter = TextUtil.NextNonSpaceCharacter(lineFoundMatchIn, afterInnerIndex);
                    if (afterInnerCharacter != '.' && 
                        (afterInnerCharacter != '-' || !TextUtil.StartsWithToken(lineFoundMatchIn, afterInnerIndex, "->", 
                        false, true)))
                    {
                        return true;
                    }
                }
            }
        }

        string mistakenlySelfDecrementString = name + "=" + name + "-";
        if (LineSearch.ContainsAny(lines, mistakenlySelfDecrementString, index, false, 
            false, out matchIndex, "", restrictToScope))
        {
            string lineFoundMatchIn = 
                StringExt.RemoveWhitespace(lines[matchIndex]);

            int equalsIndex = StringExt.IndexOfText(lineFoundMatchIn, 
                mistakenlySelfDecrementString);
            // "x=x->next" is member access, not a decrement, so a '>' after the match gives false.
            if (lineFoundMatchIn[equalsIndex + mistakenlySelfDecrementString.Length] == '>')
                return false;
            else
                return true;
        }

        return false;
    }

    /// <summary>
    /// Matches "friend class X;", "friend struct X;", or a two-word "friend X;" (exactly one
    /// space).
    /// </summary>
    public static bool IsFriendDeclaration(string line)
    {
        if (StringExt.EndsWithChar(line, ';'))
        {
            if (TextUtil.StartsWithToken(line, 0, "friend class", true, true) || TextUtil.StartsWithToken(line, 0, "friend struct", true, true))
            {
                return true;
            }
            else if (TextUtil.StartsWithToken(line, 0, "friend ", true, true) && TextUtil.CountCharacter(line.Trim(), ' ') == 1)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Each unsupported cast kind found in the line is reported once per call.
    /// </summary>
    public static void NoteUnsupportedCasts(string line)
    {
        if (TextUtil.IndexOfCode(line, "reinterpret_cast", 0, true) > -1)
        {
            ConversionIssues.Report(ConversionIssue.NoEquivalentToReinterpretCast);
        }

        if (TextUtil.IndexOfCode(line, "const_cast", 0, true) > -1)
        {
            ConversionIssues.Report(ConversionIssue.NoEquivalentToConstCast);
        }
    }

    /// <summary>
    /// The extern keyword on a line without '(' counts as an extern variable declaration.
    /// </summary>
    public static bool IsExternDeclaration(string line)
    {
        if (TextUtil.IndexOfCode(line, Keywords.Extern, 0, true) > -1 && line.IndexOf('(') == -1)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Returns the first qualified name of each parameter. Unlike GetParameterTypes, no const
    /// handling is done, so "const int x" gives "const".
    /// </summary>
    public static System.Collections.Generic.IReadOnlyList<string> GetParameterTypeList(string line)
    {
        int openParenthesisIndex = IndexOfParameterList(line);

        if (openParenthesisIndex > -1)
        {
            string parameters = Brackets.GetContents(line, openParenthesisIndex);

            if (parameters.Length > 0)
            {
                string[] parameterDefinitions = TextUtil.SplitOutsideBrackets(parameters, ',', 
                    false);

                for (int j = 0; j < parameterDefinitions.Length; j++)
                {
                    parameterDefinitions[j] = Identifiers.GetQualifiedNameStartingAt(parameterDefinitions[j], 0);
                }

                return System.Linq.Enumerable.ToList(parameterDefinitions);
            }
        }

        return new System.Collections.Generic.List<string>();
    }

    /// <summary>
    /// Returns the identifier right after the first whole-word use of keyword.
    /// </summary>
    public static string GetNameAfterKeyword(string line, 
        string keyword)
    {
        int typedefIndex = TextUtil.IndexOfWord(line, keyword, 0, true);

        return Identifiers.GetIdentifierStartingAt(line, typedefIndex + keyword.Length);
    }

    /// <summary>
    /// "union {" gives an empty name, which the caller turns into an anonymous name.
    /// </summary>
    public static string GetUnionName(string line)
    {
        int unionIndex = TextUtil.IndexOfWord(line, "union", 0, true);

        return Identifiers.GetIdentifierStartingAt(line, unionIndex + "union".Length);
    }

    /// <summary>
    /// Extracts a function's name. The parameter list is the last ')' before a top-level ':'
    /// starting an initialiser list, or before noexcept(...), or the last ')' in the line. Example:
    /// "Foo::Foo(int a) : m(a)" gives "Foo". Operators give "operator==" style text, destructors
    /// "~Name". Lines without '(' take the name before a trailing {...}, before [...], or at the
    /// end.
    /// </summary>
    public static string GetMethodName(string line)
    {
        int parentClassEndIndex = -1;
        int index = line.Length;
        while ((index = line.LastIndexOf(':', index - 1)) > -1)
        {
            // The second ':' of a "::" pair is skipped along with the first, so only a single
            // top-level ':' is kept.
            if (index > 0 && line[index - 1] == ':')
            {
                index--;
            }
            else if (!Brackets.IsEnclosed(line, index, BracketKind.Round))
            {
                parentClassEndIndex = index;
                break;
            }
        }

        int lastCloseParenIndex;
        if (parentClassEndIndex > -1)
        {
            lastCloseParenIndex = line.LastIndexOf(')', parentClassEndIndex);
        }
        else
        {
            int positionAfterParameters = IndexOfNoexceptSpecifier(line);
            if (positionAfterParameters > -1)
            {
                lastCloseParenIndex = line.LastIndexOf(')', positionAfterParameters);
            }
            else
            {
                lastCloseParenIndex = line.LastIndexOf(')');
            }
        }

        int openParenIndex = -1;
        if (lastCloseParenIndex > -1)
        {
            openParenIndex = Brackets.FindOpening(line, lastCloseParenIndex);
        }

        // If the group found belongs to noexcept(...), for example "f(int) noexcept(true)", the
        // search steps back to the real parameter list before it.
        if (openParenIndex > -1 && TextUtil.EndsWithToken(line, openParenIndex - 1, Keywords.Noexcept, true, 
            true))
        {
            int noexceptIndex = StringExt.LastIndexOfText(line, Keywords.Noexcept, 
                openParenIndex);
            if (noexceptIndex > 0 && TextUtil.PreviousNonSpaceCharacter(line, noexceptIndex - 1) == ')')
            {
                lastCloseParenIndex = line.LastIndexOf(')', noexceptIndex);
                openParenIndex = Brackets.FindOpening(line, lastCloseParenIndex);
            }
        }

        if (openParenIndex > -1)
        {
            // Removing a calling convention shifts characters, so the '(' is found again.
            if (MethodConverter.RemoveCallingConvention(ref line, openParenIndex))
                openParenIndex = line.IndexOf('(');

            int operatorIndex = TextUtil.IndexOfCode(line, Keywords.Operator, 0, true);
            if (operatorIndex > -1)
            {
                return line.Substring(operatorIndex, openParenIndex - operatorIndex).Trim();
            }
            else if (line.LastIndexOf('~', openParenIndex) > -1)
            {
                return "~" + Identifiers.GetIdentifierEndingAt(line, openParenIndex - 1);
            }
            else
            {
                return Identifiers.GetIdentifierEndingAt(line, openParenIndex - 1);
            }
        }
        else if (StringExt.EndsWithChar(line, '}'))
        {
            int openBraceIndex = Brackets.FindOpening(line, line.Length - 1);
            return Identifiers.GetIdentifierEndingAt(line, openBraceIndex - 1);
        }
        else if (TextUtil.EndsWithToken(line, line.Length - 1, ']', true))
        {
            int closeBracketIndex = line.LastIndexOf(']');
            int openBracketIndex = Brackets.FindOpeningSquare(line, closeBracketIndex);
            if (openBracketIndex > -1)
            {
                return Identifiers.GetIdentifierEndingAt(line, openBracketIndex - 1);
            }
            else
            {
                return "";
            }
        }
        else
        {
            return Identifiers.GetIdentifierEndingAt(line.TrimEnd(new char[] { ';' }), -1);
        }
    }

    /// <summary>
    /// For Java targets every STL type counts as incomplete; otherwise the registry flag for that
    /// name and parameter count decides.
    /// </summary>
    public static bool IsIncompleteType(string typeName, int 
        typeParameterCount)
    {
        if (App.TargetIsJava && StlTypes.IsStlType(typeName))
            return true;

        TypeEntry classOrNamespace = TypeRegistry.Instance.FindType(typeName, typeParameterCount);
        if (classOrNamespace != null && classOrNamespace.IsIncomplete)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Removes an empty "X::~X()" definition when X is known to have an empty destructor and the
    /// next two code lines are "{" and "}". It returns true only when the block was removed, which
    /// requires at least two lines after index.
    /// </summary>
    public static bool RemoveEmptyDestructor(string line, System.Collections.Generic.List<string> 
        lines, int index)
    {
        int destructorIndex = StringExt.IndexOfText(line, "::~");

        if (destructorIndex > -1 && index + 2 < lines.Count)
        {
            string parentClass = Identifiers.GetQualifiedNameEndingAt(line, destructorIndex - 1);
            TypeEntry parentClassOrNamespace = TypeRegistry.Instance.FindType(parentClass);
            if (parentClassOrNamespace != null && parentClassOrNamespace.HasEmptyDestructor)
            {
                int nextTokenIndex = DeclarationParser.NextCodeLine(lines, index + 1);
                if (nextTokenIndex > -1 && TextUtil.StartsWithToken(lines[nextTokenIndex], 0, '{', true))
                {
                    nextTokenIndex = DeclarationParser.NextCodeLine(lines, nextTokenIndex + 1);
                    if (nextTokenIndex > -1 && TextUtil.StartsWithToken(lines[nextTokenIndex], 0, '}', true))
                    {
                        LineSearch.RemoveBlock(lines, index);
                        return true;
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Only the exact forms extern "C" and extern "C++" (either letter case) are linkage
    /// specifications.
    /// </summary>
    public static bool IsExternLinkageSpecification(string line)
    {
        return TextUtil.StartsWithToken(line, 0, Keywords.Extern + " \"", true, true) && (line.Trim() == Keywords.Extern + " \"C\"" ||
            line.Trim() == Keywords.Extern + " \"c\"" || line.Trim() == Keywords.Extern + " \"C++\"" || line.Trim() == Keywords.Extern +
            " \"c++\"");
    }

    /// <summary>
    /// For operator() the first '(' belongs to the operator's name, so the '(' matching the last
    /// ')' is used; otherwise the first '('. Example: "bool operator()(int x)" gives the '(' before
    /// "int x".
    /// </summary>
    public static int IndexOfParameterList(string line)
    {
        if (StringExt.IndexOfText(StringExt.RemoveWhitespace(line), Keywords.Operator + "()") > -1)
        {
            int lastCloseParenIndex = line.LastIndexOf(')');
            if (lastCloseParenIndex > -1)
            {
                return Brackets.FindOpening(line, lastCloseParenIndex);
            }
            else
            {
                return -1;
            }
        }

        return line.IndexOf('(');
    }

    /// <summary>
    /// "::" becomes "." before the built-in and registry lookups, and IsOptionalType turns dots
    /// back into "::" for its own check.
    /// </summary>
    public static bool IsValueType(string typeName)
    {
        typeName = typeName.Replace("::", ".");
        if (BuiltInTypes.IsBuiltIn(typeName))
            return true;
        if (IsOptionalType(typeName))
            return true;

        TypeEntry classOrNamespace = TypeRegistry.Instance.FindType(typeName);
        if (classOrNamespace != null && classOrNamespace.IsValueType)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Matches std::conditional, a bare conditional&lt;...&gt; when std is assumed, or text
    /// containing _Return_type_success_.
    /// </summary>
    public static bool IsConditionalType(string typeName)
    {
        if (StringExt.IndexOfText(typeName, "std::conditional") > -1 ||
            IsStdNamespaceAssumed("") && StringExt.IndexOfText(typeName, "conditional<") > -1 || 
            StringExt.IndexOfText(typeName, "_Return_type_success_") > -1)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// A struct defined inside a parameter ("struct { int x; } p") is reported, because it has no
    /// target equivalent.
    /// </summary>
    public static bool DefinesStructInParameters(string parameter)
    {
        if (parameter.IndexOf('{') > -1 && StringExt.StartsWithText(parameter, Keywords.Struct))
        {
            ConversionIssues.Report(ConversionIssue.NoEquivalentToDefiningStructInParameterList);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Builds the signature of a function that returns a function pointer from the text up to the
    /// end of the first parenthesised group. Example: "int (*lookup(char c))(double)" gives "int
    /// (*lookup)(char c)". Without a nested list it returns false, with signature holding the
    /// trimmed prefix; without a closed group the signature is empty.
    /// </summary>
    public static bool TryGetFunctionPointerSignature(string line, out string 
        signature)
    {
        int openParenthesisIndex = line.IndexOf('(');
        int closeParenthesisIndex = Brackets.FindClosing(line, openParenthesisIndex);
        if (closeParenthesisIndex > -1)
        {
            signature = line.Substring(0, closeParenthesisIndex + 1).Trim();

            int parameterListIndex = signature.IndexOf('(', openParenthesisIndex + 1);
            if (parameterListIndex > -1 && parameterListIndex < closeParenthesisIndex)
            {
                int closeParameterListIndex = Brackets.FindClosing(signature, parameterListIndex);
                if (closeParameterListIndex > -1)
                {
                    string parameters = signature.Substring(parameterListIndex, 1 + closeParameterListIndex - parameterListIndex).Trim();
                    signature = signature.Substring(0, parameterListIndex) + ")" + parameters;

                    return true;
                }
            }
        }
        else
        {
            signature = "";
        }

        return false;
    }

    /// <summary>
    /// Builds a default value for a field of type typeName. Pointers, arrays, references and
    /// statics get none. Object types get "new T()", strings get "\"\"", and template parameters
    /// get default(T), null or None depending on the target. Other non-enum, non-delegate, non-STL
    /// reference types get a constructor call. Value and built-in types return false.
    /// </summary>
    public static bool TryGetDefaultInitializer(string typeName, 
        string typeArguments, bool isPointer, bool isReference, bool isArray, bool isStatic, out string 
        initializer)
    {
        initializer = "";
        if (isPointer || isArray || isReference || isStatic)
            return false;

        BuiltInType specificType = BuiltInTypes.GetBuiltInType(typeName);
        if (specificType == BuiltInType.Object)
        {
            initializer = TargetKeywords.New + " " + typeName + 
                        typeArguments + "()";
            return true;
        }
        else if (specificType == BuiltInType.String)
        {
            initializer = "\"\"";
            return true;
        }
        else if (specificType == BuiltInType.None && typeName != "va_list")
        {
            // std::function is excluded only for Java and Python, and Action and Func (with or
            // without "System.") only for C#.
            if (!App.TargetIsJava && !App.TargetIsPython || typeName != "std::function")
            {
                if (!App.TargetIsCSharp || typeName != "System.Action" && typeName != "Action")
                {
                    if (!App.TargetIsCSharp || typeName != "System.Func" && typeName != "Func")
                    {
                        if (!StlTypes.IsStlType(typeName) && !IsValueType(typeName))
                        {
                            TypeCategory typeCategory = TypeRegistry.Instance.GetCategory(typeName);

                            if (typeCategory == TypeCategory.TemplateTypeParameter)
                            {
                                if (App.TargetIsCSharp)
                                    initializer = "default(" + typeName + ")";
                                else if (App.TargetIsJava)
                                    initializer = "null";
                                else if (App.TargetIsPython)
                                    initializer = "None";

                                return true;
                            }
                            else if (typeCategory != TypeCategory.EnumType && typeCategory != 
                                TypeCategory.FunctionPointerType)
                            {
                                // Python's list and dict get literal empty values.
                                if (App.TargetIsPython)
                                {
                                    if (typeName == "list")
                                        initializer = "[]";
                                    else if (typeName == "dict")
                                        initializer = "{}";
                                    else
                                        initializer = "new " + typeName + "()";
                                }
                                else
                                {
                                    initializer = TargetKeywords.New + " " + typeName +
                                    typeArguments + "()";
                                }

                                return true;
                            }
                        }
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Detects a lock_guard or scoped_lock over the target's object type once whitespace is
    /// removed. For Python, any template argument matches. Bare names without "std::" count only
    /// when the std namespace is assumed.
    /// </summary>
    public static bool IsLockGuard(string line)
    {
        string invocation = StringExt.RemoveWhitespace(line);

        if (App.TargetIsCSharp)
        {
            if (StringExt.StartsWithText(invocation, "std::lock_guard<object>") ||
                IsStdNamespaceAssumed("") && StringExt.StartsWithText(invocation, "lock_guard<object>") ||
                StringExt.StartsWithText(invocation, "std::scoped_lock<object>") ||
                IsStdNamespaceAssumed("") && StringExt.StartsWithText(invocation, "scoped_lock<object>"))
            {
                return true;
            }
        }
        else if (App.TargetIsPython)
        {
            if (StringExt.StartsWithText(invocation, "std::lock_guard<") ||
                IsStdNamespaceAssumed("") && StringExt.StartsWithText(invocation, "lock_guard<") ||
                StringExt.StartsWithText(invocation, "std::scoped_lock<") ||
                IsStdNamespaceAssumed("") && StringExt.StartsWithText(invocation, "scoped_lock<"))
            {
                return true;
            }
        }
        else if (App.TargetIsJava)
        {
            if (StringExt.StartsWithText(invocation, "std::lock_guard<Object>") ||
                IsStdNamespaceAssumed("") && StringExt.StartsWithText(invocation, "lock_guard<Object>") ||
                StringExt.StartsWithText(invocation, "std::scoped_lock<Object>") ||
                IsStdNamespaceAssumed("") && StringExt.StartsWithText(invocation, "scoped_lock<Object>"))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// The whole line, once whitespace is removed, must be a label such as "public:". "internal:"
    /// is accepted only for C#, and any other target gets no labels.
    /// </summary>
    public static bool IsAccessLabel(string line, out string 
        access)
    {
        string invocation = StringExt.RemoveWhitespace(line);

        if (App.TargetIsCSharp)
        {
            if (invocation == Keywords.Public + ":")
            {
                access = Keywords.Public;
                return true;
            }
            else if (invocation == Keywords.Private + ":")
            {
                access = Keywords.Private;
                return true;
            }
            else if (invocation == Keywords.Internal + ":")
            {
                access = Keywords.Internal;
                return true;
            }
            else if (invocation == Keywords.Protected + ":")
            {
                access = Keywords.Protected;
                return true;
            }
        }
        else if (App.TargetIsJava)
        {
            if (invocation == Keywords.Public + ":")
            {
                access = Keywords.Public;
                return true;
            }
            else if (invocation == Keywords.Private + ":")
            {
                access = Keywords.Private;
                return true;
            }
            else if (invocation == Keywords.Protected + ":")
            {
                access = Keywords.Protected;
                return true;
            }
        }
        else if (App.TargetIsPython)
        {
            if (invocation == Keywords.Public + ":")
            {
                access = Keywords.Public;
                return true;
            }
            else if (invocation == Keywords.Private + ":")
            {
                access = Keywords.Private;
                return true;
            }
            else if (invocation == Keywords.Protected + ":")
            {
                access = Keywords.Protected;
                return true;
            }
        }

        access = "";
        return false;
    }

    /// <summary>
    /// Reports once when a base class has the same name as a template parameter, and stops at the
    /// first match.
    /// </summary>
    public static void CheckInheritanceFromTypeParameter(System.Collections.Generic.IReadOnlyList<BaseClass> baseClasses, System.Collections.Generic.IReadOnlyList<string> 
        typeParameters)
    {
        if (typeParameters != null && baseClasses != null)
        {
            foreach (string interfaceBase in typeParameters)
            {
                foreach (BaseClass baseClass in baseClasses)
                {
                    if (baseClass.QualifiedName == interfaceBase)
                    {
                        ConversionIssues.Report(ConversionIssue.ClassCannotInheritFromTypeParameter);
                        return;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Splits a condition with an initialiser so the initialiser becomes its own statement before
    /// the line. Example: "if (int n = f(); n &gt; 0)" becomes "int n = f();" followed by "if (n
    /// &gt; 0)". A single declared condition such as "if (Node* p = get())" becomes "Node* p =
    /// get();" followed by "if (get())".
    /// </summary>
    public static void SplitConditionInitializer(string line, 
        System.Collections.Generic.List<string> lines, int index, BlockKind blockKind, 
        out bool converted)
    {
        converted = false;

        int openParenIndex = line.IndexOf('(');
        if (openParenIndex > -1)
        {
            int closeParenIndex = Brackets.FindClosing(line, openParenIndex);
            string conditional = Brackets.GetContents(line, openParenIndex, closeParenIndex);
            string[] conditionalStatements = TextUtil.SplitOutsideBrackets(conditional, ';', 
                false);
            if (conditionalStatements.Length == 2)
            {
                // Despite its name, this is the condition part after the ';', which replaces the
                // parenthesised text.
                string initializer = conditionalStatements[1].Trim();

                string withoutSemi = line;
                withoutSemi = StringExt.ReplaceRange(withoutSemi, openParenIndex + 1,
                    closeParenIndex - openParenIndex - 1, initializer);
                lines[index] = withoutSemi;

                string outerStatement = conditionalStatements[0].Trim() + ";";

                // For else-if, braces are added through AddElseBraces, and the statement is
                // inserted two lines below index, one indentation unit deeper; otherwise it goes
                // directly above.
                if (blockKind == BlockKind.ElseIfBlock)
                {
                    DeclarationParser.AddElseBraces(lines, index,
                        TextUtil.GetIndentation(withoutSemi));
                    lines.Insert(index + 2, TextUtil.GetIndentation(withoutSemi)
                        + Indentation.Unit + outerStatement);
                }
                else
                {
                    lines.Insert(index, TextUtil.GetIndentation(withoutSemi) +
                        outerStatement);
                }

                converted = true;
                return;
            }
            else
            {
                bool parameterIsMissingType, isAuto;
                if (DeclarationParser.IsVariableDeclaration(conditional + ";", out parameterIsMissingType, out isAuto))
                {
                    string identifier = Identifiers.GetQualifiedNameStartingAt(conditional, 0);
                    if (identifier.Length > 0)
                    {
                        // The declared type must be built in or known to the registry, and a name
                        // must precede '=', before the split is done.
                        if (BuiltInTypes.GetBuiltInType(identifier) != BuiltInType.None ||
                            TypeRegistry.Instance.IsKnownType(identifier))
                        {
                            int assignmentOpIndex = conditional.IndexOf('=');
                            if (assignmentOpIndex > -1 && Identifiers.GetQualifiedNameEndingAt(conditional.Substring(0, assignmentOpIndex), -1).Length > 0)
                            {

                                string initializer = conditional.Substring(assignmentOpIndex + 1).TrimStart();
                                string outerStatement = conditional.Substring(0, assignmentOpIndex).TrimEnd() +
                                " = " + initializer + ";";
                                string withoutSemi = line;
                                withoutSemi = StringExt.ReplaceRange(withoutSemi, openParenIndex + 1,
                                    closeParenIndex - openParenIndex - 1, initializer);
                                lines[index] = withoutSemi;

                                if (blockKind == BlockKind.ElseIfBlock)
                                {
                                    DeclarationParser.AddElseBraces(lines, index,
                                        TextUtil.GetIndentation(withoutSemi));
                                    lines.Insert(index + 2, TextUtil.GetIndentation(
                                        withoutSemi) + Indentation.Unit + outerStatement);
                                }
                                else
                                {
                                    lines.Insert(index, TextUtil.GetIndentation(withoutSemi) +
                                        outerStatement);
                                }

                                converted = true;
                                return;
                            }
                        }
                    }
                }
                
            }
        }
    }

    /// <summary>
    /// Looks through the "return " lines after index and parses each returned expression; the first
    /// one that yields a type fills all three outputs.
    /// </summary>
    public static void FindReturnedNewExpression(System.Collections.Generic.List<string> lines, 
        int index, out string type, out string typeArguments, out string arrayRank)
    {
        type = "";
        typeArguments = "";
        arrayRank = "";

        System.Collections.Generic.List<string> findString = new System.Collections.Generic.List<string>();
        LineSearch.CollectLines(lines, TargetKeywords.Return + " ", index + 1, 
            false, true, findString);

        if (findString.Count > 0)
        {
            foreach (string sLine in findString)
            {
                int searchLocation = StringExt.IndexOfText(sLine, TargetKeywords.Return) + TargetKeywords.Return.Length;

                ParseNewExpression(sLine.Substring(searchLocation).Trim().TrimEnd(new char[] { ';', ' ' }), out type,
                    out typeArguments, out arrayRank);
                if (type.Length > 0)
                    return;
            }
        }
    }

    /// <summary>
    /// Reads type, template arguments and array rank from an expression. For "new
    /// T&lt;args&gt;*[n]", the rank keeps only '[', ']' and ','. Each star beyond the first adds
    /// "[]": "new int*[5]" gives rank "[]" and "new int**[5]" gives "[][]". A container that parses
    /// as auto gives no type, and a char-type cast like "char(x)" gives the char type name.
    /// </summary>
    public static void ParseNewExpression(string expression, out string 
        type, out string typeArguments, out string arrayRank)
    {
        type = "";
        typeArguments = "";
        arrayRank = "";

        expression = expression.TrimStart();

        if (expression.Length == 0)
            return;

        if (StringExt.StartsWithText(expression, TargetKeywords.New + " "))
        {
            type = Identifiers.GetQualifiedNameStartingAt(expression.Substring(TargetKeywords.New.Length + 1), 0);
            if (type.Length > 0)
            {
                int searchLocation = StringExt.IndexOfText(expression,
                    type, TargetKeywords.New.Length) + type.Length;

                if (searchLocation < expression.Length)
                {
                    int pointerIndex = -1;
                    if (TextUtil.StartsWithToken(expression, searchLocation, '<', true))
                    {
                        int openAngleIndex = expression.IndexOf('<', searchLocation);
                        int closeAngleIndex = Brackets.FindClosingAngle(expression, openAngleIndex);

                        if (closeAngleIndex > -1)
                        {
                            typeArguments = expression.Substring(openAngleIndex, 1 + closeAngleIndex - openAngleIndex);
                            pointerIndex = closeAngleIndex + 1;
                        }
                    }
                    else
                    {
                        pointerIndex = searchLocation;
                    }

                    if (pointerIndex > -1 && pointerIndex < expression.Length)
                    {
                        int starCount = 0;
                        for (; expression[pointerIndex] == '*'; pointerIndex++)
                        {
                            starCount++;
                        }

                        if (TextUtil.StartsWithToken(expression, pointerIndex, '[', true))
                        {
                            int openBracketIndex = expression.IndexOf('[', pointerIndex);
                            int afterCloseBracketIndex = Brackets.FindClosingSquare(expression, openBracketIndex);
                            string arraySpecification = expression.Substring(openBracketIndex, 1 + afterCloseBracketIndex - openBracketIndex);
                            arrayRank = TextUtil.KeepCharacters(arraySpecification, "[],");

                            if (starCount > 1)
                            {
                                arrayRank = arrayRank + TextUtil.Repeat(starCount - 1, "[]");
                            }
                        }
                    }
                }

                return;
            }
        }

        // Container parsing runs only if no "new " type was found; an auto result is treated as
        // unknown so the cast check below can still apply.
        if (BuiltInTypes.TryParseContainer(expression, out type, out typeArguments,
            out arrayRank, false, false))
        {
            if (type == Keywords.Auto)
                type = "";
            else
                return;
        }

        if (type.Length == 0 && StringExt.EndsWithChar(expression, ')'))
        {
            int openParenthesisIndex = Brackets.FindOpening(expression, expression.Length - 1);
            if (openParenthesisIndex > -1)
            {
                string closeCastedType = expression.Substring(0, openParenthesisIndex).Trim();

                if (Identifiers.IsValidName(closeCastedType) && BuiltInTypes.IsCharacterType(closeCastedType))
                {
                    type = BuiltInTypes.GetName(BuiltInType.Char);
                }
            }
        }
    }

    /// <summary>
    /// Maps a target-language type name back to its C++ name. Outside templates, the first template
    /// argument (if any) is used and usedFirstTemplateArgument is set. A "&lt;?&gt;" suffix is
    /// kept. "XIterator" becomes "X&lt;?&gt;::iterator", and a few string, exception and complex
    /// names map to their std names per target.
    /// </summary>
    public static string GetSourceType(string typeName, string 
        context, out bool usedFirstTemplateArgument)
    {
        usedFirstTemplateArgument = false;
        string type = "";

        string typeOrFirstTemplateParameter;
        if (Scope.Instance.IsTemplateContext)
        {
            typeOrFirstTemplateParameter = typeName;
        }
        else
        {
            System.Collections.Generic.IReadOnlyList<string> templateParameterExpressions = TemplateExpressions.GetArguments(typeName, context);

            if (templateParameterExpressions.Count > 0)
            {
                typeOrFirstTemplateParameter = templateParameterExpressions[0];
                usedFirstTemplateArgument = true;
            }
            else
            {
                typeOrFirstTemplateParameter = typeName;
            }
        }

        bool isTemplate = StringExt.EndsWithText(typeOrFirstTemplateParameter, "<?>");
        string typeMinusSuffixes;
        if (isTemplate)
        {
            int templateParameterIndex = typeOrFirstTemplateParameter.LastIndexOf('<');
            typeMinusSuffixes = StlTypes.GetSourceName(typeOrFirstTemplateParameter.Substring(0, templateParameterIndex));
        }
        else
        {
            typeMinusSuffixes = StlTypes.GetSourceName(typeOrFirstTemplateParameter);
        }

        if (typeMinusSuffixes.Length > 0)
        {
            if (isTemplate)
                type = typeMinusSuffixes + "<?>";
            else
                type = typeMinusSuffixes;
        }
        else if (StringExt.EndsWithText(typeOrFirstTemplateParameter, "Iterator"))
        {
            typeMinusSuffixes = StlTypes.GetSourceName(typeOrFirstTemplateParameter.Substring(0, 
                typeOrFirstTemplateParameter.Length - "Iterator".Length));
            if (typeMinusSuffixes.Length > 0)
                type = typeMinusSuffixes + "<?>::iterator";
            else
                type = typeOrFirstTemplateParameter;
        }
        else if (App.TargetIsCSharp && typeOrFirstTemplateParameter == "string")
            type = "std::string";
        else if (App.TargetIsJava && typeOrFirstTemplateParameter == "String")
            type = "std::string";
        else if (App.TargetIsJava && typeOrFirstTemplateParameter == "RuntimeException")
            type = "std::runtime_error";
        else if (App.TargetIsCSharp && typeOrFirstTemplateParameter == "System.Exception")
            type = "std::runtime_error";
        else if (App.TargetIsCSharp && typeOrFirstTemplateParameter == "System.Numerics.Complex")
            type = "std::complex";
        else
            type = typeOrFirstTemplateParameter;

        return type;
    }

    /// <summary>
    /// Maps a C++ type name to the target's name: STL names through StlTypes (keeping "&lt;?&gt;"),
    /// exception types to RuntimeException or System.Exception, and std::complex to
    /// System.Numerics.Complex for C#. Example: for a container whose target name is List,
    /// "std::vector&lt;int&gt;::iterator" gives "ListIterator&lt;int&gt;".
    /// </summary>
    public static string GetTargetType(string typeName)
    {
        bool isTemplate = StringExt.EndsWithText(typeName, "<?>");
        string convertedSourceType;
        if (isTemplate)
        {
            int templateParameterIndex = typeName.LastIndexOf('<');
            convertedSourceType = StlTypes.GetTargetName(typeName.Substring(0, templateParameterIndex));
        }
        else
        {
            convertedSourceType = StlTypes.GetTargetName(typeName);
        }

        if (convertedSourceType.Length > 0)
        {
            if (isTemplate)
                return convertedSourceType + "<?>";
            else
                return convertedSourceType;
        }
        else if (typeName == "std::exception" || typeName == "exception" || typeName == "std::runtime_error" || typeName == "runtime_error")
        {
            if (App.TargetIsJava)
                return "RuntimeException";
            else
                return "System.Exception";
        }
        else if (App.TargetIsCSharp)
        {
            if (typeName == "std::complex" || typeName == "complex")
                return "System.Numerics.Complex";
        }


        if (StringExt.EndsWithText(typeName, ">::iterator") || StringExt.EndsWithText(typeName, ">::const_iterator"))
        {
            int templateStartIndex = typeName.IndexOf('<');


            string templateExpression = Brackets.GetContents(typeName, templateStartIndex);

            string convertedType = StlTypes.GetTargetName(typeName.Substring(0, templateStartIndex).TrimEnd());
            if (convertedType.Length > 0)
            {
                return convertedType + "Iterator<" + templateExpression + ">";
            }

            return typeName;
        }
        else
        {
            return typeName;
        }
    }

    /// <summary>
    /// Checks the parameter count for an operator by name: unary forms take 0, "+", "-" and "*"
    /// take 0 or 1, and binary and assignment forms take 1. Names starting with a quote take 0, and
    /// any other name takes 1.
    /// </summary>
    public static bool IsValidOperatorParameterCount(string operatorName, int 
        parameterCount)
    {
        switch (operatorName)
        {
            case "--":
            case "->":
            case "++":
            case "!":
            case "~":
                return parameterCount == 0;

            case "+":
            case "-":
            case "*":
                return parameterCount == 0 || parameterCount == 1;

            case "-=":
            case "+=":
            case "*=":
            case "/=":
            case "==":
            case "delete":
            case "delete[]":
            case ",":
            case "/":
            case "=":
                return parameterCount == 1;

            default:

                if (operatorName == "new" || operatorName == "new[]")
                    return parameterCount == 1;

                if (Identifiers.IsQuote(operatorName[0]))
                {
                    return parameterCount == 0;
                }
                else
                {
                    return parameterCount == 1;
                }
        }
    }

    /// <summary>
    /// Lists match when they have the same length and each pair is equal once a leading "const " is
    /// removed, or when one type ends with "::" plus the other. "std::string" and "string" match.
    /// </summary>
    public static bool ParameterTypesMatch(System.Collections.Generic.IReadOnlyList<string> parameterTypes, 
        System.Collections.Generic.IReadOnlyList<string> otherParameterTypes)
    {
        if (parameterTypes.Count != otherParameterTypes.Count)
            return false;

        for (int j = 0; j < parameterTypes.Count; j++)
        {
            string thisParam = parameterTypes[j];
            if (StringExt.StartsWithText(thisParam, 
                Keywords.Const + " "))
            {
                thisParam = thisParam.Substring(Keywords.Const.Length).TrimStart();
            }
            string otherParam = otherParameterTypes[j];
            if (StringExt.StartsWithText(otherParam, 
                Keywords.Const + " "))
            {
                otherParam = otherParam.Substring(Keywords.Const.Length).TrimStart();
            }

            bool matchingResult;
            if (thisParam == otherParam)
                matchingResult = true;
            else if (thisParam.Contains("::") && StringExt.EndsWithText(thisParam, "::" + otherParam))
                matchingResult = true;
            else if (otherParam.Contains("::") && StringExt.EndsWithText(otherParam, "::" + thisParam))
                matchingResult = true;
            else
                matchingResult = false;

            if (!matchingResult)
                return false;
        }

        return true;
    }

    /// <summary>
    /// True at the start of the line, after only whitespace, or after an operator or opening
    /// character. This is where a new operand can start.
    /// </summary>
    public static bool IsExpressionStart(string line, int 
        index)
    {
        if (index == 0 || line.Substring(0, index).Trim().Length == 0)
            return true;

        switch (TextUtil.PreviousNonSpaceCharacter(line, index - 1))
        {
            case '<':
            case '|':
            case '&':
            case '!':
            case ':':
            case '?':
            case '(':
            case '[':
            case ',':
            case '=':
            case '+':
            case '-':
            case '*':
            case '/':
            case '>':
                return true;
        }

        return false;
    }

    public static bool IsUsingStatement(string line)
    {
        return TextUtil.StartsWithToken(line, 0, "using ", true, true);
    }

    /// <summary>
    /// True only when "using namespace std" was seen or, while collecting type names, the
    /// assume-std option is on. A given name must also not be shadowed: qualified names always
    /// pass, while local names (outside templates) and member names fail.
    /// </summary>
    public static bool IsStdNamespaceAssumed(string name = "")
    {
        if (SourcePreprocessor.HasUsingNamespaceStd || (ConversionState.CollectTypeNames && Options.Current.AssumeStdNamespace))
        {
            if (name.Length > 0)
            {
                if (name.IndexOf('.') > -1 || name.IndexOf(':') > -1)
                {
                    return true;
                }

                if (!Scope.Instance.IsTemplateContext && TypeRegistry.Instance.IsLocalName(name))
                    return false;

                if (TypeRegistry.Instance.IsMemberName(name))
                    return false;
            }

            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Matches the exact "std::name", or the bare name when std is assumed and not shadowed.
    /// </summary>
    public static bool IsStdType(string typeName, 
        string stdName)
    {
        if (typeName.IndexOf(':') > -1 && typeName == "std::" + stdName)
        {
            return true;
        }

        if (typeName == stdName && IsStdNamespaceAssumed(stdName))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Tries to rewrite a three-part iterator for loop as a range-based for, returning the new
    /// header in convertedLine. String loops become "for (char it : text)". A vector iterator loop
    /// becomes "for (T it : container)" when the body never dereferences the iterator with "*it".
    /// Any other loop, or a target other than C#, Java or Python, gives false.
    /// </summary>
    public static bool TryConvertIteratorLoop(string line, string[] 
        forParts, int lineIndex, System.Collections.Generic.IReadOnlyList<string> lines, int index, out bool converted,
        out string convertedLine, out string loopVariable)
    {
        converted = false;
        convertedLine = "";
        loopVariable = "";

        if (forParts.Length != 3)
            return false;

        string part1 = forParts[0].Trim();
        string part2 = forParts[1].Trim();
        string part3 = forParts[2].Trim();

        if (part1.Length == 0 || part2.Length == 0 || part3.Length == 0)
            return false;

        // The initialiser must declare a single variable; "a = x.begin(), b = ..." is not
        // converted.
        if (TextUtil.SplitOutsideBrackets(part1, ',', false).Length != 1)
            return false;

        bool castToCharIteratorContext, castToCharKeyIteratorContext;
        string csUnsignedCharacterIteratorType = "", csUnsignedCharacterKeyIteratorType = "";

        if (App.TargetIsJava)
        {
            castToCharIteratorContext = false;
            castToCharKeyIteratorContext = false;

            // Java and Python first rename std string iterator types so that the iterator type in
            // the loop, or the one stored for the variable, can be compared with the target's
            // string iterator names.
            line = TextUtil.ReplaceToken(line, "std::string::iterator", "String::iterator", false, true);
            line = TextUtil.ReplaceToken(line, "std::string::const_iterator", "String::const_iterator", false, true);
            if (StringExt.StartsWithText(part1, "String::iterator "))
            {
                castToCharIteratorContext = true;
                csUnsignedCharacterIteratorType = "String::iterator";
            }
            else if (StringExt.StartsWithText(part1,
                "String::const_iterator "))
            {
                castToCharIteratorContext = true;
                csUnsignedCharacterIteratorType = "String::const_iterator";
            }
            else
            {
                csUnsignedCharacterIteratorType = TypeRegistry.Instance.GetVariableType(Identifiers.GetQualifiedNameStartingAt(part1, 0));
                castToCharKeyIteratorContext = csUnsignedCharacterIteratorType == "String::iterator" || 
                    csUnsignedCharacterIteratorType == "String::const_iterator";
            }
        }
        else if (App.TargetIsPython)
        {
            castToCharIteratorContext = false;
            castToCharKeyIteratorContext = false;

            line = TextUtil.ReplaceToken(line, "std::string::iterator", "str::iterator", false, true);
            line = TextUtil.ReplaceToken(line, "std::string::const_iterator",
                "str::const_iterator", false, true);

            if (StringExt.StartsWithText(part1, "str::iterator "))
            {
                castToCharIteratorContext = true;
                csUnsignedCharacterKeyIteratorType = "str::iterator";
            }
            else if (StringExt.StartsWithText(part1,
                "str::const_iterator "))
            {
                castToCharIteratorContext = true;
                csUnsignedCharacterKeyIteratorType = "str::const_iterator";
            }
            else
            {
                csUnsignedCharacterKeyIteratorType = TypeRegistry.Instance.GetVariableType(Identifiers.GetQualifiedNameStartingAt(part1, 0));
                castToCharKeyIteratorContext = csUnsignedCharacterKeyIteratorType == "str::iterator" ||
                    csUnsignedCharacterKeyIteratorType == "str::const_iterator";
            }
        }
        else if (App.TargetIsCSharp)
        {
            castToCharIteratorContext = 
                StringExt.StartsWithText(part1, "System.CharEnumerator ");
            castToCharKeyIteratorContext = !castToCharIteratorContext && TypeRegistry.Instance.GetVariableType(Identifiers.GetQualifiedNameStartingAt(part1, 0)) == 
                "System.CharEnumerator";
        }
        else
        {
            return false;
        }

        // The string path needs "s.begin()" or cbegin, "s.end()" or cend on the same container,
        // and "it++" or "++it" on the loop variable. Example: "for (String::iterator it =
        // s.begin(); it != s.end(); ++it)" gives "for (char it : s)".
        if (castToCharIteratorContext || castToCharKeyIteratorContext)
        {
            if (StringExt.EndsWithText(part1, ".begin()") ||
                StringExt.EndsWithText(part1, ".cbegin()"))
            {
                if (StringExt.EndsWithText(part2, ".end()") ||
                    StringExt.EndsWithText(part2, ".cend()"))
                {
                    if (StringExt.EndsWithText(part3, "++") ||
                        StringExt.StartsWithText(part3, "++"))
                    {
                        string csUnsignedCharacterType;
                        if (castToCharIteratorContext)
                        {
                            if (App.TargetIsJava)
                                csUnsignedCharacterType = Identifiers.GetIdentifierStartingAt(part1.Substring(csUnsignedCharacterIteratorType.Length), 0);
                            else if (App.TargetIsPython)
                                csUnsignedCharacterType = Identifiers.GetIdentifierStartingAt(part1.Substring(csUnsignedCharacterKeyIteratorType.Length), 0);
                            else if (App.TargetIsCSharp)
                                csUnsignedCharacterType = Identifiers.GetIdentifierStartingAt(part1.Substring("System.CharEnumerator".Length), 0);
                            else
                                return false;
                        }
                        else
                            csUnsignedCharacterType = Identifiers.GetQualifiedNameStartingAt(part1, 0);

                        int stringMethodCallIndex;
                        if (StringExt.EndsWithText(part1, ".begin()"))
                            stringMethodCallIndex = StringExt.LastIndexOfText(part1, ".begin()");
                        else
                            stringMethodCallIndex = StringExt.LastIndexOfText(part1, ".cbegin()");

                        string convertedContaining = Identifiers.GetQualifiedNameEndingAt(part1.Substring(0, stringMethodCallIndex), -1);

                        // Spaces between the variable and "++" are removed so the test below
                        // matches either order.
                        part3 = part3.Replace(csUnsignedCharacterType + " ++", csUnsignedCharacterType + "++").Replace(
                            "++ " + csUnsignedCharacterType, "++" + csUnsignedCharacterType);

                        if (csUnsignedCharacterType.Length > 0 && convertedContaining.Length > 0)
                        {
                            if (StringExt.EndsWithText(part2, convertedContaining + ".end()") ||
                                StringExt.EndsWithText(part2, convertedContaining + ".cend()"))
                            {
                                if (StringExt.EndsWithText(part3.TrimEnd(), csUnsignedCharacterType + "++") ||
                                    TextUtil.StartsWithToken(part3, 0, "++" + csUnsignedCharacterType, true, true))
                                {
                                    converted = true;
                                    loopVariable = csUnsignedCharacterType;

                                    convertedLine = TextUtil.GetIndentation(line)
                                    + "for (char " + csUnsignedCharacterType + " : " + convertedContaining + ")";

                                    TypeRegistry.Instance.AddVariable(csUnsignedCharacterType, csUnsignedCharacterIteratorType, lineIndex + 1, 
                                            false, false, TypeCategory.ClassicUserDefinedType, false, "", "", false);

                                    return true;
                                }
                            }
                        }
                    }
                }
            }
        }

        string iteratorName;
        string iteratorTypeName;
        string iteratorInitializer;
        bool isConstIterator, isPointer;
        // The general path splits the initialiser into iterator name, type and initial value;
        // missing parts give false.
        IteratorLoops.Analyze(part1, true, false, out iteratorName,
            out iteratorTypeName, out iteratorInitializer, out
            isConstIterator, out isPointer);

        if (iteratorName.Length == 0 || iteratorTypeName.Length == 0)
            return false;

        string iteratorType, locationOfIterator, iteratorTypeArguments;
        DeclarationParser.ParseGenericType(iteratorTypeName, out iteratorType, out locationOfIterator,
            out iteratorTypeArguments);

        string convertedContainer = "";
        // Free-function forms such as begin(v) are rewritten to member form in the local line
        // copy. The container text is taken from inside the parentheses, and reverse forms are
        // allowed only for C#.
        if (StringExt.StartsWithText(iteratorInitializer, "std::begin(") ||
            StringExt.StartsWithText(iteratorInitializer, "begin("))
        {
            int openParenIndex = iteratorInitializer.IndexOf('(');
            int closeParenIndex = Brackets.FindClosing(iteratorInitializer, openParenIndex);
            if (closeParenIndex > -1)
            {
                convertedContainer = Brackets.GetContents(iteratorInitializer, openParenIndex, closeParenIndex);

                line = TextUtil.ReplaceExpression(line, "std::begin(" + convertedContainer + ")", convertedContainer + ".begin()", false, true);
                line = TextUtil.ReplaceExpression(line, "begin(" + convertedContainer + ")", convertedContainer + ".begin()", false, true);

                line = TextUtil.ReplaceExpression(line, "std::end(" + convertedContainer + ")", 
                    convertedContainer + ".end()", false, true);
                line = TextUtil.ReplaceExpression(line, "end(" + convertedContainer + ")", convertedContainer + ".end()", false, true);
            }
        }
        else if (StringExt.StartsWithText(iteratorInitializer, "std::cbegin(") || StringExt.StartsWithText(
            iteratorInitializer, "cbegin("))
        {
            int openParenIndex = iteratorInitializer.IndexOf('(');
            int closeParenIndex = Brackets.FindClosing(iteratorInitializer, openParenIndex);
            if (closeParenIndex > -1)
            {
                convertedContainer = Brackets.GetContents(iteratorInitializer, openParenIndex, closeParenIndex);

                line = TextUtil.ReplaceExpression(line, "std::cbegin(" + convertedContainer + ")", convertedContainer + ".begin()", false, true);
                line = TextUtil.ReplaceExpression(line, "cbegin(" + convertedContainer + ")", convertedContainer + ".begin()", false, true);

                line = TextUtil.ReplaceExpression(line, "std::cend(" + convertedContainer + ")", 
                    convertedContainer + ".end()", false, true);
                line = TextUtil.ReplaceExpression(line, "cend(" + convertedContainer + ")", convertedContainer + ".end()", false, true);
            }
        }
        else if (StringExt.StartsWithText(iteratorInitializer, "std::rbegin(") ||
            StringExt.StartsWithText(iteratorInitializer, "rbegin("))
        {
            if (App.TargetIsCSharp)
            {
                int openParenIndex = iteratorInitializer.IndexOf('(');
                int closeParenIndex = Brackets.FindClosing(iteratorInitializer, openParenIndex);
                if (closeParenIndex > -1)
                {
                    convertedContainer = Brackets.GetContents(iteratorInitializer, openParenIndex, closeParenIndex);

                    line = TextUtil.ReplaceExpression(line, "std::rbegin(" + convertedContainer + ")", convertedContainer + ".rbegin()",
                        false, true);
                    line = TextUtil.ReplaceExpression(line, "rbegin(" + convertedContainer + ")", convertedContainer + ".rbegin()", false, true);

                    line = TextUtil.ReplaceExpression(line, "std::rend(" + convertedContainer + ")", 
                        convertedContainer + ".rend()", false, true);
                    line = TextUtil.ReplaceExpression(line, "rend(" + convertedContainer + ")", convertedContainer + ".rend()", false, true);
                }
            }
            else
            {
                return false;
            }
        }
        else if (StringExt.EndsWithText(iteratorInitializer, ".begin()"))
        {
            convertedContainer = iteratorInitializer.Substring(0, 
                iteratorInitializer.Length - ".begin()".Length);
        }
        else if (StringExt.EndsWithText(iteratorInitializer, ".cbegin()"))
        {
            convertedContainer = iteratorInitializer.Substring(0, 
                iteratorInitializer.Length - ".cbegin()".Length);
        }
        else if (StringExt.EndsWithText(iteratorInitializer, ".rbegin()"))
        {
            if (App.TargetIsCSharp)
            {
                convertedContainer = iteratorInitializer.Substring(0, 
                    iteratorInitializer.Length - ".rbegin()".Length);
            }
            else
            {
                return false;
            }
        }

        if (convertedContainer.Length == 0)
            return false;

        string containerTypeForeach, containerArgumentForeach, containerClosingForeach;
        // For auto iterators the type comes from the container: a vector container is mapped to
        // the vector iterator name.
        if (iteratorType == Keywords.Auto && BuiltInTypes.TryParseContainer(convertedContainer, out containerTypeForeach,
            out containerArgumentForeach, out containerClosingForeach, false, false))
        {
            if (containerTypeForeach == StlTypes.GetTargetContainerName(StlContainer.STLVector))
                iteratorType = StlTypes.GetIteratorName(StlContainer.STLVector);
            else
                iteratorType = containerTypeForeach;

            iteratorTypeArguments = containerArgumentForeach;
            locationOfIterator = containerClosingForeach;
        }

        int loopIndex;
        // Only vector iterators with known element types qualify, and the lines after index must
        // not contain "*" plus the iterator name; the loop variable is then registered with the
        // element type.
        if (iteratorType == StlTypes.GetIteratorName(StlContainer.STLVector) && iteratorTypeArguments.Length > 0 && 
            !LineSearch.FindLine(lines, "*" + iteratorName, index + 1, false, true, out loopIndex, "", false))
        {
            converted = true;

            convertedLine = TextUtil.GetIndentation(line) + "for (" +
            TemplateArguments.Format(iteratorTypeArguments) + " " + iteratorName + " : " + convertedContainer + ")";

            TypeRegistry.Instance.AddVariable(iteratorName, iteratorType, lineIndex + 1, isConstIterator, false,
                TypeCategory.ClassicUserDefinedType, false, iteratorTypeArguments, locationOfIterator, false);

            return true;
        }

        return false;
    }

    /// <summary>
    /// True when the text before index ends with the word class, struct, union or enum, as in an
    /// elaborated type name.
    /// </summary>
    public static bool IsPrecededByTypeKeyword(string line, int 
        index)
    {
        if (index > 0)
        {
            string beforeMatch = line.Substring(0, index).TrimEnd();
            if (beforeMatch.Length > 0)
            {
                return TextUtil.EndsWithToken(beforeMatch, beforeMatch.Length - 1, "class", false, true) ||
                       TextUtil.EndsWithToken(beforeMatch, beforeMatch.Length - 1, "struct", false, true) ||
                       TextUtil.EndsWithToken(beforeMatch, beforeMatch.Length - 1, "union", false, true) ||
                       TextUtil.EndsWithToken(beforeMatch, beforeMatch.Length - 1, "enum", false, true);
            }
        }

        return false;
    }

    /// <summary>
    /// True for module imports, "export import" lines, or "module name;" declarations.
    /// </summary>
    public static bool IsModuleStatement(string line)
    {
        if (IsImportStatement(line))
        {
            return true;
        }
        else if (IsExportImportStatement(line))
        {
            return true;
        }
        else if (IsModuleDeclaration(line))
        {
            return true;
        }

        return false;
    }

    private static bool IsImportStatement(string line)
    {
        string importStatementStart;
        // For Java and Python targets the import keyword is matched as "@import".
        if (App.TargetIsJava || App.TargetIsPython)
            importStatementStart = "@import ";
        else
            importStatementStart = "import ";

        if (TextUtil.StartsWithToken(line, 0, importStatementStart, true, true) && StringExt.EndsWithChar(line, ';'))
        {
            int statement_Start = StringExt.IndexOfText(line, importStatementStart) +
            importStatementStart.Length;

            string module = line.Substring(statement_Start).TrimEnd(new char[] { ';' }).Trim();

            // Header units ("<...>"), partitions (":part") and plain valid names are accepted; the
            // line must end in ';'.
            if (StringExt.StartsWithChar(module, '<'))
                return true;
            else if (StringExt.StartsWithChar(module, ':'))
                return true;
            else if (Identifiers.IsValidName(module))
                return true;
        }

        return false;
    }

    private static bool IsModuleDeclaration(string line)
    {
        string moduleStart = "module";

        if (TextUtil.StartsWithToken(line, 0, moduleStart, true, true) && StringExt.EndsWithChar(line, ';'))
        {
            int statement_Start = StringExt.IndexOfText(line, moduleStart) +
                                  moduleStart.Length;

            string module = line.Substring(statement_Start).TrimEnd(new char[] { ';' }).Trim();

            // Partition names such as "geo:shapes" are accepted by checking them with ':' replaced
            // by '.'.
            if (Identifiers.IsValidName(module))
                return true;
            else if (Identifiers.IsValidName(module.Replace(':', '.')))
                return true;
        }

        return false;
    }

    private static bool IsExportImportStatement(string line)
    {
        string exportImportStatementStart;
        if (App.TargetIsJava || App.TargetIsPython)
            exportImportStatementStart = "export @import ";
        else
            exportImportStatementStart = "export import ";

        if (TextUtil.StartsWithToken(line, 0, exportImportStatementStart, true, true) && StringExt.EndsWithChar(line, ';'))
        {
            return true;
        }

        return false;
    }

    public static string CopyFromMethodName
    {
        get
        {
            if (App.TargetIsJava)
                return "copyFrom";
            else if (App.TargetIsPython)
                return "copy_from";
            else
                return "CopyFrom";
        }
    }

    /// <summary>
    /// Parses a "template&lt;...&gt;" header into a target generic list and the parameter names.
    /// Only typename or class parameters without defaults are kept, and defaults, packs, template
    /// template parameters and non-type parameters are each reported. Example: "template
    /// &lt;typename T, class U&gt;" gives "&lt;T, U&gt;" with names T and U. A requires clause
    /// after '&gt;' is returned as written.
    /// </summary>
    public static void GetTemplateParameters(string line, out string 
        templateParameterList, out System.Collections.Generic.List<string> templateParameterNames,
        out string requiresClause)
    {
        templateParameterList = "";
        requiresClause = "";
        templateParameterNames = null;

        int templateIndex = TextUtil.IndexOfCode(line, '<', 0);
        if (templateIndex == -1)
            return;

        // A ':' before the first '<' means this is not a plain template header, so nothing is
        // returned and the names stay null.
        int colonIndex = line.IndexOf(':');
        if (colonIndex > -1 && templateIndex > colonIndex)
            return;

        int closeTemplateIndex = Brackets.FindClosingAngle(line, templateIndex);
        if (closeTemplateIndex == -1)
            return;

        if (closeTemplateIndex < line.Length - 1)
        {
            string requiresText = line.Substring(closeTemplateIndex + 1).TrimStart();
            if (StringExt.StartsWithText(requiresText, "requires"))
            {
                requiresClause = requiresText;
            }
        }

        bool genericWithConceptConstraint = false;

        string templateArguments = Brackets.GetAngleContents(line, templateIndex, closeTemplateIndex);

        templateParameterNames = new System.Collections.Generic.List<string>();

        string[] templateArgumentArray = TextUtil.SplitOutsideBrackets(templateArguments, ',', false);

        for (int k = 0; k < templateArgumentArray.Length; k++)
        {
            string templateArgument = templateArgumentArray[k].Trim();
            if (templateArgument.IndexOf('=') > -1)
            {
                genericWithConceptConstraint = true;

                ConversionIssues.Report(ConversionIssue.CPlusTemplateSpecifiersContainingDefaultsCannotBeConverted);
            }
            else if (StringExt.IndexOfText(templateArgument, "typename...") > -1 ||
                StringExt.IndexOfText(templateArgument, "class...") > -1 ||
                StringExt.IndexOfText(templateArgument, "typename ...") > -1 ||
                StringExt.IndexOfText(templateArgument, "class ...") > -1)
            {
                genericWithConceptConstraint = true;
                ConversionIssues.Report(ConversionIssue.NoEquivalentToVariadicTemplates);
            }
            else if (StringExt.StartsWithText(templateArgument, "template"))
            {
                genericWithConceptConstraint = true;

                ConversionIssues.Report(ConversionIssue.CPlusNestedTemplates);
            }
            else
            {
                if (StringExt.StartsWithText(templateArgument, "typename "))
                    templateArgument = templateArgument.Replace("typename ", "");
                else if (StringExt.StartsWithText(templateArgument, "class "))
                    templateArgument = templateArgument.Replace("class ", "");
                else
                {
                    genericWithConceptConstraint = true;

                    ConversionIssues.Report(ConversionIssue.CPlusTemplateSpecifierCannotBeConverted);
                    continue;
                }

                if (k > 0)
                    templateParameterList = templateParameterList + ", ";

                templateParameterList = templateParameterList + templateArgument;
                templateParameterNames.Add(templateArgument);
            }
        }

        if (templateParameterList.Length > 0)
            templateParameterList = "<" + templateParameterList + ">";

        // The "replaced" issue is reported only when no parameter needed one of the other reports.
        if (!genericWithConceptConstraint)
            ConversionIssues.Report(ConversionIssue.CPlusTemplateSpecifierWasReplaced);
    }

    /// <summary>
    /// Finds the container behind an iterator expression and reports its iterator type and element
    /// type. Recognised forms are begin/end/cbegin/cend (member or free), find(...), erase(...),
    /// and .first/.second. Vectors and sets give "&lt;container&gt;Iterator" with their element
    /// type. Maps give "&lt;container&gt;Iterator" for iterator calls, and the first or second
    /// template argument for .first/.second.
    /// </summary>
    public static bool TryGetContainerIteratorType(string expression, out string 
        containerType, out string elementType, out string valueType)
    {
        containerType = "";
        elementType = "";
        valueType = "";

        bool isContainerIteratorFunction = false;
        string containerExpression = "";
        int iteratorSearchMethodPosition = -1;

        if (StringExt.EndsWithText(expression, ".begin()") ||
                StringExt.EndsWithText(expression, ".end()") ||
                StringExt.EndsWithText(expression, ".cbegin()") ||
                StringExt.EndsWithText(expression, ".cend()"))
        {
            isContainerIteratorFunction = true;

            int periodIndex = expression.LastIndexOf('.');

            string containerExpressionWithoutMethod = DeclarationParser.GetExpressionBefore(expression, periodIndex, ExpressionOptions.None);
            // The container expression is accepted only when it is exactly the text before the
            // '.', so complex prefixes are rejected.
            if (StringExt.StartsWithText(expression, containerExpressionWithoutMethod + "."))
            {
                containerExpression = containerExpressionWithoutMethod;
            }
        }
        else if (StringExt.StartsWithText(expression, "std::begin(") || 
                StringExt.StartsWithText(expression, "begin(") ||
                StringExt.StartsWithText(expression, "std::cbegin(") ||
                StringExt.StartsWithText(expression, "cbegin(") ||
                StringExt.StartsWithText(expression, "std::end(") ||
                StringExt.StartsWithText(expression, "end(") ||
                StringExt.StartsWithText(expression, "std::cend(") ||
                StringExt.StartsWithText(expression, "cend("))
        {
            isContainerIteratorFunction = true;

            int openParenIndex = expression.IndexOf('(');
            // The free-function form must end with its closing parenthesis for the contents to be
            // taken as the container.
            if (Brackets.FindClosing(expression, openParenIndex) == expression.Length - 1)
            {
                containerExpression = Brackets.GetContents(expression, openParenIndex, expression.Length - 1);
            }
        }
        else if (expression.Contains(".find("))
        {
            isContainerIteratorFunction = true;

            int periodIndex = StringExt.IndexOfText(expression, ".find(");

            string containerExpressionWithoutMethod = DeclarationParser.GetExpressionBefore(expression, periodIndex, ExpressionOptions.None);
            if (StringExt.StartsWithText(expression, containerExpressionWithoutMethod + "."))
            {
                containerExpression = containerExpressionWithoutMethod;
            }
        }
        else if (expression.Contains(".erase("))
        {
            isContainerIteratorFunction = true;

            int periodIndex = StringExt.IndexOfText(expression, ".erase(");

            string containerExpressionWithoutMethod = DeclarationParser.GetExpressionBefore(expression, periodIndex, ExpressionOptions.None);
            if (StringExt.StartsWithText(expression, containerExpressionWithoutMethod + "."))
            {
                containerExpression = containerExpressionWithoutMethod;
            }
        }
        else if (StringExt.EndsWithText(expression, ".first"))
        {
            iteratorSearchMethodPosition = 0;

            int periodIndex = expression.LastIndexOf('.');

            string containerExpressionWithoutMethod = DeclarationParser.GetExpressionBefore(expression, periodIndex, ExpressionOptions.None);
            if (StringExt.StartsWithText(expression, containerExpressionWithoutMethod + "."))
            {
                containerExpression = containerExpressionWithoutMethod;
            }
        }
        else if (StringExt.EndsWithText(expression, ".second"))
        {
            iteratorSearchMethodPosition = 1;

            int periodIndex = expression.LastIndexOf('.');

            string containerExpressionWithoutMethod = DeclarationParser.GetExpressionBefore(expression, periodIndex, ExpressionOptions.None);
            if (StringExt.StartsWithText(expression, containerExpressionWithoutMethod + "."))
            {
                containerExpression = containerExpressionWithoutMethod;
            }
        }

        string containingCollectionType, keyType, keyContext;
        // The container must parse with a non-empty argument list and no trailing text; otherwise
        // false.
        if (containerExpression.Length > 0 && 
            BuiltInTypes.TryParseContainer(containerExpression, out containingCollectionType, out
                keyType, out keyContext, false, false) && keyType.Length > 0 && keyContext.Length == 0)
        {
            if (containingCollectionType == StlTypes.GetTargetContainerName(StlContainer.STLVector))
            {
                if (isContainerIteratorFunction)
                    containerType = containingCollectionType + "Iterator";
                else
                    containerType = containingCollectionType;
                elementType = keyType;

                return true;
            }
            else if (containingCollectionType == StlTypes.GetTargetContainerName(StlContainer.STLSet))
            {
                if (isContainerIteratorFunction)
                    containerType = containingCollectionType + "Iterator";
                else
                    containerType = containingCollectionType;
                elementType = keyType;

                return true;
            }
            else if (containingCollectionType == StlTypes.GetTargetContainerName(StlContainer.STLMap) || containingCollectionType == StlTypes.GetTargetContainerName(StlContainer.STLUnorderedMap))
            {
                if (isContainerIteratorFunction)
                {
                    containerType = containingCollectionType + "Iterator";
                    elementType = keyType;
                }
                else
                {
                    containerType = containingCollectionType;
                    elementType = TemplateArguments.GetArgument(keyType, iteratorSearchMethodPosition);
                }

                return true;
            }
        }

        return false;
    }
    #endregion

    /// <summary>
    /// Characters treated as arithmetic or bitwise operators; the list is created once and exposed
    /// read-only.
    /// </summary>
    public static System.Collections.Generic.IReadOnlyList<char> ArithmeticOperatorCharacters { get; } = new System.Collections.Generic.List<char>() {
        '+', '-', '*', '/', '|', '&' };
}
