/*
 * Rewrites one C++ initializer or assigned value into Java text for a given target type, and keeps
 * a stack of nested translation scopes. AssignmentConverter classifies its target type once, in
 * the constructor, into readonly flags: primitive kind, optional, char array, STL container,
 * read-only list or map, and integral with byte and unsigned details. ConvertValue then tries a
 * fixed order of rewrites against those flags and returns true as soon as one applies.
 * ConvertInLine finds the value inside a whole line, runs ConvertValue and splices the result
 * back. ScopeTracker exposes a static Current tracker whose stack of ScopeEntry records carries
 * per-scope members, declarations and used names.
 */
using System;
using System.Collections.Generic;

namespace CPlusToJavaConsole
{
    sealed partial class AssignmentConverter
    {
        /// <summary>
        /// Not fixed to the constructor argument: when an optional wraps a primitive, this becomes
        /// the primitive's name, so later casts such as "(" + typeName + ")" use it.
        /// </summary>
        private readonly string typeName;
        private readonly string arraySpecifier;
        /// <summary>
        /// Cleared to "" when an optional is unwrapped to its primitive, so the unwrapped type is
        /// then treated like a plain primitive.
        /// </summary>
        private readonly string genericArguments;
        private readonly bool isReference;
        private readonly bool isByteType;
        /// <summary>
        /// Filled only through the out argument in the integral branch of the constructor, and read
        /// only when hasUnsignedConversion is true.
        /// </summary>
        private readonly _g2325 unsignedConversion;
        private readonly bool isStlContainer;
        private readonly bool isCharArray;
        private readonly bool hasUnsignedConversion;
        private readonly bool isIntegral;
        /// <summary>
        /// Set only when the optional's argument resolves to a primitive; together with the global
        /// option it chooses null over java.util.Optional.empty() and drops the Optional.of
        /// wrapper.
        /// </summary>
        private readonly bool optionalAsNullable;
        private readonly bool isOptional;
        private readonly bool isReadOnlyList;
        private readonly bool isReadOnlyMap;

        /// <summary>
        /// None for array types, generic types and type names that pass the helper test with '&gt;'
        /// or ']'; for an optional over a primitive it holds that primitive.
        /// </summary>
        public _g270 PrimitiveType { get; }

        /// <summary>
        /// Order matters: the primitive lookup runs first, the optional test needs its None result,
        /// unwrapping may change typeName and PrimitiveType, and the category flags are derived
        /// from the final values.
        /// </summary>
        public AssignmentConverter(string type, string generics, string arrayPart, bool byReference)
        {
            typeName = type;
            genericArguments = generics;
            arraySpecifier = arrayPart;

            if (arraySpecifier.Length > 0 || genericArguments.Length > 0 ||
                Copyright_LorriVik_g2916._g2923(typeName, '>') ||
                Copyright_LorriVik_g2916._g2923(typeName, ']'))
            {
                PrimitiveType = _g270.None;
            }
            else
            {
                PrimitiveType = Copyright_LorriVik_g3406._g3469(typeName);
            }

            // Only a non-array generic type that is not primitive is tested as an optional.
            if (arraySpecifier.Length == 0 && PrimitiveType == _g270.None && genericArguments.Length > 0)
            {
                isOptional = _g585._g590(typeName);
            }

            if (isOptional)
            {
                // If the generic argument does not resolve to a primitive, the optional keeps its
                // generic form and PrimitiveType stays None.
                string primitive = _g2194._g2209(genericArguments);
                PrimitiveType = Copyright_LorriVik_g3406._g3469(primitive);
                if (PrimitiveType != _g270.None)
                {
                    typeName = primitive;
                    genericArguments = "";
                    optionalAsNullable = Copyright_LorriVik_g2326._g2362(PrimitiveType);
                }
            }

            isReference = byReference;

            // The chain is exclusive, so a type gets at most one of char array, read-only list,
            // read-only map, STL container or integral.
            if (arraySpecifier.Length > 0)
            {
                // The lookup uses typeName directly because PrimitiveType is always None once
                // arraySpecifier is non-empty.
                if (Copyright_LorriVik_g3406._g3469(typeName) == _g270.Char)
                {
                    isCharArray = true;
                }
            }
            else if (PrimitiveType == _g270.None)
            {
                if (genericArguments.Length > 0)
                {
                    // The read-only markers are matched as exact type names, before the STL
                    // container names are compared.
                    if (genericArguments.Length > 0 && typeName == "java.util.List_readonly")
                    {
                        isReadOnlyList = true;
                    }
                    else if (genericArguments.Length > 0 && typeName == "java.util.Map_readonly")
                    {
                        isReadOnlyMap = true;
                    }
                    else if (typeName == _g2893._g2909(_g2892.STLVector) ||
                             typeName == _g2893._g2909(_g2892.STLMap) ||
                             typeName == _g2893._g2909(_g2892.STLUnorderedMap))
                    {
                        isStlContainer = true;
                    }
                }
            }
            else if (Copyright_LorriVik_g3406._g3460(PrimitiveType))
            {
                isIntegral = true;
                isByteType = PrimitiveType == _g270.SByte || PrimitiveType == _g270.Byte;
                hasUnsignedConversion = Copyright_LorriVik_g2326._g2353(PrimitiveType, out unsignedConversion);
            }
        }

