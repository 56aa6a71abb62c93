/*
 * Rewrites single C++ declaration statements (variables, parameters and their initializers) as
 * strings for output in another language, and records a note whenever a construct is dropped or
 * has no direct counterpart. ProcessVariableDeclaration and ProcessParameterDeclaration run the
 * same ordered pipeline: strip storage and legacy keywords, fold the static-plus-paired-keyword
 * case, insert an implicit int, classify constness, then record and strip volatile. For static or
 * paired-keyword class members, the variable path scans later entries of the shared statement list
 * for an out-of-class definition, moves its initializer into the declaration, and edits or deletes
 * that later entry. FillArrayInitializer and ConvertDeclarationAssignment then reshape the
 * initializer text by padding braces to the declared dimensions, splitting off pointer prefixes
 * and wrapping copy constructions. Several branches are steered by global App and Options flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;

internal static partial class CPlusConversion
{
    /// <summary>
    /// Normalizes a parameter declaration in place and reports const, constant and volatile.
    /// isParameter is passed as true to AnalyzeConstness, so a const parameter never comes back
    /// final: it is marked constant or left unmarked. The final flag that AnalyzeConstness produces
    /// is discarded.
    /// </summary>
    public static void ProcessParameterDeclaration(ref string statement, out bool isConst, out bool isConstant, out bool isVolatile)
    {
        // A helper receives the statement by reference before any keyword is stripped, so every
        // later step works on its result.
        _g539.Copyright_LorriVik_g556(ref statement);

        // Notes are requested for dropped storage keywords.
        RemoveStorageKeywords(ref statement, true);
        // keepAuto is false, so auto is removed unless the name after it is followed by '=' or
        // '('.
        RemoveObsoleteKeywords(ref statement, true, false);

        // The return value is ignored here. For a parameter, only the text edit matters.
        RemoveCombinedModifier(ref statement);
        // This must come after RemoveCombinedModifier. Removing the static token can leave the
        // other keyword at the start, which is the shape InsertImplicitInt looks for.
        InsertImplicitInt(ref statement);
        bool isFinal;
        AnalyzeConstness(ref statement, true, false, false, out isConst, out isConstant, out isFinal);
        // The volatile flag is computed before the keyword is stripped, so callers still learn
        // that it was present.
        isVolatile = _g2940.Copyright_LorriVik_g2991(statement, "volatile ", 0, true) > -1;
        if (isVolatile)
            statement = _g2940._g2985(statement, "volatile ", "", false, true);
    }

    /// <summary>
    /// When the helper-transformed statement ends in "={0}", everything from the last '=' onward is
    /// replaced with an empty string literal. For example, "char buf[8] = {0};" becomes "char
    /// buf[8] = \"\"". The trailing ';' is dropped along with the braces.
    /// </summary>
    public static void ReplaceZeroArrayInitializer(ref string statement)
    {
        if (!Copyright_LorriVik_g2916._g2924(Copyright_LorriVik_g2916._g2917(statement), "={0}"))
            return;
        // The last '=' is always the one that begins "={0}", because that text ends the statement.
        int lastIndexOfEquals = statement.LastIndexOf('=');
        statement = statement.Substring(0, lastIndexOfEquals) + "= \"\"";
    }

    /// <summary>
    /// Cuts a template argument list that directly follows typeName out of the statement and
    /// returns it in templateArgs. For example, "vector&lt;int&gt; v;" yields "&lt;int&gt;" and
    /// leaves "vector v;". When no '&lt;' sits at the offset typeName.Length of the left-trimmed
    /// statement, templateArgs is empty and the statement is unchanged.
    /// </summary>
    public static void ExtractTemplateArguments(ref string statement, string typeName, out string templateArgs)
    {
        if (!_g2940._g2968(statement.TrimStart(System.Array.Empty<char>()), typeName.Length, '<', true))
        {
            templateArgs = "";
            return;
        }

        // This searches for the first '<' in the untrimmed statement. The check above measured its
        // offset on the trimmed text.
        int lessThan = statement.IndexOf('<');
        // A helper finds the '>' that matches this '<'.
        int greaterThan = _g222._g252(statement, lessThan);
        // When "::" follows the closing '>', the member name after it is taken as well. For
        // example, "vector<int>::iterator it;" gives templateArgs "<int>::iterator" and the
        // statement becomes "vector it;".
        if (_g2940._g2968(statement, greaterThan + 1, "::", true, true))
        {
            string templateArgMember = _g3105._g3165(statement, greaterThan + "::".Length, _g3103.UnaryOps);
            // endIndex is the end of the member name, found by searching from the closing '>'.
            int endIndex = Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(statement, templateArgMember, greaterThan) + templateArgMember.Length;
            templateArgs = statement.Substring(lessThan, endIndex - lessThan);
            statement = statement.Remove(lessThan, endIndex - lessThan);
        }
        else
        {
            // The plain case covers the span from '<' to the matching '>' inclusive, hence the 1 +
            // difference.
            templateArgs = statement.Substring(lessThan, 1 + greaterThan - lessThan);
            statement = statement.Remove(lessThan, 1 + greaterThan - lessThan);
        }
        // Pointer and reference marks are removed from the extracted arguments. For example,
        // "<char*>" becomes "<char>".
        templateArgs = templateArgs.Replace("*", "");
        templateArgs = templateArgs.Replace("&", "");
    }

    /// <summary>
    /// Splits a declaration with several declarators into one statement per declarator. The first
    /// declarator stays in the original statement. Each later one is inserted into the shared list
    /// right after it, with the modifiers, type and typeSuffix repeated. insertIndex is advanced
    /// once per inserted statement, so afterwards it points at the last insertion.
    /// </summary>
    public static void SplitMultipleDeclarations(ref string statement, string varTypeName, string typeSuffix, bool isStatic, bool isExtern, bool isVolatile, System.Collections.Generic.List<string> statements, ref int insertIndex)
    {
        // The type name is cut off by length, so the trimmed statement must begin with
        // varTypeName. The trailing ';' is removed before splitting on ','. For example, "int a,
        // b;" with "int" splits into " a" and " b".
        string[] splitVars = _g2940.Copyright_LorriVik_g2986(statement.Trim().TrimEnd(new char[]{';'}).Substring(varTypeName.Length), ',', false);
        // With only one declarator, nothing is inserted, the statement is unchanged and
        // insertIndex stays where it was.
        if (splitVars.Length > 1)
        {
            // Modifiers are rebuilt from the flags in a fixed order: static, then the paired
            // keyword, then volatile. The caller has already stripped these keywords from the
            // statement.
            string modifiers = "";
            if (isStatic)
                modifiers = _g1017.Copyright_LorriVik_g406 + " ";
            if (isExtern)
                modifiers = modifiers + _g1017._g1025 + " ";
            if (isVolatile)
                modifiers += "volatile ";

            for (int index = 1; index < splitVars.Length; index++)
            {
                // insertIndex is incremented before each insert, so the new statements keep their
                // source order after the original.
                insertIndex = insertIndex + 1;
                string additionalVar = splitVars[index].Trim();
                string newStatement = _g2940._g2964 + modifiers + varTypeName + typeSuffix + " " + additionalVar + ";";
                // If a declarator itself contains the paired keyword, that keyword is taken out of
                // the new statement again so it does not appear twice.
                if (isExtern && _g2940.Copyright_LorriVik_g2991(additionalVar, _g1017._g1025, 0, true) > -1)
                    newStatement = _g2940._g2985(newStatement, _g1017._g1025 + " ", "", false, true);
                statements.Insert(insertIndex, newStatement);
            }
            // The original statement is rebuilt to hold only the first declarator, for example
            // "int a;".
            statement = _g2940._g2964 + varTypeName + " " + splitVars[0].Trim() + ";";
        }
    }

    /// <summary>
    /// Normalizes one variable declaration and reports its name, type, owner and qualifiers. Static
    /// or paired-keyword members of a class also pull in the initializer from a later out-of-class
    /// definition, which can change the statements list at positions after statementIndex.
    /// </summary>
    public static void ProcessVariableDeclaration(ref string statement, string className, string typePrefix, System.Collections.Generic.List<string> statements, int statementIndex, out string varName, out string varType, out string memberOwner, out bool isStatic, out bool isConst, out bool isConstant, out bool isFinal, out bool isBitField, out bool isVolatile)
    {
        // Every out value gets a default first. This lets the bit-field early return leave all
        // outputs assigned.
        varName = "";
        varType = "";
        memberOwner = "";
        isStatic = false;
        isConst = false;
        isConstant = false;
        isFinal = false;
        isBitField = false;
        isVolatile = false;

        // A leading "export " is removed before the shared stripping steps run.
        if (_g2940._g2968(statement, 0, "export ", true, true))
            statement = _g2940._g2985(statement, "export ", "", false, true);

        _g539.Copyright_LorriVik_g556(ref statement);

        RemoveStorageKeywords(ref statement, true);

        // mutable is dropped entirely here.
        statement = _g2940._g2985(statement, "mutable ", "", false, true);

        // A single ':' that is not part of "::" is treated as a bit field. For example, "unsigned
        // f : 3;" records a note and returns with isBitField set. Name and type stay empty in that
        // case.
        int colonIndex = _g2940._g2989(statement, ':', 0);
        if (colonIndex > -1 && statement.Length > colonIndex + 1 && statement[colonIndex + 1] != ':')
        {
            _g2553.Copyright_LorriVik_g2576(Copyright_LorriVik_g426.TargetLanguageDoesNotAllowBitFields);
            isBitField = true;
            return;
        }

        // isStatic is taken from the raw text before RemoveCombinedModifier runs. When both
        // keywords are present, isStatic and isExtern are therefore both true.
        isStatic = _g2940.Copyright_LorriVik_g2991(statement, _g1017.Copyright_LorriVik_g406, 0, true) > -1;
        // When both keywords are present, RemoveCombinedModifier has already removed the static
        // token, so the removal a few lines below finds nothing more.
        bool isExtern = RemoveCombinedModifier(ref statement);
        InsertImplicitInt(ref statement);
        if (isStatic)
            statement = _g2940._g2985(statement, _g1017.Copyright_LorriVik_g406 + " ", "", false, true);
        // typePrefix is placed after whatever the helper returns for the statement and before the
        // left-trimmed declaration text.
        if (typePrefix.Length > 0)
            statement = _g2940.Copyright_LorriVik_g2961(statement) + typePrefix + " " + statement.TrimStart(System.Array.Empty<char>());

        // isFinal is still false at this point, so both branches run AnalyzeConstness with the
        // same arguments.
        if(App._g93)
        {    if (!isFinal)
                AnalyzeConstness(ref statement, false, isStatic, isExtern, out isConst, out isConstant, out isFinal);
        }
        else
        {
        AnalyzeConstness(ref statement, false, isStatic, isExtern, out isConst, out isConstant, out isFinal);
        }
        // Volatile is detected after the constness analysis and then stripped, as in the parameter
        // path.
        isVolatile = _g2940.Copyright_LorriVik_g2991(statement, "volatile ", 0, true) > -1;
        if (isVolatile)
            statement = _g2940._g2985(statement, "volatile ", "", false, true);
        // Trailing '*' characters and spaces are removed from the extracted type text. For
        // example, "char* " becomes "char".
        string varTypeName = _g3105._g3165(statement, -1, _g3103.None).TrimEnd('*', ' ').TrimStart(new char[]{});
        varName = _g585._g600(statement, varTypeName, out memberOwner);
        // A qualified name such as "Owner::x" is reduced to the bare name inside the statement,
        // and the owner is reported separately.
        if (memberOwner.Length > 0)
            statement = _g2940._g2985(statement, memberOwner + "::" + varName, varName, false, true);
        varType = _g585._g624(varTypeName);
        // The search for an out-of-class definition runs only for class members that are static or
        // paired-keyword and that have a known type and name.
        if (varType.Length > 0 && varName.Length > 0 && className.Length > 0 && (isStatic || isExtern))
        {
            int varTypePos = Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(statement, varTypeName);
            string pointerAfterType = "";
            // pointerAfterType records a '*', '&' or "**" that directly follows the type. It is
            // used to line up the definition text in ExtractOutOfClassDefinition. For example,
            // "char** names;" gives "**".
            char ch = _g2940._g3005(statement, varTypePos + varTypeName.Length);
            if (ch == '*' || ch == '&')
            {
                if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(statement.Substring(varTypePos + varTypeName.Length).TrimStart(System.Array.Empty<char>()), "**"))
                    pointerAfterType = "**";
                else
                    pointerAfterType = ch.ToString();
            }
            // This call can change or remove an entry after statementIndex in the shared list.
            ExtractOutOfClassDefinition(statements, statementIndex, className, varName, varType, pointerAfterType, 
                out string varAssignVal);
            if (varAssignVal.Length > 0)
            {
                // For an array declarator, the initializer goes after the first dimension's
                // closing bracket. For example, "int t[3];" with "{1,2,3}" becomes "int t[3] =
                // {1,2,3};".
                int varArrayDimensionPos = _g2940.Copyright_LorriVik_g2991(statement, varName + "[", 0, true);
                if (varArrayDimensionPos > -1)
                {
                    int sizeIndex = statement.IndexOf('[', varArrayDimensionPos);
                    int sizeEnd = _g222._g250(statement, sizeIndex);
                    if (sizeEnd > -1)
                    {
                        statement = statement.Insert(sizeEnd + 1, " = " + varAssignVal);
                    }
                }
                else if (!statement.Contains(varName + " =") && !statement.Contains(varName + "="))
                {
                    statement = _g2940._g2985(statement, varName + ",", varName + " = " + varAssignVal + ",", false, true);
                    statement = _g2940._g2985(statement, varName + ";", varName + " = " + varAssignVal + ";", false, true);
                }
            }
        }
    }

    /// <summary>
    /// Strips inline, constinit, a trailing "mutable" after ')', and the four segment-register
    /// keywords. writeNotes controls only the segment-register note.
    /// </summary>
    public static void RemoveStorageKeywords(ref string statement, bool writeNotes)
    {
        statement = _g2940._g2985(statement, "inline ", "", false, true);

        // Only the first occurrence of constinit is removed. Its note is written whatever
        // writeNotes says.
        int constinitIndex = _g2940.Copyright_LorriVik_g2991(statement, "constinit ", 0, true);
        if (constinitIndex > -1)
        {
            statement = statement.Remove(constinitIndex, "constinit ".Length);
            _g2553.Copyright_LorriVik_g2576(Copyright_LorriVik_g426.ConstInitField);
        }
        // When the transformed text ends in ")mutable", everything after the last ')' is cut off,
        // along with trailing whitespace.
        if (Copyright_LorriVik_g2916._g2924(Copyright_LorriVik_g2916._g2917(statement), ")mutable"))
        {
            int lastParenthEnd = statement.LastIndexOf(')') + 1;
            statement = statement.Substring(0, lastParenthEnd).TrimEnd(System.Array.Empty<char>());
        }

        // If any of the four tokens appears anywhere in the text, all four are removed, each only
        // where it is followed by a space.
        if (_g2940.Copyright_LorriVik_g2991(statement, "_cs", 0, true) > -1 || _g2940.Copyright_LorriVik_g2991(statement, "_ds", 0, true) > -1 || _g2940.Copyright_LorriVik_g2991(statement, "_es", 0, true) > -1 || _g2940.Copyright_LorriVik_g2991(statement, "_ss", 0, true) > -1)
        {
            statement = _g2940._g2985(statement, "_cs ", "", false, true);
            statement = _g2940._g2985(statement, "_ds ", "", false, true);
            statement = _g2940._g2985(statement, "_es ", "", false, true);
            statement = _g2940._g2985(statement, "_ss ", "", false, true);
            if (writeNotes)
                _g2553.Copyright_LorriVik_g2576(Copyright_LorriVik_g426.SegmentRegisterKeywordsNotSupported);
        }
    }

    /// <summary>
    /// Removes auto, huge and register and can record a note for each removal. keepAuto leaves auto
    /// untouched.
    /// </summary>
    public static void RemoveObsoleteKeywords(ref string statement, bool writeNotes, bool keepAuto)
    {
        if (!keepAuto && _g2940.Copyright_LorriVik_g2991(statement, _g1017._g1019, 0, true) > -1)
        {
            int varAfterKeywordNamePos = Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(statement, _g1017._g1019) + _g1017._g1019.Length;
            // Leading spaces, '*' and '&' are trimmed so that a declaration such as "auto *p"
            // still finds the name p.
            string afterAutoStatement = statement.Substring(varAfterKeywordNamePos).TrimStart(new char[]{' ', '*', '&'});
            string autoVarName = _g2253._g2263(afterAutoStatement, 0);
            int posAfterVar = Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(afterAutoStatement, autoVarName) + autoVarName.Length;
            char posAfterVarChar = _g2940._g3005(afterAutoStatement, posAfterVar);
            // auto stays when the name is followed by '=' or '(', as in "auto x(5);". That is the
            // case where its type would come from the initializer.
            if (posAfterVarChar != '=' && posAfterVarChar != '(')
            {
                statement = _g2940._g2985(statement, _g1017._g1019 + " ", "", false, true);
                if (writeNotes)
                    _g2553.Copyright_LorriVik_g2576(Copyright_LorriVik_g426.AutoVariables);
            }
        }
        // huge and register are detected anywhere as substrings but removed only in the "keyword "
        // form with a trailing space.
        if (_g2940.Copyright_LorriVik_g2991(statement, "huge", 0, true) > -1)
        {
            statement = _g2940._g2985(statement, "huge ", "", false, true);
            if (writeNotes)
                _g2553.Copyright_LorriVik_g2576(Copyright_LorriVik_g426.HugeVariables);
        }
        if (_g2940.Copyright_LorriVik_g2991(statement, "register", 0, true) > -1)
        {
            statement = _g2940._g2985(statement, "register ", "", false, true);
            if (writeNotes)
                _g2553.Copyright_LorriVik_g2576(Copyright_LorriVik_g426.RegisterVariables);
        }
    }

    /// <summary>
    /// Classifies a declaration as const, constant or final. For constexpr, isConstant is set only
    /// when there is an initializer that does not end in ')'. For example, "constexpr int N = 10;"
    /// is constant, while "constexpr int N = f();" is not. A const declaration is otherwise judged
    /// by its pointer form, its initializer, isParameter, and the static or paired-keyword flags.
    /// </summary>
    private static void AnalyzeConstness(ref string statement, bool isParameter, bool isStatic, bool isExtern, out bool isConst, out bool isConstant, out bool isFinal)
    {
        isConstant = false;
        isFinal = false;

        bool isConstExpression = _g2940.Copyright_LorriVik_g2991(statement, "constexpr", 0, true) > -1;
        // The helper edits the statement by reference and reports the pointer-to-const and
        // const-pointer forms. It runs before the constexpr branch, so isConst is set on both
        // paths.
        isConst = _g539._g554(ref statement, out bool isPointerToConst, out bool isConstPointer);
        if (isConstExpression)
        {
            statement = _g2940._g2985(statement, "constexpr ", "", false, true);
            int assignmentOperatorIndex = _g2940._g2989(statement, '=', 0);
            if (assignmentOperatorIndex > -1)
            {
                string assignmentStr = statement.Substring(assignmentOperatorIndex + 1).Trim().TrimEnd(';', ' ');
                if (Copyright_LorriVik_g2916._g2923(assignmentStr, ')'))
                {
                    isConstant = false;
                    return;
                }
                isConstant = true;
            }
            return;
        }
        if (isConst)
        {
            // isUsedAsIndex is true only for a plain const value, one that is neither pointer
            // form. A const pointer alone leaves both isConstant and isFinal false.
            bool isUsedAsIndex = !isPointerToConst && !isConstPointer;
            int assignmentOperatorIndex = _g2940._g2989(statement, '=', 0);
            if (assignmentOperatorIndex > -1)
            {
                // With App._g94 set, any qualifying initialized const that is not a local becomes
                // constant whatever its value. Without the flag, only a first top-level
                // initializer value that the helper accepts makes it constant.
                if (App._g94)
                {
                    if (isPointerToConst || isUsedAsIndex)
                    {
                        // An initialized const that is not a parameter and is neither static nor
                        // paired-keyword becomes final. For example, a local "const int n = 5;" is
                        // final.
                        if (!isParameter && !(isStatic || isExtern))
                        {
                            isFinal = true;
                            return;
                        }
                        isConstant = true;
                    }
                }
                else
                {
                    if (isPointerToConst || isUsedAsIndex)
                    {
                        if (!isParameter && !(isStatic || isExtern))
                        {
                            isFinal = true;
                            return;
                        }
                        // For example, "static const int N = 5;" takes "5" as the first
                        // comma-split value and is marked constant if the helper accepts it.
                        string defaultAssignment = statement.Substring(assignmentOperatorIndex + 1).Trim().TrimEnd(';', ' ');
                        string[] defaultValsSplit = _g2940.Copyright_LorriVik_g2986(defaultAssignment, ',', false);
                        if (_g3105._g3130(defaultValsSplit[0].Trim()))
                            isConstant = true;
                    }
                }
            }
            else
            {
                // Without an initializer, a parameter gets no flag, a paired-keyword declaration
                // becomes constant and everything else becomes final. Pointer forms are not
                // checked in this case.
                if (isParameter)
                    return;
                if (isExtern)
                    isConstant = true;
                else
                    isFinal = true;
            }
        }

    }

    /// <summary>
    /// Inserts " int" after a leading paired keyword when the helper's form of the statement is
    /// that keyword, one identifier and '=' with nothing between them. For example,
    /// "&lt;keyword&gt; x = 1;" becomes "&lt;keyword&gt; int x = 1;".
    /// </summary>
    private static void InsertImplicitInt(ref string statement)
    {
        if (_g2940._g2968(statement, 0, _g1017._g1025, true, true))
        {
            string afterInline = _g2253._g2263(statement.TrimStart(System.Array.Empty<char>()).Substring(_g1017._g1025.Length), 0);
            if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(Copyright_LorriVik_g2916._g2917(statement), _g1017._g1025 + afterInline + "="))
            {
                // The insertion point is right after the first occurrence of the keyword.
                int inlinePos = Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(statement, _g1017._g1025);
                statement = statement.Insert(inlinePos + _g1017._g1025.Length, " int");
            }
        }
    }

    /// <summary>
    /// Removes redundant parentheses around a declarator. For example, "int(x);" becomes "int x;".
    /// This happens only when the text before '(' resolves to a type and the parenthesized text is
    /// a single plain identifier. checkTypeNames also rejects identifiers that are themselves known
    /// by the two lookups.
    /// </summary>
    public static void RemoveDeclaratorParentheses(ref string statement, bool checkTypeNames)
    {
        // Only statements that end in ';' are considered.
        if (!Copyright_LorriVik_g2916._g2923(statement, ';'))
            return;
        // Despite its name, this variable holds the position of the first '('.
        int assignmentOperatorIndex = statement.IndexOf("(");
        if (assignmentOperatorIndex == -1)
            return;

        int varSizeBracketEnd = _g222._g230(statement, assignmentOperatorIndex);
        if (varSizeBracketEnd == -1)
            return;

        // The parentheses count as a declarator only when ';' or '=' follows the matching ')'.
        char charAfterEnd = _g2940._g3005(statement, varSizeBracketEnd + 1);
        if (charAfterEnd != ';' && charAfterEnd != '=')
            return;

        string leftOfAssign = statement.Substring(0, assignmentOperatorIndex).Trim();
        // The call is skipped when the text before '(' equals the value returned by the shown
        // singleton call.
        if (leftOfAssign == _g3939._g3940._g2765())
            return;

        int templateArgumentCount;
        //if template specialization, remove it
        if (Copyright_LorriVik_g2916._g2923(leftOfAssign, '>'))
        {
            // Trailing template arguments are cut from the left side and counted, so the type
            // lookup below can match on the bare name and the argument count.
            int templateStart = _g222._g253(leftOfAssign, leftOfAssign.Length - 1);
            if (templateStart == -1)
                return;
            templateArgumentCount = _g2194._g2203(leftOfAssign.Substring(templateStart));
            leftOfAssign = leftOfAssign.Substring(0, templateStart).TrimEnd();
        }
        else
            templateArgumentCount = -1;

        // The call goes ahead when an untemplated left side that does not end in ']' maps to a
        // kind other than None, or when the lookup finds a type for the name and template count.
        if (templateArgumentCount == -1 && !Copyright_LorriVik_g2916._g2923(leftOfAssign, ']') && Copyright_LorriVik_g3406._g3469(leftOfAssign) != _g270.None ||
            _g4083._g3940._g3035(leftOfAssign, templateArgumentCount) != null)
        {
            // The text between the parentheses is taken with leading '*' and spaces trimmed.
            // Trailing array brackets are cut, so "(*arr[3])" is tested as "arr".
            string arrayVarName = _g222._g228(statement, assignmentOperatorIndex, varSizeBracketEnd);
            arrayVarName = arrayVarName.TrimStart(new char[]{'*', ' '});
            if (Copyright_LorriVik_g2916._g2923(arrayVarName, ']'))
            {
                int bracketStart = _g222._g240(arrayVarName, arrayVarName.Length - 1);
                if (bracketStart == -1)
                    return;
                arrayVarName = arrayVarName.Substring(0, bracketStart).TrimEnd();
            }
            // Any '.', "::" or "->" in the name means a member access rather than a declarator, so
            // the statement is left alone.
            if (arrayVarName.Replace("::", ".").Replace("->", ".").IndexOf('.') == -1 && _g2253._g2258(arrayVarName))
            {
                if (!checkTypeNames || !_g4083._g3940._g3055(arrayVarName) && !_g4083._g3940.Copyright_LorriVik_g3061(arrayVarName))
                {
                    // The closing parenthesis is removed first so that the opening index stays
                    // valid. A space is inserted when the name would otherwise touch the type:
                    // "int(x);" becomes "intx;" and then "int x;".
                    statement = statement.Remove(varSizeBracketEnd, 1);
                    statement = statement.Remove(assignmentOperatorIndex, 1);
                    if (statement[assignmentOperatorIndex] != ' ')
                        statement = statement.Insert(assignmentOperatorIndex, " ");
                }
            }
        }
    }
    
    /// <summary>
    /// Scans the statements after statementIndex for an out-of-class definition of
    /// className::varName. It returns that definition's initializer and removes the matching
    /// declarator from the later statement, or removes the whole statement if nothing else is left.
    /// It stops after the first declarator that starts with the qualified name. If there is none,
    /// varAssignVal stays empty.
    /// </summary>
    private static void ExtractOutOfClassDefinition(System.Collections.Generic.List<string> statements, int statementIndex, string className, string varName, string varType, string pointerAfterType, out string varAssignVal)
    {
        varAssignVal = "";
        string classAndOperator = className + "::" + varName;
        for (int endStatementIndex = statementIndex + 1; endStatementIndex < statements.Count; endStatementIndex++)
        {
            string endStatement = statements[endStatementIndex].Trim();
            // Statements that begin with the shown constant are skipped.
            if (_g2940._g2968(endStatement, 0, Copyright_LorriVik_g191._g194, true, true))
                continue;

            Copyright_LorriVik_g191._g200(ref endStatement, out string unused);

            // const before or after the type and inline are removed, so "const int A::x = 3;"
            // still matches a varType of "int".
            endStatement = _g2940._g2985(endStatement, "const " + varType, varType, false, true);
            endStatement = _g2940._g2985(endStatement, varType + " const", varType, false, true);
            endStatement = _g2940._g2985(endStatement, "inline ", "", false, true);
            if (!_g2940._g2968(endStatement, 0, varType, false, true))
                continue;
            // varStartIndex moves past the type and, when present, the matching pointer marks. For
            // example, in "char* A::p = 0;" with "*", it lands after the '*'.
            int varStartIndex = Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(endStatement, varType) + varType.Length;
            if (pointerAfterType.Length > 0 && Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(endStatement.Substring(varStartIndex).TrimStart(), pointerAfterType))
                varStartIndex = Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(endStatement, pointerAfterType, varStartIndex) + pointerAfterType.Length;
            if (_g2940.Copyright_LorriVik_g2991(endStatement, classAndOperator, 0, true) > -1)
            {
                // The text after the type is split into declarators on ','.
                string valuesString = endStatement.Substring(varStartIndex).TrimEnd(';', ' ');
                string[] commaSeparatedVals = _g2940.Copyright_LorriVik_g2986(valuesString, ',', false);
                for (var i = 0; i < commaSeparatedVals.Length; i++)
                {
                    var wholeVal = commaSeparatedVals[i].Trim();
                    if (!_g2940._g2968(wholeVal, 0, classAndOperator, false, true))
                        continue;
                    if (wholeVal.Length >= classAndOperator.Length)
                    {
                        if (wholeVal.Length > classAndOperator.Length)
                        {
                            int dimenStartIndex = classAndOperator.Length;
                            char charAfterClassAndOperator = _g2940._g3005(wholeVal, dimenStartIndex);
                            // For an array, the text after the '=' that follows the dimension is
                            // taken. For example, "A::t[3] = {1,2,3}" gives "{1,2,3}".
                            if (charAfterClassAndOperator == '[')
                            {
                                int dimenStartBracketIndex = wholeVal.IndexOf('[', dimenStartIndex);
                                int dimenEndBracketIndex = _g222._g250(wholeVal, dimenStartBracketIndex);
                                if (dimenEndBracketIndex > -1 && _g2940._g3005(wholeVal, dimenEndBracketIndex + 1) == '=')
                                {
                                    int assignOperatorIndex = wholeVal.IndexOf('=', dimenEndBracketIndex + 1);
                                    varAssignVal = wholeVal.Substring(assignOperatorIndex + 1).TrimStart(System.Array.Empty<char>());
                                }
                            }
                            else if (charAfterClassAndOperator == '=')
                            {
                                int assignOperatorIndex = wholeVal.IndexOf('=', dimenStartIndex);
                                varAssignVal = wholeVal.Substring(assignOperatorIndex + 1).TrimStart(System.Array.Empty<char>());
                            }
                            else if (charAfterClassAndOperator == '(')
                            {
                                int parenthIndex = wholeVal.IndexOf('(', dimenStartIndex);
                                string defaultVal = _g222._g228(wholeVal, parenthIndex);
                                if (defaultVal.Length > 0)
                                {
                                    if (_g2940.Copyright_LorriVik_g2986(defaultVal, ',', false).Length == 1 && Copyright_LorriVik_g3406._g3467(varType))
                                        varAssignVal = defaultVal;
                                    else
                                        varAssignVal = Copyright_LorriVik_g2436._g2472 + " " + varType + "(" + defaultVal + ")";
                                }
                            }
                        }

                        // The remaining declarators are rejoined with ',' and written back in
                        // place of the values, preceded by a space.
                        string remainingValues = "";
                        bool isFirstRemainingVal = true;
                        for (var j = 0; j < commaSeparatedVals.Length; j++)
                        {
                            if (j != i)
                            {
                                if (isFirstRemainingVal)
                                    isFirstRemainingVal = false;
                                else
                                    remainingValues += ",";
                                remainingValues += commaSeparatedVals[j].Trim();
                            }
                        }
                        endStatement = Copyright_LorriVik_g2916._g2918(endStatement, varStartIndex, valuesString.Length, " " + remainingValues);
                    }
                    // If the edited statement is now only the type, the pointer marks and ';', the
                    // entry is removed from the list. Otherwise the edited text replaces it.
                    if (Copyright_LorriVik_g2916._g2917(endStatement) == Copyright_LorriVik_g2916._g2917(varType) + pointerAfterType + ";")
                    {
                        statements.RemoveAt(endStatementIndex);
                        return;
                    }
                    statements[endStatementIndex] = endStatement;
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Only when both the static keyword and the paired keyword are present is the static token
    /// removed and true returned. The variable path uses this return value as isExtern.
    /// </summary>
    public static bool RemoveCombinedModifier(ref string statement)
    {
        if (_g2940.Copyright_LorriVik_g2991(statement, _g1017.Copyright_LorriVik_g406, 0, true) > -1 && _g2940.Copyright_LorriVik_g2991(statement, _g1017._g1025, 0, true) > -1)
        {
            statement = _g2940._g2985(statement, _g1017.Copyright_LorriVik_g406 + " ", "", false, true);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Rewrites a brace initializer so that every array dimension holds its declared number of
    /// elements. Missing slots are filled with a type-based default. varType here is the dimension
    /// suffix, such as "[2][3]". Some cases replace the whole initializer with a single expression
    /// instead.
    /// </summary>
    public static void FillArrayInitializer(ref string statement, string varType, string className, string typeArguments, bool isPassByValueArrayParameter)
    {
        int assignOperatorIndex = _g2940._g2989(statement, '=', 0);
        if (assignOperatorIndex == -1)
            return;
        if (_g2940._g3005(statement, assignOperatorIndex + 1) != '{')
            return;

        // Without a dimension suffix, there is nothing to size against.
        if (varType.Length == 0)
            return;

        // Despite its name, this counts the opening braces at the start of the initializer, with
        // spaces allowed between them. For example, "{{1,2},{3,4}}" gives 2. endCurlyBraceIndex
        // holds the position of the first '{'.
        int startCurlyBraceIndex = 1;
        int endCurlyBraceIndex = statement.IndexOf('{', assignOperatorIndex);
        for (int index = endCurlyBraceIndex + 1; index < statement.Length; ++index)
        {
            if (statement[index] == '{')
                ++startCurlyBraceIndex;
            else if (statement[index] != ' ')
                break;
        }
        // The number of dimensions is one more than the number of "][" occurrences: "[2][3]" gives
        // 2. If there are more nested braces than dimensions, the method leaves the statement
        // alone.
        int varSizeDimensionCount = 1 + _g2940._g3002(varType, "][");
        if (startCurlyBraceIndex > varSizeDimensionCount)
            return;

        int endCurlyBrace = _g222._g230(statement, endCurlyBraceIndex);
        if (endCurlyBrace == -1)
            return;

        string defaultValueBlock = statement.Substring(endCurlyBraceIndex, 1 + endCurlyBrace - endCurlyBraceIndex);
        // defaultValueBlock keeps the braces. defaultValue is the inner text with the helper run
        // over it for "{" and "}". The comma split below treats the result as one list of values
        // across all dimensions.
        string defaultValue = _g2940._g2983(_g2940._g2983(_g222._g228(statement, endCurlyBraceIndex, endCurlyBrace), "{", "", true, true), "}", "", true, true);
        string alternateDefaultValue;
        // The filler value is "null" for a pass-by-value array parameter. Otherwise it is the
        // helper's default for the class, and "null" there becomes an empty string literal for
        // string kinds or a "new className()" expression for other kinds.
        if (isPassByValueArrayParameter)
            alternateDefaultValue = "null";
        else
        {
            alternateDefaultValue = Copyright_LorriVik_g2326._g2375(className, "", false);
            if (!isPassByValueArrayParameter && alternateDefaultValue == "null")
            {
                if (Copyright_LorriVik_g3406._g3469(className) == _g270.String)
                    alternateDefaultValue = "\"\"";
                else
                    alternateDefaultValue = "new " + className + "()";
            }
        }
        string[] splitDefaultValues = _g2940.Copyright_LorriVik_g2986(defaultValue, ',', false);
        bool isTableGenericStructOrClassWithNoDefaultConstructor = _g585._g653(className);
        // When the filler is the null-like value and the class is not flagged, an initializer made
        // up only of that value is replaced entirely by a call built from a fixed helper name.
        if (App._g95 && alternateDefaultValue == "None" || !App._g95 && alternateDefaultValue == Copyright_LorriVik_g2436._g2478)
        {
            if (!isTableGenericStructOrClassWithNoDefaultConstructor)
            {
                bool useAssignNull = true;
                foreach (var defaultVal in splitDefaultValues)
                {
                    var trimmedVal = defaultVal.Trim();
                    if (trimmedVal != alternateDefaultValue && (!App._g95 || trimmedVal != "null"))
                    {
                        useAssignNull = false;
                        break;
                    }
                }
                if (useAssignNull)
                {
                    statement = statement.Substring(0, assignOperatorIndex).TrimEnd() + " = DorbevoTempNullArray(" + Copyright_LorriVik_g2436._g2472 + " " + className + varType + ")";
                    return;
                }
            }
        }
        else
        {
            // Otherwise, an initializer whose every value equals the filler, either directly or
            // after the prefix constant is put in front of it, is replaced by the prefix constant,
            // className and the dimension suffix.
            bool isUsingNewStatement = true;
            foreach (var defaultVal in splitDefaultValues)
            {
                var trimmedVal = defaultVal.Trim();
                if (trimmedVal != alternateDefaultValue && Copyright_LorriVik_g2436._g2472 + " " + trimmedVal != alternateDefaultValue)
                {
                    isUsingNewStatement = false;
                    break;
                }
            }
            if (isUsingNewStatement)
            {
                statement = statement.Substring(0, assignOperatorIndex).TrimEnd() + " = " + Copyright_LorriVik_g2436._g2472 + " " + className + varType;
                return;
            }
        }

        // The dimensions are parsed: "[2][3]" gives {2,3}. numElementsInReverseLoop is the product
        // of every dimension after the first, which is 3 here.
        string[] dimenSegmentStrings = _g2940.Copyright_LorriVik_g2986(varType.TrimStart(new char[]{'['}).TrimEnd(new char[]{']'}).Replace("][", ","), ',', false);
        int[] numElementsPerDimension = new int[varSizeDimensionCount];
        int numElementsInReverseLoop = 1;
        for (int index = 0; index < dimenSegmentStrings.Length; ++index)
        {
            if (int.TryParse(dimenSegmentStrings[index].Trim(), out int dimenSegmentInt))
            {
                numElementsPerDimension[index] = dimenSegmentInt;
                if (index > 0)
                    numElementsInReverseLoop *= dimenSegmentInt;
            }
            else if (index == 0)
            {
                if (dimenSegmentStrings.Length > 1)
                    numElementsPerDimension[index] = -1;
                else
                {
                    if (!isTableGenericStructOrClassWithNoDefaultConstructor || !isPassByValueArrayParameter)
                    {
                        string orgSize = dimenSegmentStrings[index].Trim();
                        _g3817._g3825(Copyright_LorriVik_g3816._g3728);
                        _g2893._g2915(ref className);
                        if (typeArguments.Length > 0)
                            _g2893._g2915(ref typeArguments);
                        string arrayInitializationMethod;
                        if (isPassByValueArrayParameter)
                        {
                            _g3728._g3737(className + typeArguments);
                            arrayInitializationMethod = _g3728._g3740(className + typeArguments);
                        }
                        else
                        {
                            _g3728._g3738(className + typeArguments);
                            arrayInitializationMethod = _g3728.Copyright_LorriVik_g3741(className + typeArguments);
                        }

                        statement = Copyright_LorriVik_g2916._g2918(statement, endCurlyBraceIndex, 1 + endCurlyBrace - endCurlyBraceIndex, _g3728._g3733 + "." + arrayInitializationMethod + "(" + orgSize + ", new " + className + "[] " + defaultValueBlock + ")");
                    }
                }
                return;
            }
        }

        // The braces already go as deep as the dimensions, so only the innermost blocks are
        // padded. For example, with "[2][3]", "{{1},{4,5}}" becomes "{{1, F, F},{4,5, F}}", where
        // F is the filler.
        if (startCurlyBraceIndex == varSizeDimensionCount)  //the array is at its deepest dimension
        {
            int numElementsForCurrentDimension = numElementsPerDimension[numElementsPerDimension.Length - 1];
            if (numElementsForCurrentDimension > -1)
            {
                string assignFunctionString = defaultValueBlock;
                int findCurlyBrace = -1;
                // Each pass starts searching just after the previous brace in the edited string,
                // so padding that was inserted is never searched again.
                while ((findCurlyBrace = _g2940._g2989(assignFunctionString, '{', findCurlyBrace + 1)) > -1)
                {
                    // The global App flag is checked on every pass. When it is set, the method
                    // returns without writing anything.
                    if (App.Copyright_LorriVik_g131)
                        return;
                    // A '{' that is directly followed by another '{' opens an outer level and is
                    // skipped.
                    if (_g2940._g3005(assignFunctionString, findCurlyBrace + 1) != '{')    //if not part of multi-dimensional block
                    {
                        int defaultValueBracketEnd = _g222._g230(assignFunctionString, findCurlyBrace);
                        if (defaultValueBracketEnd > -1)
                        {
                            string submatrixDefaultValue = _g222._g228(assignFunctionString, findCurlyBrace, defaultValueBracketEnd);
                            string[] submatrixSplitDefaultValues;
                            if (submatrixDefaultValue.Length == 0)
                                submatrixSplitDefaultValues = new string[]{};
                            else
                                submatrixSplitDefaultValues = _g2940.Copyright_LorriVik_g2986(submatrixDefaultValue, ',', false);
                            int numSubmatrixSplitDefaultValues = submatrixSplitDefaultValues.Length;
                            if (numSubmatrixSplitDefaultValues < numElementsForCurrentDimension)
                            {
                                // With App._g95, an innermost block that is empty or made up only
                                // of None or null is replaced by a range expression. For example,
                                // "{}" with 3 elements gives "[None for _ in range(3)]".
                                if (App._g95)
                                {
                                    bool useAssignNull = true;
                                    foreach (var defaultVal in submatrixSplitDefaultValues)
                                    {
                                        if (defaultVal.Trim() != "None" && defaultVal.Trim() != "null")
                                        {
                                            useAssignNull = false;
                                            break;
                                        }
                                    }
                                    if (useAssignNull)
                                        assignFunctionString = Copyright_LorriVik_g2916._g2918(assignFunctionString, findCurlyBrace, 1 + defaultValueBracketEnd - findCurlyBrace, "[None for _ in range(" + numElementsForCurrentDimension + ")]");
                                    else
                                    {
                                        string fillHoles = submatrixDefaultValue + _g2940.Copyright_LorriVik_g3011(numElementsForCurrentDimension - numSubmatrixSplitDefaultValues, ", " + alternateDefaultValue);
                                        assignFunctionString = Copyright_LorriVik_g2916._g2918(assignFunctionString, findCurlyBrace + 1, defaultValueBracketEnd - findCurlyBrace - 1, fillHoles);
                                    }
                                }
                                else
                                {
                                    string fillHoles = submatrixDefaultValue + _g2940.Copyright_LorriVik_g3011(numElementsForCurrentDimension - numSubmatrixSplitDefaultValues, ", " + alternateDefaultValue);
                                    assignFunctionString = Copyright_LorriVik_g2916._g2918(assignFunctionString, findCurlyBrace + 1, defaultValueBracketEnd - findCurlyBrace - 1, fillHoles);
                                }
                            }
                        }
                    }
                }
                // The statement is rewritten only when some block actually changed.
                if (assignFunctionString != defaultValueBlock)
                    statement = Copyright_LorriVik_g2916._g2918(statement, endCurlyBraceIndex, 1 + endCurlyBrace - endCurlyBraceIndex, assignFunctionString);
            }
            return;
        }

        // The initializer has fewer brace levels than dimensions, so it is rebuilt from the list
        // of values. Values are grouped into rows of the last dimension's size. For example, with
        // "[2][3]" and values 1,2,3,4, the rows are "{1, 2, 3}" and an open "{4".
        var bracketEndComponentsForDimens = new List<string>();
        string stringDepth = "";
        bool firstDepthLevel = true;
        for (int index = 0; index < splitDefaultValues.Length; ++index)
        {
            if (firstDepthLevel)
            {
                stringDepth = "{";
                firstDepthLevel = false;
            }
            else
                stringDepth += ", ";
            stringDepth += splitDefaultValues[index].Trim();
            if ((index + 1) % numElementsPerDimension[varSizeDimensionCount - 1] == 0)
            {
                stringDepth += "}";
                bracketEndComponentsForDimens.Add(stringDepth);
                if (index < splitDefaultValues.Length - 1)
                    firstDepthLevel = true;
            }
        }
        //if less values than indexes in array, add the missing indices now
        if (splitDefaultValues.Length % numElementsInReverseLoop != 0)
        {
            // Filler values are added until the count reaches a multiple of
            // numElementsInReverseLoop. Continuing the example: 4 becomes 5 and then 6, closing
            // "{4, F, F}".
            int index = splitDefaultValues.Length;
            do
            {
                if (App.Copyright_LorriVik_g131)
                    return;
                // Filling can begin exactly at a row boundary, so a fresh row is opened here.
                if (index % numElementsPerDimension[varSizeDimensionCount - 1] == 0)
                {
                    stringDepth = "{";
                    firstDepthLevel = true;
                }
                ++index;
                if (!firstDepthLevel)
                    stringDepth += ", ";
                else
                    firstDepthLevel = false;
                stringDepth += alternateDefaultValue;
                if (index % numElementsPerDimension[varSizeDimensionCount - 1] == 0)
                {
                    stringDepth += "}";
                    bracketEndComponentsForDimens.Add(stringDepth);
                }
            } while (index % numElementsInReverseLoop != 0);
        }
        //handle the ending dimension depths (if any)
        for (int dimensionIndex = varSizeDimensionCount - 2; dimensionIndex > 0; --dimensionIndex)
        {
            var newBracketEndComponentsForDimens = new List<string>();
            stringDepth = "";
            firstDepthLevel = true;
            for (int index = 0; index < bracketEndComponentsForDimens.Count; ++index)
            {
                if (firstDepthLevel)
                {
                    stringDepth = "{";
                    firstDepthLevel = false;
                }
                else
                    stringDepth += ", ";
                stringDepth += bracketEndComponentsForDimens[index];
                if ((index + 1) % numElementsPerDimension[dimensionIndex] == 0)
                {
                    stringDepth += "}";
                    newBracketEndComponentsForDimens.Add(stringDepth);
                    if (index < bracketEndComponentsForDimens.Count - 1)
                        firstDepthLevel = true;
                }
            }
            bracketEndComponentsForDimens.Clear();
            foreach (var str in newBracketEndComponentsForDimens)
            {
                bracketEndComponentsForDimens.Add(str);
            }
            newBracketEndComponentsForDimens.Clear();
        }

        // Outer braces are added. The statement is replaced only when the helper-transformed
        // result differs from the original block.
        string areaBlockDefaultValues = "{";
        for (int index = 0; index < bracketEndComponentsForDimens.Count; ++index)
        {
            if (index > 0)
                areaBlockDefaultValues += ", ";
            areaBlockDefaultValues += bracketEndComponentsForDimens[index];
        }
        areaBlockDefaultValues += "}";
        if (Copyright_LorriVik_g2916._g2917(areaBlockDefaultValues) != Copyright_LorriVik_g2916._g2917(defaultValueBlock))
            statement = Copyright_LorriVik_g2916._g2918(statement, endCurlyBraceIndex, 1 + endCurlyBrace - endCurlyBraceIndex, areaBlockDefaultValues);
    }

    /// <summary>
    /// Returns the declarator part, which is the text after the type, rewritten for output. It also
    /// reports any leading pointer or address prefix and the index of '=' in the returned text. For
    /// example, "int *p = &amp;x;" with "int" starts from " *p = &amp;x".
    /// </summary>
    public static string ConvertDeclarationAssignment(string statement, string varName, string varType, bool isField, System.Collections.Generic.List<string> statements, int statementIndex, _g583 typeKind, string typeArguments, out string pointerPrefix, bool isConst, bool isConstant, bool isFinal, out bool hasPointerPrefix, out bool isDoublePointer, out bool isAddressOf, out int assignmentIndex)
    {
        // The type is cut off by length, so the trimmed statement must begin with varType.
        string varAssignVal = statement.Trim().TrimEnd(new char[]{';'}).Substring(varType.Length);

        int numAdds = 0;
        // dereferencing needs a leading '*' and a positive answer from the helper, which also
        // supplies numAdds.
        bool dereferencing = _g2940._g2968(varAssignVal, 0, '*', true) && _g0.Copyright_LorriVik_g6(varName, statements, statementIndex, varType, statement, isField, out numAdds);

        // A leading "**" is rewritten by the helper using numAdds. A note is written when the
        // number of '*' differs from numAdds and the type is flagged by one check but not by the
        // other.
        isDoublePointer = Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(varAssignVal.TrimStart(System.Array.Empty<char>()), "**");
        if (isDoublePointer)
        {
            int lastPointerDerefToken = _g2940._g3004(varAssignVal, '*', 0);
            varAssignVal = _g585._g635(varAssignVal, varType, numAdds);
            if (lastPointerDerefToken != numAdds && _g585._g653(varType))
            {
                if (!_g585._g638(varType))
                    _g2553.Copyright_LorriVik_g2576(Copyright_LorriVik_g426.NoEquivalentToPointersToValueTypes);
            }
        }

        bool dereferencingToArrayBeingConvertedToSingleValueVar = false;
        // Single-star path. When there is no '[' before '=' (or anywhere, if there is no '='), the
        // stars are dropped and "[]" is added later, because the variable is held as an array.
        if (_g2940._g2968(varAssignVal, 0, '*', true) && !Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(Copyright_LorriVik_g2916._g2917(varAssignVal), "**"))
        {
            bool isIndexStatement;
            int assignOperatorPos = varAssignVal.IndexOf('=');
            if (assignOperatorPos == -1)
                isIndexStatement = varAssignVal.IndexOf('[') > -1;
            else
                isIndexStatement = varAssignVal.LastIndexOf('[', assignOperatorPos) > -1;
            if (!isIndexStatement && dereferencing)
            {
                pointerPrefix = "";
                hasPointerPrefix = false;
                varAssignVal = varAssignVal.TrimStart(new char[]{'*', ' '});
                dereferencingToArrayBeingConvertedToSingleValueVar = true;
            }
            else
            {
                // When the helper reports pointer arithmetic, a note is written and no prefix is
                // kept. Otherwise the leading stars and spaces are split off into pointerPrefix.
                // For example, " *p = q" gives " *" and "p = q".
                if (_g585.Copyright_LorriVik_g641(varName, statements, statementIndex, isField))
                {
                    pointerPrefix = "";
                    hasPointerPrefix = false;
                    _g2553.Copyright_LorriVik_g2576(Copyright_LorriVik_g426.PointerArithmeticDetectedOnVariable);
                }
                else
                {
                    var varAssignValTrim = varAssignVal.TrimStart(new char[]{'*', ' '});
                    pointerPrefix = varAssignVal.Substring(0, varAssignVal.Length - varAssignValTrim.Length);
                    hasPointerPrefix = true;
                    varAssignVal = varAssignValTrim;
                }
            }
            isAddressOf = false;
        }
        else if (_g2940._g2968(varAssignVal, 0, '&', true))
        {
            var assignValAfterAddress = varAssignVal.TrimStart(new char[]{'&', ' '});
            pointerPrefix = "";
            hasPointerPrefix = false;
            isAddressOf = true;
            varAssignVal = assignValAfterAddress;
        }
        else
        {
            pointerPrefix = "";
            hasPointerPrefix = false;
            isAddressOf = false;
            varAssignVal = varAssignVal.TrimStart(System.Array.Empty<char>());
        }
        // A trailing "= " followed by the null-like constant becomes "= 0" for numeric kinds:
        // integral kinds except SByte, plus Double, Float and Decimal.
        if (Copyright_LorriVik_g2916._g2924(varAssignVal, "= " + Copyright_LorriVik_g2436._g2478))
        {
            _g270 varTypeKind = Copyright_LorriVik_g3406._g3469(varType);
            if (Copyright_LorriVik_g3406._g3460(varTypeKind) && varTypeKind != _g270.SByte || varTypeKind == _g270.Double || varTypeKind == _g270.Float || varTypeKind == _g270.Decimal)
                varAssignVal = varAssignVal.Substring(0, varAssignVal.Length - ("= ".Length + Copyright_LorriVik_g2436._g2478.Length)) + "= 0";
        }

        // Parenthesized arguments that the helper accepts, on a flagged type that has no pointer
        // prefix, are turned into braces by swapping the outer '(' and ')'.
        if (!hasPointerPrefix && Copyright_LorriVik_g2916._g2923(varAssignVal, ')') && _g585._g638(varType))
        {
            int varSizeBracketStart = _g222._g235(varAssignVal, varAssignVal.Length - 1);
            if (varSizeBracketStart > -1 && _g2940._g2973(_g222._g228(varAssignVal, varSizeBracketStart, varAssignVal.Length - 1)))
            {
                varAssignVal = Copyright_LorriVik_g2916._g2919(varAssignVal, varSizeBracketStart, '{');
                varAssignVal = Copyright_LorriVik_g2916._g2919(varAssignVal, varAssignVal.Length - 1, '}');
            }
        }

        // A trailing brace list with no '=' gets one inserted before it. For example, "a{1,2}"
        // becomes "a = {1,2}".
        if (Copyright_LorriVik_g2916._g2923(varAssignVal, '}'))
        {
            int varSizeBracketStart = _g222._g235(varAssignVal, varAssignVal.Length - 1);
            if (varSizeBracketStart > 0)
            {
                if (varAssignVal.IndexOf('=') == -1)
                {
                    if (_g2940._g3007(varAssignVal, varSizeBracketStart - 1) != '=')
                        varAssignVal = varAssignVal.Insert(varSizeBracketStart, varAssignVal[varSizeBracketStart - 1] == ' ' ? "= " : " = ");
                }
                else if (Copyright_LorriVik_g2916._g2924(varAssignVal, "{}") && _g2940._g3007(varAssignVal, varSizeBracketStart - 1) == ']')
                {
                    int parenEnd = varAssignVal.LastIndexOf(']', varSizeBracketStart - 1);
                    if (_g2940._g3007(varAssignVal, parenEnd - 1) != '[')    //if single array
                        varAssignVal = varAssignVal.Substring(0, varSizeBracketStart).TrimEnd();
                }
            }
        }
        else if (Copyright_LorriVik_g2916._g2924(Copyright_LorriVik_g2916._g2917(varAssignVal), "})"))
        {
            int varSizeBracketStart = _g222._g235(varAssignVal, varAssignVal.Length - 1);
            if (varSizeBracketStart > 0)
            {
                int varSizeBracket2Start = varAssignVal.LastIndexOf('}');
                if (_g2940._g3007(varAssignVal, varSizeBracket2Start - 1) != '}' && _g2893.Copyright_LorriVik_g2906(varType) && _g2893._g2914(typeArguments))
                {
                    int varSizeBracket2Paren1End = _g222._g235(varAssignVal, varSizeBracket2Start);
                    if (varSizeBracket2Paren1End > -1)
                    {
                        varAssignVal = varAssignVal.Remove(varSizeBracket2Start, 1);
                        varAssignVal = varAssignVal.Remove(varSizeBracket2Paren1End, 1);
                    }
                }
                else if (varAssignVal.Substring(0, varSizeBracketStart).IndexOf('=') == -1 && _g2940._g3007(varAssignVal, varSizeBracketStart - 1) != '=')
                {
                    varAssignVal = varAssignVal.Remove(varAssignVal.Length - 1, 1);
                    varAssignVal = varAssignVal.Remove(varSizeBracketStart, 1);
                    varAssignVal = varAssignVal.Insert(varSizeBracketStart, "= ");
                    if (varAssignVal[varSizeBracketStart - 1] != ' ')
                        varAssignVal = varAssignVal.Insert(varSizeBracketStart, " ");
                }
            }
        }

        // The '=' position is taken after all rewrites so that it indexes into the returned
        // string.
        assignmentIndex = _g2940._g2989(varAssignVal, '=', 0);
        // The dereferenced value becomes an array-typed declarator. For example, "p = 5" becomes
        // "p [] = 5", and the '=' index is found again.
        if (dereferencingToArrayBeingConvertedToSingleValueVar)
        {
            if (assignmentIndex > -1)
            {
                varAssignVal = varAssignVal.Insert(assignmentIndex, "[] ");
                assignmentIndex = _g2940._g2989(varAssignVal, '=', 0);
            }
            else
                varAssignVal += "[]";
        }

        // For a classic user-defined type with a plain value, "a = b" becomes the prefix constant,
        // the type and its arguments applied to "(b)". A note is written when the class found by
        // the lookup lacks the shown flag.
        if (!hasPointerPrefix && !isAddressOf && assignmentIndex > -1 && typeKind == _g583.ClassicUserDefinedType)
        {
            string afterAssignment = varAssignVal.Substring(assignmentIndex + 1).TrimStart(System.Array.Empty<char>()).TrimEnd(new char[]{';', ' '}).TrimStart('*');
            if (IsCopyConstruction(afterAssignment, varType))
            {
                varAssignVal = varAssignVal.Substring(0, assignmentIndex).TrimEnd() + " = " + Copyright_LorriVik_g2436._g2472 + " " + varType + typeArguments + "(" + afterAssignment + ")";
                _g3992 varTypeClass = _g4083._g3940._g3035(varType);
                if (varTypeClass != null && !varTypeClass._g2869)
                    _g2553.Copyright_LorriVik_g2576(Copyright_LorriVik_g426.CopyConstructor);
            }
        }

        return varAssignVal;
    }

    /// <summary>
    /// Returns true only when the Options flag is set, the value passes the helper's identifier
    /// check, and the type that two helpers derive from the value equals typeName.
    /// </summary>
    private static bool IsCopyConstruction(string value, string typeName)
    {
        if (Options._g780._g798 && _g2253._g2258(value) && _g3105._g3150(Copyright_LorriVik_g3406._g3049(value, false)) == typeName)
            return true;
        return false;
    }
}
