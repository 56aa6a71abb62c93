/*
 * Rewrites C++ conditions and brace initializers during the first pass into forms the target
 * language accepts, choosing output by App.IsCSharp, App.IsJava and App.IsPython.
 * ConvertToBooleanExpression turns a value used as a condition into an explicit comparison,
 * recursing through top-level && and || and through a leading '!', and reports whether anything
 * changed. ConvertBraceInitialization replaces a '{...}' initializer with an assignment. It uses
 * the type registry to choose between a plain value, a container or constructor call, and
 * member-wise calls built by BuildConstructorCall for aggregates. Type facts come from TypeParsing
 * and TypeRegistry.Instance, so user types must already be registered.
 */
using System;
using System.Collections.Generic;

internal static class Pass1ConvertTypes
    {
    /// <summary>
    /// Returns true with the line rewritten, or false with the line restored to its input. The
    /// restore matters because the boolean branch may have stripped outer parentheses before
    /// finding nothing to change.
    /// </summary>
    public static bool ConvertToBooleanExpression(ref string line, bool preserveNumericExpressions)
        {
        if (line == "0")
            {
            line = "false";
            return true;
            }
        else if (line == "1")
            {
            line = "true";
            return true;
            }

        var save = line;
        // An expression is converted only when its type accounts for the whole text; leftover text
        // means the input is returned as is.
        if (TypeParsing.TryGetExpressionType(line, out var type, out string templateArguments, out var remainingExpr, false, false) && remainingExpr.Length == 0)
            {
            var csType = TypeParsing.GetCSharpType(type);
            // An expression that is already boolean is rewritten only where a part inside it needs
            // a comparison.
            if (csType == CSharpType.Boolean)
            {
                bool isParenthesized;
                if (ExpressionParsing.IsParenthesized(line))
                {
                    line = line.Substring(1, line.Length - 2); // remove the parentheses
                    isParenthesized = true;
                }
                else
                    isParenthesized = false;

                var changed = false;
                var index = -1;

                // Splits at the first top-level && or || after position 0 and converts each side
                // recursively; further operators sit in the right side and are handled by that
                // recursion. With int n and bool ok, 'n && ok' gives 'n != 0 && ok'.
                while ((index = StringHelper.IndexOfAnyOperator(line, index + 1, binaryBoolOperators, out string foundOperator)) > 0)
                {
                    // only operators that are not nested inside parentheses split the expression
                    if (BracketMatching.GetNestingDepth(line, index) != 0)
                        continue;

                    var lhs = line.Substring(0, index).TrimEnd();
                    if (ConvertToBooleanExpression(ref lhs, preserveNumericExpressions))
                        changed = true;
                    var rhs = line.Substring(index + 2).TrimStart();
                    if (ConvertToBooleanExpression(ref rhs, preserveNumericExpressions))
                        changed = true;
                    if (changed)
                        line = lhs + ' ' + foundOperator + ' ' + rhs;
                    // Stops after the first top-level operator whether or not either side changed.
                    break;
                }

                if (changed)
                {
                    if (isParenthesized)
                        line = '(' + line + ')';
                    return true;
                }

                // A leading '!' is folded into the comparison unless the operand's type has a bool
                // conversion, in which case the '!' stays as written.
                if (CodeText.StartsWithAt(line, 0, '!', true))
                {
                    var removedNot = line.Substring(1);
                    bool isCastToBoolFunction = false;
                    if (TypeParsing.TryGetExpressionType(removedNot, out string theTypeText, out string theTemplateArguments, out string unused, false, false))
                    {
                        var typeT = TypeRegistry.Instance.FindType(theTypeText, TemplateArguments.Count(theTemplateArguments));
                        isCastToBoolFunction = typeT != null && typeT.HasBoolConversion;
                    }
                    if (!isCastToBoolFunction)
                        {
                        var notIndex = line.IndexOf('!');
                        var removedInvert = line.Substring(notIndex + 1).TrimStart();
                        if (ConvertToBooleanExpression(ref removedInvert, preserveNumericExpressions))
                        {
                            // For '!n' with int n, n converts to 'n != 0'; cutting at the last '!'
                            // and appending '== 0' gives 'n == 0'.
                            if (StringHelper.Contains(removedInvert, "!= 0"))
                            {
                                var lastIndex = removedInvert.LastIndexOf('!');
                                line = removedInvert.Substring(0, lastIndex) + "== 0";
                            }
                            else if (App.IsPython && StringHelper.Contains(removedInvert, " is not None"))
                            {
                                var lastIndex = removedInvert.LastIndexOf(" is not ");
                                line = removedInvert.Substring(0, lastIndex) + " is None";
                            }
                            else
                            {
                                // A null comparison flips the same way to '==' with the target's
                                // null value; any other converted operand keeps '!' in front.
                                if (StringHelper.Contains(removedInvert, "!= " + TargetLanguage.NullValue))
                                {
                                    var lastIndex = removedInvert.LastIndexOf('!');
                                    line = removedInvert.Substring(0, lastIndex) + "== " + TargetLanguage.NullValue;
                                }
                                else
                                    line = "!" + removedInvert;
                            }

                            if (isParenthesized)
                                line = '(' + line + ')';
                            return true;
                        }
                        }
                }
            }
            else
                {
                // A numeric condition is compared with zero unless the caller keeps numeric
                // expressions; 'count' gives 'count != 0', and an expression needing parentheses
                // is wrapped first.
                if (!preserveNumericExpressions && TypeParsing.IsIntegralOrFloatingPointType(csType))
                    {
                    if (ExpressionParsing.NeedsParentheses(line))
                        line = '(' + line + ") != 0";
                    else
                        line = line + " != 0";
                    return true;
                    }
                else if (csType == CSharpType.Char)
                    {
                    // A char is tested against the NUL character; a string is tested against null,
                    // or with 'is not None' in Python.
                    line = line + " != '\\0'";
                    return true;
                    }
                else if (csType == CSharpType.String)
                    {
                    if (App.IsPython)
                        line = line + " is not None";
                    else
                        line = line + " != " + TargetLanguage.NullValue;
                    return true;
                    }
                else if (csType == CSharpType.UserDefined)
                    {
                    // An enum compares its integer value: a cast to int in C#, getValue() in Java.
                    if (TypeRegistry.Instance.IsEnumType(type))
                        {
                        if (App.IsCSharp)
                            line = "(int)" + line + " != 0";
                        else if (App.IsJava)
                            {
                            if (ExpressionParsing.NeedsParentheses(line))
                                line = '(' + line + ").getValue() != 0";
                            else
                                line = line + ".getValue() != 0";
                            }
                        return true;
                        }
                    else if (type == "optional" || type == "std::optional")
                        {
                        // An optional of a primitive tests presence: HasValue in C#, and a null
                        // check or isPresent() in Java, depending on JavaObjectPointers. Other
                        // targets restore the line and return false, and an optional of a
                        // non-primitive falls through to the null test below.
                        if (TypeParsing.IsPrimitiveValueType(TemplateArguments.First(templateArguments)))
                        {
                            if (App.IsCSharp)
                                {
                                line = line + ".HasValue";
                                return true;
                                }
                            else if (App.IsJava)
                                {
                                if (Options.Current.JavaObjectPointers)
                                    line = line + " != null";
                                else
                                    line = line + ".isPresent()";
                                return true;
                                }
                            else
                                {
                                line = save;
                                return false;
                                }
                        }
                        }
                    // Any other user-defined type that is unknown or not primitive is tested
                    // against null; a known primitive falls through and the line is restored.
                    var typeInfo = TypeRegistry.Instance.FindType(type);
                    if (typeInfo == null || !typeInfo.IsPrimitive)
                        {
                        if (App.IsPython)
                            line = line + " is not None";
                        else
                            line = line + " != " + TargetLanguage.NullValue;
                        return true;
                        }
                    }
                }
            }

        line = save;
        return false;
        }

    /// <summary>
    /// Both operators are two characters long, which the right-hand substring at index + 2 depends
    /// on.
    /// </summary>
    private static readonly IReadOnlyList<string> binaryBoolOperators = new List<string>() { "&&", "||" };

    /// <summary>
    /// Converts a brace initialization of a variable into an assignment of a constructor call,
    /// a plain value or an array of constructor calls.
    /// </summary>
    public static void ConvertBraceInitialization(ref string statement, int indexOfFirstBrace, string type, string templateArguments, string arrayDimensions)
        {
        if (InitializationRules.IsExcludedType(type))
            return;

        int openBrace = statement.IndexOf('{');
        // The replaced span runs from indexOfFirstBrace through the matching '}'; an unmatched
        // brace leaves the statement unchanged.
        int closeBrace = BracketMatching.IndexOfMatchingBrace(statement, openBrace);
        if (closeBrace > -1)
            {
            var initValue = statement.Substring(openBrace + 1, closeBrace - openBrace - 1).Trim();
            // Empty braces count as 0, which later branches read as value initialization: 0 for
            // numbers, an empty string for strings and a default constructor call for class types.
            if (initValue.Length == 0)
                initValue = "0";

            int replacedLength = 1 + closeBrace - indexOfFirstBrace;

            // No '[' before the brace and no array dimensions means a single variable rather than
            // an array.
            if (statement.IndexOf('[', 0, indexOfFirstBrace) == -1 && arrayDimensions.Length == 0)
                {
                // Container types pass the values to the constructor as an initializer list, in
                // square brackets for Python.
                if (TypeRegistry.Instance.IsContainerType(WordParsing.GetBaseTypeName(type, -1)))
                    {
                    if (App.IsPython)
                        {
                        statement = StringHelper.ReplaceAt(statement, indexOfFirstBrace, replacedLength, "= " + TargetLanguage.NewKeyword + " " + type + templateArguments + "( [" + initValue + "] )");
                        return;
                        }
                    statement = StringHelper.ReplaceAt(statement, indexOfFirstBrace, replacedLength, "= " + TargetLanguage.NewKeyword + " " + type + templateArguments + "( {" + initValue + "} )");
                    return;
                    }
                // Precedence groups this as (C# and var) or (not C# and auto); the type then comes
                // from the value, so only the braces are dropped.
                if (App.IsCSharp && type == "var" || !App.IsCSharp && type == "auto")
                    {
                    statement = StringHelper.ReplaceAt(statement, indexOfFirstBrace, replacedLength, "= " + initValue);
                    return;
                    }
                // Precedence makes this (one value and numeric type) or enum type, so an enum
                // takes the brace content whatever its value count; 'int x{5}' gets '= 5' in place
                // of the braces.
                if (CodeText.SplitOutsideBrackets(initValue, ',', false).Length == 1 && TypeParsing.IsIntegralOrFloatingPointType(type)
                    || TypeRegistry.Instance.IsEnumType(type))
                    {
                    statement = StringHelper.ReplaceAt(statement, indexOfFirstBrace, replacedLength, "= " + initValue);
                    return;
                    }
                if (CodeText.SplitOutsideBrackets(initValue, ',', false).Length == 1 && TypeParsing.GetCSharpType(type) == CSharpType.String)
                    {
                    if (initValue == "0")
                        {
                        statement = StringHelper.ReplaceAt(statement, indexOfFirstBrace, replacedLength, "= \"\""); // can't assign null to a string
                        return;
                        }
                    statement = StringHelper.ReplaceAt(statement, indexOfFirstBrace, replacedLength, "= " + initValue);
                    return;
                    }
                // A class type with empty braces gets a call to its default constructor.
                if (initValue == "0")
                    {
                    statement = StringHelper.ReplaceAt(statement, indexOfFirstBrace, replacedLength, "= " + TargetLanguage.NewKeyword + " " + type + templateArguments + "()");
                    return;
                    }

                var initList = CodeText.SplitOutsideBrackets(initValue, ',', false);
                // Designated initializers such as '.x = 1' get a warning and leave the statement
                // unchanged.
                if (initList.Length != 0 && CodeText.StartsWithAt(initList[0], 0, '.', true))
                    {
                    Warning.Warn(WarningType.NoEquivalentToDesignatedInitializers);
                    return;
                    }

                var typeInfo = TypeRegistry.Instance.FindType(type, TemplateArguments.Count(templateArguments));
                // A type with declared constructors passes the values straight to a constructor.
                if (typeInfo != null && typeInfo.HasConstructors)
                    {
                    statement = StringHelper.ReplaceAt(statement, indexOfFirstBrace, replacedLength, "= " + TargetLanguage.NewKeyword + " " + type + templateArguments + "(" + initValue + ")");
                    return;
                    }

                // An aggregate is built member by member when the values fit its slots; with more
                // values than slots the statement is left unchanged. A type that is not an
                // aggregate gets a plain constructor call.
                if (TryGetAggregateMembers(type, initValue, templateArguments, out List<MemberVariable> members, out int valueCount))
                    {
                    if (initList.Length <= valueCount)
                        {
                        int valueIndex = -1;
                        var constructorCall = BuildConstructorCall(type, members, initList, ref valueIndex);
                        statement = StringHelper.ReplaceAt(statement, indexOfFirstBrace, replacedLength, "= " + constructorCall);
                        return;
                        }
                    }
                else
                    {
                    statement = StringHelper.ReplaceAt(statement, indexOfFirstBrace, replacedLength, "= " + TargetLanguage.NewKeyword + " " + type + templateArguments + "(" + initValue + ")");
                    return;
                    }
                }
            else
                {
                // For an array of aggregates, flat values are grouped into one constructor call
                // per element.
                if (TryGetAggregateMembers(type, initValue, templateArguments, out List<MemberVariable> members, out int valueCount))
                    {
                    // Per-element nested braces such as '{{1, 2}, {3, 4}}' are not handled here
                    // and leave the statement unchanged.
                    if (CodeText.StartsWithAt(initValue, 0, '{', true) && CodeText.StartsWithAt(initValue, 0, "{{", true, true))
                        return;

                    var initList = CodeText.SplitOutsideBrackets(initValue, ',', false);
                    if (initList.Length >= valueCount && valueCount != 0)
                        {
                        // Values must divide evenly into elements. A struct with int x and int y
                        // (valueCount 2) and '{1, 2, 3, 4}' gives two elements built from (1, 2)
                        // and (3, 4); five values leave the statement as written.
                        int elementCount = Math.DivRem(initList.Length, valueCount, out int remainder);
                        if (elementCount >= 1 && remainder == 0)
                            {
                            string elements = "";
                            // valueIndex is shared across the calls, so each element consumes the
                            // next values in order.
                            int valueIndex = -1;
                            for (int i = 1; i <= elementCount; i++)
                                {
                                if (i > 1)
                                    elements += ", ";
                                elements += BuildConstructorCall(type, members, initList, ref valueIndex);
                                }

                            // Python gets a list in square brackets; the other targets get a brace
                            // array initializer.
                            if (App.IsPython)
                                {
                                statement = StringHelper.ReplaceAt(statement, indexOfFirstBrace, replacedLength, "= [ " + elements + " ]");
                                return;
                                }
                            statement = StringHelper.ReplaceAt(statement, indexOfFirstBrace, replacedLength, "= { " + elements + " }");
                            }
                        }
                    }
                }
            }
        }

    /// <summary>
    /// Succeeds only for a known, non-built-in, non-enum type whose name does not appear in the
    /// initializer, so values that already name the type, such as '{Point(1, 2)}', are not treated
    /// as member values. It also fails when the registry has no entry or no data member list.
    /// </summary>
    private static bool TryGetAggregateMembers(string type, string initValue, string templateArguments, out List<MemberVariable> members, out int valueCount)
        {
        valueCount = 0;
        if (!TypeParsing.IsBuiltInType(type) && TypeRegistry.Instance.IsKnownType(type) && TypeRegistry.Instance.GetTypeKind(type) != TypeKind.EnumType
            && CodeText.IndexOfWord(initValue, type, 0, true) == -1)
            {
            var typeInfo = TypeRegistry.Instance.FindType(type, TemplateArguments.Count(templateArguments));
            if (typeInfo != null)
                {
                members = typeInfo.DataMembers;
                if (members != null)
                    {
                    valueCount = CountInitializerValues(members);
                    return true;
                    }
                }
            }

        members = null;
        return false;
        }

    /// <summary>
    /// Counts the values one aggregate consumes: one per scalar member and ArraySize per array
    /// member, so int x and int a[3] count 4.
    /// </summary>
    private static int CountInitializerValues(List<MemberVariable> members)
        {
        int count = 0;
        for (int i = 0; i < members.Count; i++)
            {
            if (members[i].ArraySize > 0)
                count += members[i].ArraySize;
            else
                count++;
            }
        return count;
        }

    /// <summary>
    /// Builds one object from the values after valueIndex and advances valueIndex past each value
    /// used; it starts at -1 for the first value. Java and Python get a positional call with arrays
    /// as 'new T[] { ... }', and C# gets an object initializer naming each member.
    /// </summary>
    private static string BuildConstructorCall(string type, List<MemberVariable> members, string[] values, ref int valueIndex)
        {
        string result = "";
        if (App.IsJava || App.IsPython)
            {
            result = TargetLanguage.NewKeyword + " " + type + "(";
            for (int i = 0; i < members.Count; i++)
                {
                if (members[i].ArraySize > 0)
                    {
                    if (i > 0)
                        result += ", ";
                    result = result + "new " + members[i].TypeName + "[] { ";
                    // An array member takes at most ArraySize values and fewer when the values run
                    // out.
                    for (int j = 0; j < members[i].ArraySize && valueIndex + 1 < values.Length; j++)
                        {
                        if (j > 0)
                            result += ", ";
                        valueIndex = valueIndex + 1;
                        result += values[valueIndex].Trim();
                        }
                    result += " }";
                    }
                else
                    {
                    valueIndex = valueIndex + 1;
                    // valueIndex reaching values.Length means no value is left for this member, so
                    // the call is closed with the members filled so far.
                    if (valueIndex == values.Length)
                        break;
                    if (i > 0)
                        result += ", ";
                    result += values[valueIndex].Trim();
                    }
                }
            result += ")";
            }
        else if (App.IsCSharp)
            {
            // Members x and y with values 1 and 2 give 'Point() { x = 1, y = 2 }' after
            // TargetLanguage.NewKeyword.
            result = TargetLanguage.NewKeyword + " " + type + "() { ";
            for (int i = 0; i < members.Count; i++)
                {
                if (members[i].ArraySize > 0)
                    {
                    if (i > 0)
                        result += ", ";
                    result = result + members[i].Name + " = new[] { ";
                    for (int j = 0; j < members[i].ArraySize && valueIndex + 1 < values.Length; j++)
                        {
                        if (j > 0)
                            result += ", ";
                        valueIndex = valueIndex + 1;
                        result += values[valueIndex].Trim();
                        }
                    result += " }";
                    }
                else
                    {
                    valueIndex = valueIndex + 1;
                    if (valueIndex == values.Length)
                        break;
                    if (i > 0)
                        result += ", ";
                    result = result + members[i].Name + " = " + values[valueIndex].Trim();
                    }
                }
            result += " }";
            }
        return result;
        }
    }