        /// <summary>
        /// Returns true once a rewrite applies, trying them in this order: conditional arms,
        /// '&amp;' or '*' prefixes, null and cast forms, char literals, numeric, float, char array,
        /// boolean, STL, read-only, optional, brace initializer and array allocation. isEmbedded is
        /// true when ConvertInLine passes a whole statement and is false for conditional arms.
        /// </summary>
        public bool ConvertValue(ref string value, bool isEmbedded)
        {
            // Conditionals go first so that each arm is converted on its own, through a recursive
            // call.
            if (ConvertConditionalBranches(ref value))
            {
                return true;
            }
            
            if (isReference)
            {
                // When the helper test with '&' matches, the first character is dropped; for
                // example &x becomes x.
                if (Copyright_LorriVik_g2916._g2920(value, '&'))
                {
                    value = value.Remove(0, 1);
                    return true;
                }
            }
            else if (Copyright_LorriVik_g2916._g2920(value, '*'))
            {
                value = value.Remove(0, 1);
                return true;
            }

            string trimmed;
            string shortName;
            // && binds tighter than ||, so this reads as (reference to a non-primitive) or any
            // String target.
            if (isReference && PrimitiveType == _g270.None || PrimitiveType == _g270.String)
            {
                // A literal 0 assigned to such a target becomes the Java null.
                if (value == "0")
                {
                    value = "null";
                    return true;
                }
                else if (Copyright_LorriVik_g2916._g2920(value, '('))
                {
                    // The value is wrapped as a full statement so the cast parser can work on it;
                    // openPos is the first '(' of that statement.
                    string statement = "x = " + value + ";";
                    int openPos = statement.IndexOf('(');
                    int closePos;
                    string castType;
                    string rest;
                    if (_g934.Copyright_LorriVik_g961(ref statement, openPos, out closePos, out castType, out rest))
                    {
                        // closePos indexes the wrapped statement, which is offset by "x = ", so it
                        // is recomputed on the raw value before the '&' is searched for.
                        if (closePos + 1 < statement.Length && _g2940._g3005(statement, closePos + 1) == '&')
                        {
                            closePos = _g222._g230(value, 0);
                            int pos = value.IndexOf('&', closePos + 1);
                            // A second '&' means logical and, which is left alone. Example:
                            // (Foo*)&bar has the '&' after ')' followed by 'b', so it becomes
                            // (Foo*)bar.
                            if (_g2940._g3005(value, pos + 1) != '&')
                            {
                                value = value.Remove(pos, 1);
                                return true;
                            }
                        }
                    }
                }
            }

            // A byte-typed target assigned a value that matches the helper test with '\'' gets a
            // cast prefix; with typeName byte, 'a' becomes (byte)'a'.
            if (isByteType && Copyright_LorriVik_g2916._g2920(value, '\''))
            {
                value = "(" + typeName + ")" + value;
                return true;
            }

            if (isIntegral)
            {
                if (ConvertNumeric(ref value, typeName, PrimitiveType, isEmbedded))
                {
                    return true;
                }

                // The unsigned rewrite runs only when ConvertNumeric made no change and the value
                // is not embedded.
                if (hasUnsignedConversion && !isEmbedded && Copyright_LorriVik_g2326._g2354(ref value, unsignedConversion))
                {
                    return true;
                }
            }
            else if (PrimitiveType == _g270.Float)
            {
                // Passing the first helper test gets an "F" suffix, so 1.5 becomes 1.5F.
                if (_g2629.Copyright_LorriVik_g2631(value))
                {
                    value = value + "F";
                    return true;
                }
                else if (_g4083._g3940.Copyright_LorriVik_g3096(value))
                {
                    // The parenthesis test decides whether the whole value is wrapped before
                    // .getValue(), so that the call is not bound to only its last operand.
                    if (_g3105.Copyright_LorriVik_g3176(value))
                    {
                        value = "(" + value + ").getValue()";
                    }
                    else
                    {
                        value = value + ".getValue()";
                    }

                    return true;
                }
            }
            else if (isCharArray)
            {
                // A value that passes the helper test is turned into a char array: "abc" becomes
                // "abc".toCharArray().
                if (_g2940._g2973(value))
                {
                    value = value + ".toCharArray()";
                    return true;
                }
            }
            else if (PrimitiveType == _g270.Boolean)
            {
                if (_g40._g42(ref value, isEmbedded))
                {
                    return true;
                }
            }
            else if (isStlContainer)
            {
                if (_g4095.Copyright_LorriVik_g4131(ref value, genericArguments, typeName))
                {
                    return true;
                }
            }
            else if (isReadOnlyList && value != "null")
            {
                string containerType, firstArg, secondArg;
                if (Copyright_LorriVik_g3406.Copyright_LorriVik_g3051(value, out containerType, out firstArg, out secondArg, false, false))
                {
                    if (containerType != "java.util.List_readonly")
                    {
                        value = "Collections.unmodifiableList(" + value + ")";
                        return true;
                    }

                    return false;
                }

                value = "Collections.unmodifiableList(" + value + ")";
                return true;
            }
            else if (isReadOnlyMap && value != "null")
            {
                string containerType, firstArg, secondArg;
                if (Copyright_LorriVik_g3406.Copyright_LorriVik_g3051(value, out containerType, out firstArg, out secondArg, false, false))
                {
                    if (containerType != "java.util.Map_readonly")
                    {
                        value = "Collections.unmodifiableMap(" + value + ")";
                        return true;
                    }

                    return false;
                }

                value = "Collections.unmodifiableMap(" + value + ")";
                return true;
            }

            if (isOptional)
            {
                // The unqualified nullopt is accepted only when the _g585._g670 test passes; the
                // nullable form needs both the global option and optionalAsNullable.
                if (value == "std::nullopt" || (_g585._g670("") && value == "nullopt"))
                {
                    if (Options._g3780._g3782 && optionalAsNullable)
                    {
                        value = "null";
                    }
                    else
                    {
                        value = "java.util.Optional.empty()";
                    }

                    return true;
                }
                else if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(value, "std::make_optional(") ||
                         (_g585._g670("") && Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(value, "make_optional")))
                {
                    // The argument runs from the first '(' to the position the _g222 helper
                    // returns; -1 means none was found, and the value falls through. Example:
                    // std::make_optional(5) becomes java.util.Optional.of(5), or just 5 in
                    // nullable mode.
                    int iPos = value.IndexOf('(');
                    int pos = _g222._g230(value, iPos);
                    if (pos > -1)
                    {
                        string initializer = _g222._g228(value, iPos, pos);
                        if (Options._g3780._g3782 && optionalAsNullable)
                        {
                            if (_g3105.Copyright_LorriVik_g3176(initializer))
                            {
                                value = "(" + initializer + ")";
                            }
                            else
                            {
                                value = initializer;
                            }
                        }
                        else
                        {
                            value = "java.util.Optional.of(" + initializer + ")";
                        }

                        return true;
                    }
                }
            }

