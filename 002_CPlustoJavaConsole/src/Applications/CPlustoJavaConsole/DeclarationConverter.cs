/*
 * Rewrites one C++ variable declaration line into Java form, for locals and for members. Both
 * public entry points first pull type, name and modifier flags out of the line through helpers,
 * then call ConvertDeclaration, which rebuilds the line from its leading prefix, the type and the
 * declarator, turning constructor-style initializers into assignments or construction expressions
 * and recognised character-string declarations into String. Afterwards the entry points add
 * modifier keywords, rewrite references and pointers, add default initializers, convert array
 * brace initializers and register the variable with the shared type lookup. The line is edited in
 * place through ref at every step.
 */
using System;
using System.Collections.Generic;
using System.Linq;

internal static partial class DeclarationConverter
{
    /// <summary>
    /// When no type is found, variableName is empty and the method returns before any registration.
    /// addDefaultInitializer allows a default value for uninitialised plain locals, and scopeDepth
    /// is stored with the registration.
    /// </summary>
    public static void ConvertLocalDeclaration(ref string line, List<string> lines, int lineIndex, ref int lastLineIndex, bool addDefaultInitializer, int scopeDepth, out string variableName)
    {
        bool resolveAlias;
        bool isConst;
        bool isVolatile;
        _g54._g55(ref line, out resolveAlias, out isConst, out isVolatile);
        string cppType;
        bool isConvertedType;
        cppType = _g585._g623(line, out isConvertedType);
        if (cppType.Length == 0)
        {
            variableName = "";
            return;
        }
        string declarationRest;
        variableName = _g585._g600(line, cppType, out declarationRest);
        string javaType;
        // A type the first helper already converted is used as is; otherwise it is mapped by
        // _g585._g624.
        if (isConvertedType)
        {
            javaType = cppType;
        }
        else
        {
            javaType = _g585._g624(cppType);
        }
        // Type info is fetched for the declared type now and fetched again for an inferred type
        // further down.
        _g583 typeInfo = _g4083._g3940._g920(javaType);
        bool isPointer;
        bool hasExtraIndirection;
        bool isReference;
        bool isArray;
        bool isMultiDimensionalArray;
        bool isCharString;
        bool isCharPointerString;
        bool isStringArray;
        string genericArguments;
        string arrayDimensions;
        int arraySize;
        bool typeInferred;
        string inferredType;
        string inferredGenericArguments;
        string inferredArrayDimensions;
        // isConst is passed as the final flag, static is false and the call is not in member
        // context.
        ConvertDeclaration(ref line, variableName, javaType, lines, lineIndex, ref lastLineIndex, out isPointer, out hasExtraIndirection, out isReference, out isArray, out isMultiDimensionalArray, out isCharString, out isCharPointerString, out isStringArray, typeInfo, out genericArguments, isConst, false, isVolatile, out arrayDimensions, out arraySize, false, out typeInferred, out inferredType, out inferredGenericArguments, out inferredArrayDimensions);
        bool assignsStringLiteral;
        if (resolveAlias)
        {
            string aliasType;
            _g3773.Copyright_LorriVik_g3776(ref line, out aliasType);
            if (aliasType.Length > 0)
            {
                javaType = aliasType;
            }
        }
        // Nothing is rewritten or registered when either the name or the type came out empty.
        if (variableName.Length != 0 && javaType.Length != 0)
        {
            if (isReference)
            {
                // The reference initializer is the text after the first '=', with trailing
                // semicolons and spaces trimmed, e.g. "int& r = x;" gives "x"; no '=' gives an
                // empty initializer.
                int equalsIndex = line.IndexOf('=');
                string initializer;
                if (equalsIndex > -1)
                {
                    initializer = line.Substring(equalsIndex + 1).TrimStart().TrimEnd(new char[] { ';', ' ' });
                }
                else
                {
                    initializer = "";
                }
                _g857._g868(ref line, variableName, javaType, initializer);
            }
            else if (isPointer)
            {
                _g857._g865(ref line, variableName, javaType, isCharString | isCharPointerString, isStringArray, isArray, arrayDimensions, lines, lineIndex, false);
            }
            else
            {
                string defaultValue;
                // A default is added only when requested, the line has no '=' and the helper
                // supplies a value; e.g. "    int n;" becomes "    int n = D;" where D is that
                // value.
                if (addDefaultInitializer && _g2940._g2989(line, '=', 0) == -1 && _g585._g657(javaType, genericArguments, isArray, isReference, isPointer, isConvertedType, out defaultValue))
                {
                    line = line.TrimEnd(new char[] { ';', ' ' }) + " = " + defaultValue + ";";
                }
            }
            // An inferred type takes precedence for registration, with its own generic arguments
            // and array dimensions and freshly fetched type info.
            if (typeInferred)
            {
                typeInfo = _g4083._g3940._g920(inferredType);
                _g4083._g3940._g4085(variableName, inferredType, scopeDepth, isPointer, isReference, typeInfo, isCharString | isCharPointerString, inferredGenericArguments, inferredArrayDimensions, isConst);
            }
            else
            {
                _g4083._g3940._g4085(variableName, javaType, scopeDepth, isPointer, isReference, typeInfo, isCharString | isCharPointerString, genericArguments, arrayDimensions, isConst);
                // The initializer helper runs here only for a non-inferred type and only when the
                // line contains '='.
                if (line.IndexOf('=') > -1)
                {
                    Copyright_LorriVik_g2326._g2383(ref line, genericArguments);
                }
            }
            // Brace initializers after '=', written as "{" directly or as "new ... {", go to the
            // array helper; the dimension count is 1 plus the number of "][" in arrayDimensions,
            // e.g. "[][]" gives 2.
            if (arrayDimensions.Length > 0 || inferredArrayDimensions.Length > 0)
            {
                int equalsPos = line.IndexOf('=');
                if (equalsPos > -1)
                {
                    if (_g2940._g3005(line, equalsPos + 1) == '{' || _g2940._g2968(line, equalsPos + 1, "new ", true, true) && _g2940._g2989(line, '{', equalsPos + 1) > -1)
                    {
                        int openBrace = line.IndexOf('{', equalsPos + 1);
                        int closeBrace = _g222._g230(line, openBrace);
                        // A brace with no matching close skips the array conversion.
                        if (closeBrace > -1)
                        {
                            int dimensionCount = 1 + _g2940._g3002(arrayDimensions, "][");
                            _g539._g542(ref line, javaType, _g267.ArrayType, dimensionCount, isPointer | hasExtraIndirection, openBrace, ref closeBrace);
                        }
                    }
                }
            }
        }
        if (isVolatile)
        {
            _g2553.Copyright_LorriVik_g2576(Copyright_LorriVik_g426.NoEquivalentToVolatileVariables);
        }
        // A character string counts as assigned a literal when "= \"" or "=\"" appears anywhere in
        // the line.
        assignsStringLiteral = isCharString && (Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(line, "= \"") > -1 || Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(line, "=\"") > -1);
        if (isConst || assignsStringLiteral)
        {
            // The line is rebuilt as prefix, keyword constant, space and the trimmed line, so the
            // keyword lands in front of the type.
            line = _g2940.Copyright_LorriVik_g2961(line) + _g1017._g1035 + " " + line.Trim();
        }
    }
    /// <summary>
    /// Converts a member declaration; all flags and originalTypeText come from _g54._g59, and
    /// skipDeclaration returns with the line as that helper left it. isClassField chooses
    /// registration as a class field with access flags; otherwise only an existing entry is
    /// updated.
    /// </summary>
    public static void ConvertMemberDeclaration(ref string line, List<string> lines, int lineIndex, ref int lastLineIndex, string ownerName, string context, out string variableName, string accessModifier, bool isClassField, out string originalTypeText)
    {
        string javaType;
        bool isStatic;
        bool resolveAlias;
        bool isStaticConst;
        bool isConst;
        bool skipDeclaration;
        bool isVolatile;
        _g54._g59(ref line, ownerName, context, lines, lineIndex, out variableName, out javaType, out originalTypeText, out isStatic, out resolveAlias, out isStaticConst, out isConst, out skipDeclaration, out isVolatile);
        if (skipDeclaration)
        {
            return;
        }
        _g583 typeInfo = _g4083._g3940._g920(javaType);
        bool isPointer;
        bool hasExtraIndirection;
        bool isReference;
        bool isArray;
        bool isMultiDimensionalArray;
        bool isCharString;
        bool isCharPointerString;
        bool isStringArray;
        string genericArguments;
        string arrayDimensions;
        int arraySize;
        bool typeInferred;
        string inferredType;
        string inferredGenericArguments;
        string inferredArrayDimensions;
        // Static-const or const is passed as the final flag, and the call is in member context.
        ConvertDeclaration(ref line, variableName, javaType, lines, lineIndex, ref lastLineIndex, out isPointer, out hasExtraIndirection, out isReference, out isArray, out isMultiDimensionalArray, out isCharString, out isCharPointerString, out isStringArray, typeInfo, out genericArguments, isStaticConst | isConst, isStatic, isVolatile, out arrayDimensions, out arraySize, true, out typeInferred, out inferredType, out inferredGenericArguments, out inferredArrayDimensions);
        bool assignsStringLiteral;
        if (resolveAlias)
        {
            string aliasType;
            _g3773.Copyright_LorriVik_g3776(ref line, out aliasType);
            if (aliasType.Length > 0)
            {
                javaType = aliasType;
            }
        }
        if (isVolatile)
        {
            _g2553.Copyright_LorriVik_g2576(Copyright_LorriVik_g426.NoEquivalentToVolatileVariables);
        }
        assignsStringLiteral = isCharString && (Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(line, "= \"") > -1 || Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(line, "=\"") > -1);
        if (assignsStringLiteral)
        {
            // Clearing isConst keeps the single-keyword branch below from adding the same keyword
            // again after the two-keyword branch.
            isConst = false;
        }
        // Each insertion goes right after the prefix, so a later insertion ends up in front of an
        // earlier one.
        if (isStaticConst || assignsStringLiteral)
        {
            line = _g2940.Copyright_LorriVik_g2961(line) + _g1017.Copyright_LorriVik_g406 + " " + _g1017._g1035 + " " + line.Trim();
        }
        if (isConst)
        {
            line = _g2940.Copyright_LorriVik_g2961(line) + _g1017._g1035 + " " + line.Trim();
        }
        // Static alone gets only the static keyword; the guard prevents adding it a second time
        // after the two-keyword branch.
        if (isStatic && !isStaticConst && !assignsStringLiteral)
        {
            line = _g2940.Copyright_LorriVik_g2961(line) + _g1017.Copyright_LorriVik_g406 + " " + line.Trim();
        }
        if (variableName.Length != 0 && javaType.Length != 0)
        {
            if (isReference)
            {
                // Member references are rewritten with an empty initializer, unlike locals.
                _g857._g868(ref line, variableName, javaType, "");
            }
            else if (isPointer)
            {
                _g857._g865(ref line, variableName, javaType, isCharString | isCharPointerString, isStringArray, isArray, arrayDimensions, lines, lineIndex, true);
            }
            else
            {
                string defaultValue;
                // Class fields never receive a default initializer here; other members do when
                // there is no '='. The converted-type flag is passed as false.
                if (!isClassField && _g2940._g2989(line, '=', 0) == -1 && _g585._g657(javaType, genericArguments, isArray, isReference, isPointer, false, out defaultValue))
                {
                    line = line.TrimEnd(new char[] { ';', ' ' }) + " = " + defaultValue + ";";
                }
            }
            if (isClassField)
            {
                // Access is compared against two keyword constants; any other text counts as
                // neither private nor protected.
                bool isPrivate = accessModifier == _g1017._g1052;
                bool isProtected = accessModifier == _g1017._g1053;
                // A character string is recorded with array size 0 because its brackets were
                // dropped and it became a String.
                _g4083._g3940.Copyright_LorriVik_g4086(variableName, isPrivate, isProtected, ownerName, javaType, isStatic, isPointer, isReference, typeInfo, isCharString | isCharPointerString, genericArguments, arrayDimensions, isCharString ? 0 : arraySize, isStaticConst);
                if (isStatic)
                {
                    // Static fields are also added to the current class; a null current class
                    // skips this.
                    _g3992 currentClass = _g4083._g3940._g3034;
                    if (currentClass != null)
                    {
                        currentClass._g2858(variableName, false, _g268.UserCode, isPrivate);
                    }
                }
            }
            else
            {
                string existingType;
                _g4082 existingKind;
                // If the name already has an entry whose kind is not the enum default, that entry
                // is updated with its kind.
                if (_g4083._g3940._g3069(variableName, out existingType, out existingKind) && existingKind != default(_g4082))
                {
                    _g4083._g3940._g4094(variableName, existingKind);
                }
                // Same brace-initializer conversion as in the local path.
                if (arrayDimensions.Length > 0)
                {
                    int equalsPos = line.IndexOf('=');
                    if (equalsPos > -1)
                    {
                        if (_g2940._g3005(line, equalsPos + 1) == '{' || _g2940._g2968(line, equalsPos + 1, "new ", true, true) && _g2940._g2989(line, '{', equalsPos + 1) > -1)
                        {
                            int openBrace = line.IndexOf('{', equalsPos + 1);
                            int closeBrace = _g222._g230(line, openBrace);
                            if (closeBrace > -1)
                            {
                                int dimensionCount = 1 + _g2940._g3002(arrayDimensions, "][");
                                _g539._g542(ref line, javaType, _g267.ArrayType, dimensionCount, isPointer | hasExtraIndirection, openBrace, ref closeBrace);
                            }
                        }
                    }
                }
                if (line.IndexOf('=') > -1)
                {
                    // Here the initializer helper runs after the array step, whereas the local
                    // path runs it before.
                    Copyright_LorriVik_g2326._g2383(ref line, genericArguments);
                }
            }
        }
    }
    /// <summary>
    /// Shared rewrite: resets every output, records the trailing ';' and the prefix, lets helpers
    /// take generics and modifiers off the line, then splits off the declarator (the text after the
    /// type) and rebuilds line as prefix plus type plus generics, followed by pointer text or
    /// brackets and the declarator. Array flags are taken from the empty brackets that survive the
    /// branches.
    /// </summary>
    private static void ConvertDeclaration(ref string line, string variableName, string type, List<string> lines, int lineIndex, ref int lastLineIndex, out bool isPointer, out bool hasExtraIndirection, out bool isReference, out bool isArray, out bool isMultiDimensionalArray, out bool isCharString, out bool isCharPointerString, out bool isStringArray, _g583 typeInfo, out string genericArguments, bool isFinal, bool isStatic, bool isVolatile, out string arrayDimensions, out int arraySize, bool isMemberContext, out bool typeInferred, out string inferredType, out string inferredGenericArguments, out string inferredArrayDimensions)
    {
        isArray = false;
        isMultiDimensionalArray = false;
        isCharString = false;
        isCharPointerString = false;
        isStringArray = false;
        typeInferred = false;
        inferredType = "";
        inferredGenericArguments = "";
        inferredArrayDimensions = "";
        arrayDimensions = "";
        arraySize = 0;
        // Remembered before the line is rebuilt from scratch, so the ';' can be restored at the
        // end.
        bool endsWithSemicolon = Copyright_LorriVik_g2916._g2923(line, ';');
        string indentation = _g2940.Copyright_LorriVik_g2961(line);
        _g54._g57(ref line, type, out genericArguments);
        _g54._g58(ref line, type, genericArguments, isStatic, isFinal, isVolatile, lines, ref lastLineIndex);
        string declarator;
        string pointerText;
        int equalsIndex;
        // equalsIndex is the '=' position inside the declarator, or -1; pointer and reference
        // flags are set here.
        declarator = _g54._g68(line, variableName, type, isMemberContext, lines, lineIndex, typeInfo, genericArguments, out pointerText, isFinal, isStatic, isVolatile, out isPointer, out hasExtraIndirection, out isReference, out equalsIndex);
        bool isAuto;
        bool constructsSameType;
        string sizedBrackets;
        string emptyBrackets;
        // For this type constant the type is inferred from the initializer, taken after '=' or
        // from inside the parentheses, e.g. "x(5)" gives "5"; the output type text becomes "var".
        if (type == _g1017._g1019)
        {
            isAuto = true;
            // Leading spaces, '*' and '&' are stripped so the name search starts at the name.
            string trimmedDeclarator = declarator.TrimStart(new char[] { ' ', '*', '&' });
            string name = _g2253._g2263(trimmedDeclarator, 0);
            // Index just past the name; the character there decides between the '=' form and the
            // '(' form.
            int afterNameIndex = Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(trimmedDeclarator, name) + name.Length;
            char nextChar = _g2940._g3005(trimmedDeclarator, afterNameIndex);
            if (nextChar == '=' || nextChar == '(')
            {
                string initializer;
                if (nextChar == '=')
                {
                    initializer = declarator.Substring(equalsIndex + 1).Trim();
                }
                else
                {
                    int openParen = declarator.IndexOf('(', afterNameIndex);
                    initializer = _g222._g228(declarator, openParen);
                }
                _g585._g663(initializer, out inferredType, out inferredGenericArguments, out inferredArrayDimensions);
                // Only a non-empty inferred type replaces type and genericArguments; otherwise the
                // original type stays while the line still says var.
                if (inferredType.Length > 0)
                {
                    typeInferred = true;
                    type = inferredType;
                    genericArguments = inferredGenericArguments;
                }
            }
            line = indentation + "var";
        }
        else
        {
            isAuto = false;
            line = indentation + type + genericArguments;
        }
        // True when the first token after '=' equals the type, as in "Foo f = Foo(1)".
        constructsSameType = equalsIndex > -1 && _g2253._g2263(declarator.Substring(equalsIndex + 1), 0).Trim() == type;
        // If the declarator ends in '>' and the text from '=' to the position _g222._g235 returns
        // for that '>' is the type, "()" is appended so the constructor branch below handles it.
        if (constructsSameType && Copyright_LorriVik_g2916._g2923(declarator, '>'))
        {
            int genericStart = _g222._g235(declarator, declarator.Length - 1);
            if (genericStart > -1 && declarator.Substring(equalsIndex + 1, genericStart - equalsIndex - 1).Trim() == type)
            {
                declarator += "()";
            }
        }
        if (Copyright_LorriVik_g2916._g2923(declarator, ')'))
        {
            int parenIndex = declarator.IndexOf('(');
            // A first '(' closed at the very end, with no '=' or a same-type construction, marks a
            // constructor-style declaration, e.g. "Foo f(1, 2)".
            if (parenIndex > -1 && _g222._g230(declarator, parenIndex) == declarator.Length - 1 && (equalsIndex == -1 | constructsSameType))
            {
                _g0._g4(ref declarator, out sizedBrackets, out emptyBrackets);
                // The '(' is searched again because splitting off the brackets changed the
                // declarator.
                parenIndex = declarator.IndexOf('(');
                if (parenIndex > -1)
                {
                    string constructorArguments = _g222._g228(declarator, parenIndex);
                    if (emptyBrackets.Length > 0)
                    {
                        // The text between type and name is the brackets, the pointer text (plus a
                        // space unless it already contains one), " &" for references, or a single
                        // space.
                        line = line + pointerText + emptyBrackets + " ";
                    }
                    else if (isPointer)
                    {
                        if (pointerText.IndexOf(' ') > -1)
                        {
                            line = line + pointerText;
                        }
                        else
                        {
                            line = line + pointerText + " ";
                        }
                    }
                    else if (isReference)
                    {
                        line = line + " &";
                    }
                    else
                    {
                        line = line + " ";
                    }
                    string[] arguments;
                    if (constructorArguments.Length > 0)
                    {
                        arguments = _g2940.Copyright_LorriVik_g2986(constructorArguments, ',', false);
                    }
                    else
                    {
                        arguments = null;
                    }
                    bool handled = false;
                    // With no sized brackets, at most one argument and a type passing either
                    // check, the declaration becomes a plain assignment, with 0 for empty
                    // parentheses, e.g. "x(5)" gives "x = 5".
                    if (sizedBrackets.Length == 0 && (Copyright_LorriVik_g3406._g3467(type) || _g4083._g3940._g3048(type)) && (arguments == null || arguments.Length == 1))
                    {
                        handled = true;
                        if (constructorArguments.Length == 0)
                        {
                            line = line + variableName + " = 0";
                        }
                        else
                        {
                            line = line + variableName + " = " + constructorArguments;
                        }
                    }
                    else if (arguments != null)
                    {
                        // A String built from three arguments whose first is untyped, a String or
                        // of the constant type gets that argument passed through toCharArray(),
                        // e.g. (buf, 0, n) gives (buf.toCharArray(), 0, n).
                        if (type == "String" && arguments.Length == 3)
                        {
                            string firstArgumentType = Copyright_LorriVik_g3406._g3049(arguments[0].Trim(), false);
                            if (firstArgumentType.Length == 0 || firstArgumentType == "String" || firstArgumentType == _g585.Copyright_LorriVik_g636)
                            {
                                handled = true;
                                string stringArguments = arguments[0].Trim() + ".toCharArray(), " + arguments[1].Trim() + ", " + arguments[2].Trim();
                                line = line + variableName + " = " + _g1017._g1045 + " " + type + sizedBrackets + "(" + stringArguments + ")";
                            }
                        }
                        else if (isAuto && arguments.Length == 1)
                        {
                            handled = true;
                            line = line + variableName + " = " + constructorArguments;
                        }
                    }
                    if (!handled)
                    {
                        // When the argument itself starts with this type and '(' (compared in the
                        // form _g2917 produces) and holds only a brace list, the inner contents
                        // are unwrapped so the construction is not nested.
                        if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(Copyright_LorriVik_g2916._g2917(constructorArguments), Copyright_LorriVik_g2916._g2917(type + genericArguments + sizedBrackets) + "("))
                        {
                            int innerParen = constructorArguments.IndexOf('(', type.Length + genericArguments.Length + sizedBrackets.Length);
                            if (_g2940._g3005(constructorArguments, innerParen + 1) == '{')
                            {
                                int innerClose = _g222._g230(constructorArguments, innerParen);
                                if (innerClose > -1 && innerClose == constructorArguments.Length - 1)
                                {
                                    constructorArguments = _g222._g228(constructorArguments, innerParen, innerClose);
                                }
                            }
                        }
                        // Fallback: a construction expression with the keyword constant, type,
                        // generics, sized brackets and the original arguments.
                        line = line + variableName + " = " + _g1017._g1045 + " " + type + genericArguments + sizedBrackets + "(" + constructorArguments + ")";
                    }
                }
                else if (emptyBrackets.Length > 0)
                {
                    line = line + pointerText + emptyBrackets + " " + declarator.Trim();
                }
                else if (isPointer)
                {
                    if (pointerText.IndexOf(' ') > -1)
                    {
                        line = line + pointerText + declarator.Trim();
                    }
                    else
                    {
                        line = line + pointerText + " " + declarator.Trim();
                    }
                }
                else if (isReference)
                {
                    line = line + " &" + declarator.Trim();
                }
                else
                {
                    line = line + " " + declarator.Trim();
                }
            }
            else
            {
                _g0._g4(ref declarator, out sizedBrackets, out emptyBrackets);
                if (emptyBrackets.Length > 0)
                {
                    line = line + pointerText + emptyBrackets + " " + declarator.Trim();
                }
                else if (isPointer)
                {
                    if (pointerText.IndexOf(' ') > -1)
                    {
                        line = line + pointerText + declarator.Trim();
                    }
                    else
                    {
                        line = line + pointerText + " " + declarator.Trim();
                    }
                }
                else if (isReference)
                {
                    line = line + " &" + declarator.Trim();
                }
                else
                {
                    line = line + " " + declarator.Trim();
                }
            }
        }
        else
        {
            _g0._g4(ref declarator, out sizedBrackets, out emptyBrackets);
            // A single sized dimension sets arraySize from the text between its brackets, e.g.
            // "[10]"; sizes with "][" are not recorded.
            if (sizedBrackets.Length > 0 && !sizedBrackets.Contains("]["))
            {
                arraySize = _g2629.Copyright_LorriVik_g2656(_g222._g228(sizedBrackets, 0, sizedBrackets.Length - 1));
            }
            // For "T* a[]"-style declarations the pointer text is dropped and, with an
            // initializer, the '*' before '[' is removed in three spacings and after the keyword
            // constant.
            if (isPointer && sizedBrackets.Length == 0 && emptyBrackets.Length > 0)
            {
                pointerText = "";
                if (equalsIndex > -1)
                {
                    declarator = _g2940._g2983(declarator, type + " *[", type + "*[", false, true);
                    declarator = _g2940._g2983(declarator, type + " * [", type + "*[", false, true);
                    declarator = _g2940._g2983(declarator, type + "* [", type + "*[", false, true);
                    declarator = _g2940._g2983(declarator, _g1017._g1045 + " " + type + "*[", _g1017._g1045 + " " + type + "[", false, true);
                }
            }
            bool hasInitializer;
            if (equalsIndex > -1)
            {
                hasInitializer = true;
            }
            else
            {
                hasInitializer = false;
            }
            string stringArrayBrackets = "";
            string charArraySize = "";
            // Without brackets, only a pointer to a type passing _g637 becomes a character-pointer
            // string.
            if (emptyBrackets.Length == 0)
            {
                if (_g585._g637(type))
                {
                    if (isPointer)
                    {
                        isCharPointerString = true;
                    }
                }
            }
            else if (isPointer && _g585._g637(type) || !isPointer && _g585._g638(type))
            {
                // A quoted string list makes a string array only for pointers or brackets other
                // than "[]"; otherwise the later checks decide.
                if ((isPointer || emptyBrackets != "[]") && Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(Copyright_LorriVik_g2916._g2917(declarator), "={\"") > -1)
                {
                    isStringArray = true;
                    stringArrayBrackets = "[]";
                }
                else if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(Copyright_LorriVik_g2916._g2917(declarator), "={'") > -1)
                {
                    // A character list ending in '\0' is turned into a string literal, e.g.
                    // {'h','i','\0'} becomes "hi".
                    equalsIndex = _g2940._g2989(declarator, '=', 0);
                    int openBrace = Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(declarator, "{", equalsIndex);
                    int closeBrace = _g222._g230(declarator, openBrace);
                    if (closeBrace > -1)
                    {
                        string charList = _g222._g227(declarator, openBrace, closeBrace);
                        if (Copyright_LorriVik_g2916._g2924(charList.TrimEnd(), "'\\0'"))
                        {
                            int separatorIndex = -1;
                            int quoteCount = 0;
                            int previousIndex = 0;
                            // Quotes are counted before each "','" match; on an odd count a space
                            // is inserted two characters into the match before the comma split
                            // below.
                            while ((separatorIndex = Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(charList, "','", separatorIndex + 1)) > -1)
                            {
                                // A set global flag ends the conversion here, leaving line holding
                                // only the rebuilt type text.
                                if (App.Copyright_LorriVik_g131)
                                {
                                    return;
                                }
                                quoteCount += _g2940._g3003(charList.Substring(previousIndex, separatorIndex - previousIndex), '\'');
                                if (quoteCount % 2 != 0)
                                {
                                    charList = charList.Insert(separatorIndex + 2, " ");
                                }
                                previousIndex = separatorIndex;
                            }
                            string[] characters = _g2940.Copyright_LorriVik_g2986(charList, ',', false);
                            string stringLiteral = "\"";
                            for (int index = 0; index < characters.Length; index++)
                            {
                                // Stops at the first '\0' or 0 element; each earlier element loses
                                // its first and last character, e.g. 'h' gives h.
                                if (characters[index].Trim() == "'\\0'" || characters[index].Trim() == "0")
                                {
                                    break;
                                }
                                stringLiteral += characters[index].Trim().Substring(1, characters[index].Trim().Length - 2);
                            }
                            stringLiteral += "\"";
                            // The whole brace list, braces included, is replaced by the literal.
                            declarator = Copyright_LorriVik_g2916._g2918(declarator, openBrace, 1 + closeBrace - openBrace, stringLiteral);
                            isCharString = true;
                        }
                    }
                }
                else if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(Copyright_LorriVik_g2916._g2917(declarator), "=\"") > -1)
                {
                    isCharString = true;
                }
                else if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(Copyright_LorriVik_g2916._g2917(declarator), "={") > -1)
                {
                    // Only a brace list that ends the declarator is examined: {} becomes "",
                    // content accepted by _g2973 is unwrapped, and content starting {" or {{"
                    // gives a two- or three-level string array.
                    int braceStart = declarator.IndexOf('{', 0);
                    int braceEnd = _g222._g230(declarator, braceStart);
                    if (braceEnd > -1 && braceEnd == declarator.Length - 1)
                    {
                        string braceContent = _g222._g228(declarator, braceStart, braceEnd);
                        if (braceContent.Length == 0)
                        {
                            isCharString = true;
                            declarator = _g2940._g2983(declarator, "{}", "\"\"", false, true);
                        }
                        else if (_g2940._g2973(braceContent))
                        {
                            isCharString = true;
                            declarator = declarator.Substring(0, braceStart) + braceContent;
                        }
                        else
                        {
                            string compactContent = Copyright_LorriVik_g2916._g2917(braceContent);
                            if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(compactContent, "{\""))
                            {
                                isStringArray = true;
                                stringArrayBrackets = "[][]";
                            }
                            else if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(compactContent, "{{\""))
                            {
                                isStringArray = true;
                                stringArrayBrackets = "[][][]";
                            }
                        }
                    }
                }
                else if (isPointer)
                {
                    // dimensionCount is 1 plus the number of "][" in the brackets, e.g. "[][]"
                    // gives 2, and it sets the string array's brackets.
                    isStringArray = true;
                    int dimensionCount = 1 + _g2940._g3002(emptyBrackets, "][");
                    if (dimensionCount == 1)
                    {
                        stringArrayBrackets = "[]";
                    }
                    else
                    {
                        stringArrayBrackets = "[" + _g2940.Copyright_LorriVik_g3011(dimensionCount - 1, "][") + "]";
                    }
                }
                else if (1 + _g2940._g3002(emptyBrackets, "][") <= 1)
                {
                    bool terminatedWithNull = true;
                    if (Copyright_LorriVik_g2916._g2923(declarator, '}'))
                    {
                        int listStart = _g222._g235(declarator, declarator.Length - 1);
                        if (listStart > -1 && !Copyright_LorriVik_g2916._g2924(_g222._g228(declarator, listStart, declarator.Length - 1).TrimEnd(), "'\\0'"))
                        {
                            terminatedWithNull = false;
                        }
                    }
                    if (terminatedWithNull)
                    {
                        isCharString = true;
                        if (declarator.IndexOf('=') == -1 && sizedBrackets.Length > 0)
                        {
                            charArraySize = sizedBrackets;
                        }
                    }
                }
                if (isCharString)
                {
                    // Character strings drop their brackets so the declaration becomes a plain
                    // String.
                    emptyBrackets = "";
                    sizedBrackets = "";
                }
            }
            if (isCharString | isCharPointerString)
            {
                // The type constant in the rebuilt line is replaced by String, or by String plus
                // the string-array brackets below.
                line = _g2940._g2985(line, _g585.Copyright_LorriVik_g636, "String", false, true);
                _g54.Copyright_LorriVik_g56(ref declarator);
                line = line + " " + declarator.Trim();
            }
            else if (isStringArray)
            {
                line = _g2940._g2985(line, _g585.Copyright_LorriVik_g636, "String" + stringArrayBrackets, false, true);
                line = line + " " + declarator.Trim();
            }
            else if (emptyBrackets.Length > 0)
            {
                if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(Copyright_LorriVik_g2916._g2917(declarator), "={") > -1)
                {
                    // An empty brace list becomes a sized construction using the sized brackets;
                    // other brace lists are rewritten by _g54._g67.
                    if (Copyright_LorriVik_g2916._g2924(Copyright_LorriVik_g2916._g2917(declarator), "={}"))
                    {
                        int lastEquals = declarator.LastIndexOf('=');
                        declarator = declarator.Substring(0, lastEquals).TrimEnd() + " = new " + type + sizedBrackets;
                    }
                    else
                    {
                        _g54._g67(ref declarator, sizedBrackets, type, genericArguments, isPointer);
                    }
                }
                else if (isPointer && declarator.IndexOf('=') == -1 && _g2940._g3002(emptyBrackets, "][") == 0)
                {
                    // An uninitialised one-dimensional pointer array gets "{ null }" and counts as
                    // initialised, so no size-only construction is appended later.
                    declarator += " = { null }";
                    hasInitializer = true;
                    _g54._g67(ref declarator, sizedBrackets, type, genericArguments, isPointer);
                }
                if (type == "auto")
                {
                    line = line + " " + declarator.Trim();
                }
                else
                {
                    line = line + emptyBrackets + " " + declarator.Trim();
                }
            }
            else if (isPointer)
            {
                if (pointerText.IndexOf(' ') > -1)
                {
                    line = line + pointerText + declarator.Trim();
                }
                else
                {
                    line = line + pointerText + " " + declarator.Trim();
                }
            }
            else if (isReference)
            {
                line = line + " &" + declarator.Trim();
            }
            else
            {
                line = line + " " + declarator.Trim();
            }
            // Uninitialised declarations: a kept character size gives a String built from a new
            // char array; other sized arrays get the keyword constant plus String or the type,
            // generics and sized brackets.
            if (!hasInitializer)
            {
                if (charArraySize.Length > 0)
                {
                    line = line + " = new String(new char" + charArraySize + ")";
                }
                else if (sizedBrackets.Length > 0)
                {
                    if (isCharString | isCharPointerString | isStringArray)
                    {
                        line = line + " = " + _g1017._g1045 + " String" + sizedBrackets;
                    }
                    else
                    {
                        line = line + " = " + _g1017._g1045 + " " + type + genericArguments + sizedBrackets;
                    }
                }
            }
        }
        // Character strings cleared their brackets, so they count as non-arrays; a ',' inside the
        // brackets marks multi-dimensional.
        isArray = emptyBrackets.Length > 0;
        isMultiDimensionalArray = emptyBrackets.IndexOf(',') > -1;
        arrayDimensions = emptyBrackets;
        // The ';' is restored only if the original line had one and the rebuilt line lacks it.
        if (endsWithSemicolon && !Copyright_LorriVik_g2916._g2923(line, ';'))
        {
            line = line + ";";
        }
    }
}