            // A brace initializer is written as "= value" so the _g40._g43 helper can rewrite it
            // as a declaration tail. The text after the first '=' is taken back and used only if
            // it differs from the input.
            trimmed = Copyright_LorriVik_g2916._g2917(value);
            shortName = _g2253._g2259(typeName, -1);
            if (Copyright_LorriVik_g2916._g2923(value, '}'))
            {
                if (Copyright_LorriVik_g2916._g2920(value, '{') ||
                    Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(trimmed, "(" + typeName + "){") ||
                    Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(trimmed, "(" + shortName + "){"))
                {
                    string add = "= " + value;
                    // For a dotted type name, the _g3509 test chooses between the short name and
                    // the full name for the rewrite.
                    if (typeName.IndexOf('.') > -1)
                    {
                        if (Copyright_LorriVik_g3406._g3509(shortName, typeName))
                        {
                            _g40._g43(ref add, 0, shortName, genericArguments, arraySpecifier);
                        }
                        else
                        {
                            _g40._g43(ref add, 0, typeName, genericArguments, arraySpecifier);
                        }
                    }
                    else
                    {
                        _g40._g43(ref add, 0, typeName, genericArguments, arraySpecifier);
                    }

                    string initializer = add.Substring(add.IndexOf('=') + 1).TrimStart();
                    if (initializer != value)
                    {
                        value = initializer;
                        return true;
                    }
                }
            }

            // Only a non-embedded value for an array target that matches both the ']' test and a
            // prefix built from the _g2436 text, typeName and '*' gets the helper-built "[]"
            // suffix appended.
            if (arraySpecifier.Length > 0 && !isEmbedded && Copyright_LorriVik_g2916._g2923(value, ']') &&
                Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(value, Copyright_LorriVik_g2436._g2472 + " " + typeName + "*"))
            {
                int pos = value.IndexOf('*');
                int closeStarPos = _g2940._g3004(value.Substring(pos), '*', 0);
                value = value + _g2940.Copyright_LorriVik_g3011(closeStarPos, "[]");
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns true if either arm of a conditional split by the _g3105 helper was rewritten;
        /// arms that pass the _g3151 test are left as they are.
        /// </summary>
        private bool ConvertConditionalBranches(ref string value)
        {
            int firstPos;
            string first;
            int secondPos;
            string second;
            if (_g3105._g3138(value, out firstPos, out first, out secondPos, out second))
            {
                bool secondChanged = false;
                // The second arm is spliced first, so that a length change there does not shift
                // firstPos, given that the first arm lies before it.
                if (!_g3105.Copyright_LorriVik_g3151(second))
                {
                    int origSubLen = second.Length;
                    // Each arm recurses with isEmbedded false, so nested conditionals are handled
                    // arm by arm.
                    if (ConvertValue(ref second, false))
                    {
                        secondChanged = true;
                        value = Copyright_LorriVik_g2916._g2918(value, secondPos, origSubLen, second);
                    }
                }

                bool firstChanged = false;
                if (!_g3105.Copyright_LorriVik_g3151(first))
                {
                    int origSubLen = first.Length;
                    if (ConvertValue(ref first, false))
                    {
                        firstChanged = true;
                        value = Copyright_LorriVik_g2916._g2918(value, firstPos, origSubLen, first);
                    }
                }

                if (firstChanged || secondChanged)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// start and end bound a span in line. Text after end that forms an assignment is converted
        /// without moving the bounds. Otherwise the statement the span begins is converted, and
        /// both bounds shift by the change in length.
        /// </summary>
        public void ConvertInLine(ref string line, ref int start, ref int end)
        {
            if (start > 0)
            {
                // A span directly after ')' is skipped.
                if (_g2940._g3007(line, start - 1) == ')')
                {
                    return;
                }
            }

            if (end < line.Length)
            {
                bool embedded;
                string type = _g3105._g3162(line, end, out embedded);
                if (type.Length > 0)
                {
                    // isPos is the index just past the operator text found from end, so the
                    // initializer, and every splice at sPos, lies at or after end, and start and
                    // end stay valid.
                    int isPos = Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(line, type, end) + type.Length;
                    string initializer = _g3105._g3165(line, isPos - 1, _g3103.None).Trim();
                    int initializerLen = initializer.Length;
                    if (initializerLen == 0)
                    {
                        return;
                    }

                    int sPos = Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(line, initializer, isPos);
                    // The embedded flag comes from the operator scan, not from the caller.
                    if (ConvertValue(ref initializer, embedded))
                    {
                        line = Copyright_LorriVik_g2916._g2918(line, sPos, initializerLen, initializer);
                    }

                    return;
                }
            }

            if (start > 0)
            {
                // A span followed by '.' is a member access and is not converted.
                if (end < line.Length && _g2940._g3005(line, end) == '.')
                {
                    return;
                }

                string beginningOfStatement = _g3105.Copyright_LorriVik_g3161(line, start);
                if (beginningOfStatement.Length > 0)
                {
                    int statementPos = Copyright_LorriVik_g2916._g2929(line, beginningOfStatement, start - 1);
                    string statement = _g3105._g3164(line, statementPos, _g3103.None).Trim();
                    int statementLen = statement.Length;
                    if (statementLen == 0)
                    {
                        return;
                    }

                    int sPos = Copyright_LorriVik_g2916._g2929(line, statement, statementPos);
                    if (ConvertValue(ref statement, true))
                    {
                        line = Copyright_LorriVik_g2916._g2918(line, sPos, statementLen, statement);
                        // Both bounds move by the same amount because the statement begins before
                        // start; a 5-character statement that grows to 12 shifts each of them by
                        // 7.
                        start += statement.Length - statementLen;
                        end += statement.Length - statementLen;
                    }
                }
            }
        }

        /// <summary>
        /// Returns false at once when the _g2634 helper accepts the value. Otherwise it compares
        /// the value's inferred type with the target type and adds a cast, a 1/0 conditional, or
        /// .getValue() calls.
        /// </summary>
        private static bool ConvertNumeric(ref string value, string typeName, _g270 targetType, bool isEmbedded)
        {
            _g270 literalType;
            bool dummyBoolptr;
            if (_g2629._g2634(value, out literalType, out dummyBoolptr))
            {
                return false;
            }

            _g270 sourceType = Copyright_LorriVik_g3406._g3477(value);
            // A floating source with an integral target is cast unless embedded: x becomes (int)x,
            // and a + b becomes (int)(a + b) when the parenthesis test passes.
            if (sourceType == _g270.Double || sourceType == _g270.Float)
            {
                if (!isEmbedded)
                {
                    if (_g3105.Copyright_LorriVik_g3176(value))
                    {
                        value = "(" + typeName + ")(" + value + ")";
                    }
                    else
                    {
                        value = "(" + typeName + ")" + value;
                    }

                    return true;
                }
            }
            else if (Copyright_LorriVik_g3406._g3460(sourceType))
            {
                if (targetType == _g270.None)
                {
                    return false;
                }

                bool needsCast = false;
                // When embedded, a cast is added only between UnsignedLong and Int, Long or Char,
                // in either direction. Otherwise the _g3500 helper decides whether a cast is
                // needed.
                if (isEmbedded)
                {
                    if (targetType == _g270.UnsignedLong)
                    {
                        if (sourceType == _g270.Int || sourceType == _g270.Long || sourceType == _g270.Char)
                        {
                            needsCast = true;
                        }
                    }
                    else if (sourceType == _g270.UnsignedLong && 
                             (targetType == _g270.Int || targetType == _g270.Long || targetType == _g270.Char))
                    {
                        needsCast = true;
                    }
                }
                else
                {
                    needsCast = !Copyright_LorriVik_g3406._g3500(sourceType, targetType);
                }
                
                if (needsCast)
                {
                    // Pairs of the same width that differ only in sign need no cast in either
                    // direction, because the last switch maps the unsigned kinds onto those same
                    // Java names.
                    switch (sourceType)
                    {
                        case _g270.Byte:
                            if (targetType == _g270.SByte)
                            {
                                return false;
                            }

                            break;
                        case _g270.UnsignedShort:
                            if (targetType == _g270.Short)
                            {
                                return false;
                            }

                            break;
                        case _g270.UnsignedInt:
                            if (targetType == _g270.Int)
                            {
                                return false;
                            }

                            break;
                        case _g270.UnsignedLong:
                            if (targetType == _g270.Long)
                            {
                                return false;
                            }

                            break;
                    }

                    switch (targetType)
                    {
                        case _g270.Byte:
                            if (sourceType == _g270.SByte)
                            {
                                return false;
                            }

                            break;
                        case _g270.UnsignedShort:
                            if (sourceType == _g270.Short)
                            {
                                return false;
                            }

                            break;
                        case _g270.UnsignedInt:
                            if (sourceType == _g270.Int)
                            {
                                return false;
                            }

                            break;
                        case _g270.UnsignedLong:
                            if (sourceType == _g270.Long)
                            {
                                return false;
                            }

                            break;
                    }

                    // The unsigned targets are named by their signed Java counterparts. Example:
                    // target UnsignedInt with a Long source casts x to (int)x.
                    switch (targetType)
                    {
                        case _g270.Byte:
                            typeName = "byte";
                            break;
                        case _g270.UnsignedShort:
                            typeName = "short";
                            break;
                        case _g270.UnsignedInt:
                            typeName = "int";
                            break;
                        case _g270.UnsignedLong:
                            typeName = "long";
                            break;
                    }

                    if (_g3105.Copyright_LorriVik_g3176(value))
                    {
                        value = "(" + typeName + ")(" + value + ")";
                    }
                    else
                    {
                        value = "(" + typeName + ")" + value;
                    }

                    return true;
                }
            }
            else if (sourceType == _g270.Boolean)
            {
                // A boolean source becomes a 1/0 conditional, wrapped in parentheses when
                // embedded: flag becomes flag ? 1 : 0, or (flag ? 1 : 0).
                if (isEmbedded)
                {
                    value = "(" + value + " ? 1 : 0)";
                }
                else
                {
                    value = value + " ? 1 : 0";
                }

                return true;
            }
            else
            {
                if (_g4083._g3940.Copyright_LorriVik_g3096(value))
                {
                    if (_g3105.Copyright_LorriVik_g3176(value))
                    {
                        value = "(" + value + ").getValue()";
                    }
                    else
                    {
                        value = value + ".getValue()";
                    }

                    return true;
                }
                else if (Copyright_LorriVik_g2916._g2920(value, '-') && _g4083._g3940.Copyright_LorriVik_g3096(value.Substring(1)))
                {
                    if (_g3105.Copyright_LorriVik_g3176(value))
                    {
                        value = "(" + value + ").getValue()";
                    }
                    else
                    {
                        value = value + ".getValue()";
                    }

                    return true;
                }
                else
                {
                    // For each operator character present, the value is split on it and rebuilt
                    // with " op " between trimmed operands, and .getValue() is added to the
                    // operands that pass the test. The first operator that changes something ends
                    // the search, so a+b with a passing becomes a.getValue() + b.
                    foreach (char op in _g585.Copyright_LorriVik_g586)
                    {
                        if (value.IndexOf(op) > -1)
                        {
                            string[] operands = _g2940.Copyright_LorriVik_g2986(value, op, false);
                            string op1 = "";
                            bool changed = false;
                            for (int i = 0; i < operands.Length; i++)
                            {
                                if (i > 0)
                                {
                                    op1 = op1 + " " + op + " ";
                                }

                                string operand = operands[i].Trim();

                                if (_g4083._g3940.Copyright_LorriVik_g3096(operand))
                                {
                                    changed = true;
                                    if (_g3105.Copyright_LorriVik_g3176(operand))
                                    {
                                        op1 = op1 + "(" + operand + ").getValue()";
                                    }
                                    else
                                    {
                                        op1 = op1 + operand + ".getValue()";
                                    }
                                }
                                else
                                {
                                    op1 = op1 + operand;
                                }
                            }

                            if (changed)
                            {
                                value = op1;
                                return true;
                            }
                        }
                    }
                }
            }

            return false;
        }
    }

    sealed partial class ScopeTracker : _g2780
    {
        /// <summary>
        /// Private constructor: instances come only from the static Current initializer and from
        /// Clone.
        /// </summary>
        private ScopeTracker()
        {
        }

        /// <summary>
        /// Current becomes a clone of the top of saved; the stack is not popped, so the same saved
        /// tracker can be restored again. Stack&lt;T&gt;.Peek throws InvalidOperationException when
        /// saved is empty.
        /// </summary>
        public static void RestoreCurrent(Stack<ScopeTracker> saved)
        {
            Current = saved.Peek().Clone;
        }

        public ScopeTracker Clone
        {
            get
            {
                return (ScopeTracker)base._g265;
            }
        }

        /// <summary>
        /// Entering a scope with the same name as the top entry adds nothing, so repeated entries
        /// with that name do not stack. After a push, the two base-class calls run in this order.
        /// </summary>
        public void EnterScope(string name, IReadOnlyList<string> parameters, Copyright_LorriVik_g271 owner,
                               IReadOnlyList<_g419> templates, bool firstFlag, bool secondFlag, bool marked)
        {
            if (_g2732.Count > 0 && _g2732.Peek().Copyright_LorriVik_g2736 == name)
            {
                return;
            }

            _g2732.Push(new ScopeEntry(name, parameters, owner, templates, firstFlag, secondFlag, marked));
            _g2769();
            Copyright_LorriVik_g2776();
        }

        /// <summary>
        /// False when no scope has been entered.
        /// </summary>
        public bool IsCurrentScopeMarked
        {
            get
            {
                return _g2732.Count > 0 && ((ScopeEntry)_g2732.Peek()).Marked;
            }
        }

        /// <summary>
        /// Returns null rather than an empty list when the stack is empty.
        /// </summary>
        public IReadOnlyList<_g840> CurrentMembers
        {
            get
            {
                if (_g2732.Count > 0)
                {
                    return ((ScopeEntry)_g2732.Peek()).Members;
                }

                return null;
            }
        }

        public IReadOnlyList<Copyright_LorriVik_g2511> CurrentDeclarations
        {
            get
            {
                if (_g2732.Count > 0)
                {
                    return ((ScopeEntry)_g2732.Peek()).Declarations;
                }

                return null;
            }
        }

        /// <summary>
        /// Requires at least one entered scope, because Stack&lt;T&gt;.Peek throws
        /// InvalidOperationException on an empty stack; the declarations are appended to the top
        /// entry only.
        /// </summary>
        public void AddDeclarations(IReadOnlyList<Copyright_LorriVik_g2511> declarations)
        {
            ((ScopeEntry)_g2732.Peek()).Declarations.AddRange(declarations);
        }

        /// <summary>
        /// Only the innermost scope is searched, never the enclosing ones; with no scope the result
        /// is false.
        /// </summary>
        public bool IsNameUsed(string name)
        {
            return _g2732.Count > 0 && ((ScopeEntry)_g2732.Peek()).UsedNames.Contains(name);
        }

        /// <summary>
        /// With no scope entered, the name is silently dropped.
        /// </summary>
        public void AddUsedName(string name)
        {
            if (_g2732.Count > 0)
            {
                ((ScopeEntry)_g2732.Peek()).UsedNames.Add(name);
            }
        }

        /// <summary>
        /// One tracker is shared statically, and RestoreCurrent replaces it.
        /// </summary>
        public static ScopeTracker Current { get; private set; } = new ScopeTracker();

        /// <summary>
        /// Per-scope record that adds the mark flag, the member list, the declarations and the
        /// used-name set to the base scope data.
        /// </summary>
        private sealed class ScopeEntry : _g2780.Copyright_LorriVik_g2781
        {
            public bool Marked { get; }

            public IReadOnlyList<_g840> Members { get; private set; }

            public List<Copyright_LorriVik_g2511> Declarations { get; private set; } = new List<Copyright_LorriVik_g2511>();

            public HashSet<string> UsedNames { get; private set; } = new HashSet<string>();

            public ScopeEntry(string name, IReadOnlyList<string> parameters, Copyright_LorriVik_g271 owner,
                              IReadOnlyList<_g419> templates, bool firstFlag, bool secondFlag, bool marked)
                : base(name, parameters, owner, firstFlag, secondFlag, templates)
            {
                // Members are looked up through the _g4083._g3940 helper from the name stored by
                // the base constructor.
                Members = _g4083._g3940._g914(Copyright_LorriVik_g2736);
                Marked = marked;
            }

            /// <summary>
            /// After the base clone, Members and UsedNames on the clone are reassigned through the
            /// _g264._g265 helper; Declarations is not reassigned here.
            /// </summary>
            public ScopeEntry Clone
            {
                get
                {
                    ScopeEntry clone = (ScopeEntry)base._g265;
                    clone.Members = _g264._g265<_g840>(Members, null);
                    clone.UsedNames = _g264._g265<string>(UsedNames, null);
                    return clone;
                }
            }
        }
    }
}
