/*
 * Decides whether a type name written in the source refers to the type recorded for a field, and
 * classifies declarations as nullable, built-in value or pointer-wrapping types. The three private
 * matchers compare a searched name against a field's set type by joining qualifier prefixes and
 * testing exact or last-segment matches. They also check candidate names taken from a line. Case
 * sensitivity follows App.IsCaseInsensitive, and Java input also reads the package and class from
 * CurrentContext.Instance. ValidateOperatorUsage reads the operator text on either side of an
 * identifier and adds a note for comparison, arithmetic or bitwise use. The nullable predicates
 * send declarations through ParseDeclaration and then IsNullableType.
 */
using System;
using System.Collections.Generic;

internal static partial class TypeHelper
{
    /// <summary>
    /// Returns true at the first rule that ties the searched name to the field's type name, given
    /// the name of the class that declares the field. If no qualified rule applies, it falls
    /// through to the imported-type lookup at the end.
    /// </summary>
    private static bool TypesMatch(string searchVariableType, string fieldSetTypeName, string fieldSetTypeClassName)
    {
        // The qualified rules are tried only when the field type name is at least as long as the
        // searched name. Otherwise only the imported-type lookup at the end can match.
        if (fieldSetTypeName.Length >= searchVariableType.Length)
        {
            // For Java input, a field typed "java.lang.String" matches a search for "String",
            // because java.lang types are used unqualified.
            if (App.IsJavaInput && fieldSetTypeName.IndexOf('.') > -1 && fieldSetTypeName == "java.lang." + searchVariableType)
                return true;

            // With an empty search name, the field type matches if it equals the declaring class
            // name or is one of its leading scopes. For example, class "Outer.Inner" matches field
            // type "Outer" because "Outer.Inner" starts with "Outer.".
            if (searchVariableType.Length == 0)
            {
                if (App.IsCaseInsensitive)
                {
                    if (string.Equals(fieldSetTypeClassName, fieldSetTypeName, StringComparison.OrdinalIgnoreCase))
                        return true;

                    if (fieldSetTypeClassName.IndexOf('.') > -1 && TextHelper.StartsWithIgnoreCase(fieldSetTypeClassName, 0, fieldSetTypeName + ".", false, false))
                        return true;
                }
                else
                {
                    if (fieldSetTypeClassName == fieldSetTypeName)
                        return true;

                    if (fieldSetTypeClassName.IndexOf('.') > -1 && StringHelper.StartsWith(fieldSetTypeClassName, fieldSetTypeName + "."))
                        return true;
                }
            }
            else if (fieldSetTypeClassName.Length == 0)
            {
                if (App.IsCaseInsensitive)
                {
                    if (searchVariableType.IndexOf('.') > -1 && TextHelper.EndsWithIgnoreCase(searchVariableType, searchVariableType.Length - 1, "." + fieldSetTypeName, false, false))
                        return true;
                }
                else if (searchVariableType.IndexOf('.') > -1 && StringHelper.EndsWith(searchVariableType, "." + fieldSetTypeName))
                    return true;
            }
            else if (fieldSetTypeClassName.IndexOf('.') > -1)
            {
                string[] fieldClassNames;
                string namespaceName = "";

                // For Java input with a known package, the scopes come from the current package
                // and class rather than from the field's class. The package's dots become '*'
                // before the split and are restored in element 0, so the package stays one scope.
                // For example, "com.app" and "Main" give "com*app.Main", which splits to
                // {"com.app","Main"}.
                if (App.IsJavaInput)
                {
                    namespaceName = CurrentContext.Instance.NamespaceName;

                    if (namespaceName.Length > 0)
                    {
                        string className = CurrentContext.Instance.ClassName;

                        if (className.Length > 0)
                        {
                            fieldClassNames = TextHelper.Split(namespaceName.Replace('.', '*') + "." + className, '.', false);
                            fieldClassNames[0] = fieldClassNames[0].Replace('*', '.');
                        }
                        else
                            fieldClassNames = new string[] { namespaceName };
                    }
                    else
                        fieldClassNames = TextHelper.Split(fieldSetTypeClassName, '.', false);
                }
                else
                    fieldClassNames = TextHelper.Split(fieldSetTypeClassName, '.', false);

                // Holds the scopes walked so far, each followed by a dot. It is prepended to the
                // searched name to build each candidate.
                string currentTypePrefix = "";

                for (int i = 0; i < fieldClassNames.Length; i++)
                {
                    // A scope matches when the searched name equals it or starts with it plus a
                    // dot, so the search is written starting at this scope. The comparison follows
                    // the case mode.
                    if (App.IsCaseInsensitive && (string.Equals(searchVariableType, fieldClassNames[i], StringComparison.OrdinalIgnoreCase) || (searchVariableType.IndexOf('.') > -1 && TextHelper.StartsWithIgnoreCase(searchVariableType, 0, fieldClassNames[i] + ".", false, false))) || (!App.IsCaseInsensitive && (searchVariableType == fieldClassNames[i] || (searchVariableType.IndexOf('.') > -1 && StringHelper.StartsWith(searchVariableType, fieldClassNames[i] + ".")))))
                    {
                        // A candidate made of the prefix and the searched name matches if it
                        // equals the field type or ends with "." plus the field type.
                        if (App.IsCaseInsensitive)
                        {
                            string completedCurrentType = currentTypePrefix + searchVariableType;

                            if (string.Equals(completedCurrentType, fieldSetTypeName, StringComparison.OrdinalIgnoreCase))
                                return true;

                            if (TextHelper.EndsWithIgnoreCase(completedCurrentType, completedCurrentType.Length - 1, "." + fieldSetTypeName, false, false))
                                return true;
                        }
                        else if (App.IsJavaInput)
                        {
                            string completedCurrentType = currentTypePrefix + searchVariableType;

                            if (completedCurrentType == fieldSetTypeName)
                                return true;

                            if (!StringHelper.StartsWith(completedCurrentType, namespaceName + ".") && StringHelper.EndsWith(completedCurrentType, "." + fieldSetTypeName))
                                return true;
                        }
                        else
                        {
                            string completedCurrentType = currentTypePrefix + searchVariableType;

                            if (completedCurrentType == fieldSetTypeName)
                                return true;

                            if (StringHelper.EndsWith(completedCurrentType, "." + fieldSetTypeName))
                                return true;
                        }

                        // If deeper scopes remain, the matched scope joins the prefix and the same
                        // two tests are repeated one level down.
                        if (i < fieldClassNames.Length - 1)
                        {
                            currentTypePrefix = currentTypePrefix + fieldClassNames[i] + ".";

                            string completedCurrentType = currentTypePrefix + searchVariableType;

                            if (App.IsCaseInsensitive)
                            {
                                if (string.Equals(completedCurrentType, fieldSetTypeName, StringComparison.OrdinalIgnoreCase))
                                    return true;

                                if (TextHelper.EndsWithIgnoreCase(completedCurrentType, completedCurrentType.Length - 1, "." + fieldSetTypeName, false, false))
                                    return true;
                            }
                            else if (App.IsJavaInput)
                            {
                                if (completedCurrentType == fieldSetTypeName)
                                    return true;

                                if (!StringHelper.StartsWith(completedCurrentType, namespaceName + ".") && StringHelper.EndsWith(completedCurrentType, "." + fieldSetTypeName))
                                    return true;
                            }
                            else
                            {
                                if (completedCurrentType == fieldSetTypeName)
                                    return true;

                                if (StringHelper.EndsWith(completedCurrentType, "." + fieldSetTypeName))
                                    return true;
                            }
                        }
                    }
                    else
                    {
                        // A scope that does not match the searched name still joins the prefix,
                        // and the tests here always compare case-sensitively. For example, with
                        // scopes {"A","B"}, search "B.C" and field "A.B.C", step 0 fails the match
                        // and builds the prefix "A.". The candidate "A.B.C" then equals the field
                        // type.
                        currentTypePrefix = currentTypePrefix + fieldClassNames[i] + ".";
                        string completedCurrentType = currentTypePrefix + searchVariableType;

                        if (completedCurrentType == fieldSetTypeName)
                            return true;

                        if (StringHelper.EndsWith(completedCurrentType, "." + fieldSetTypeName))
                            return true;
                    }
                }
            }
            else
            {
                if (App.IsCaseInsensitive && TextHelper.StartsWithIgnoreCase(searchVariableType, 0, fieldSetTypeClassName + ".", false, false) && TextHelper.EndsWithIgnoreCase(searchVariableType, searchVariableType.Length - 1, "." + fieldSetTypeName, false, false))
                    return true;

                if (!App.IsCaseInsensitive && StringHelper.StartsWith(searchVariableType, fieldSetTypeClassName + ".") && StringHelper.EndsWith(searchVariableType, "." + fieldSetTypeName))
                    return true;

                // An unqualified declaring class is prepended to the searched name. Class "Outer"
                // with search "Inner" gives "Outer.Inner", which matches field "Outer.Inner"
                // exactly or field "Inner" as its last segment.
                string completeSetTypeName = fieldSetTypeClassName + "." + searchVariableType;

                if (App.IsCaseInsensitive)
                {
                    if (string.Equals(completeSetTypeName, fieldSetTypeName, StringComparison.OrdinalIgnoreCase))
                        return true;

                    if (TextHelper.EndsWithIgnoreCase(completeSetTypeName, completeSetTypeName.Length - 1, "." + fieldSetTypeName, false, false))
                        return true;
                }
                else
                {
                    if (completeSetTypeName == fieldSetTypeName)
                        return true;

                    if (StringHelper.EndsWith(completeSetTypeName, "." + fieldSetTypeName))
                        return true;
                }
            }
        }

        // Imported types are consulted only for non-empty names. Names that end in ']' or '>', on
        // either side, are passed over. In case-insensitive mode, names ending in ')' are passed
        // over too.
        if (searchVariableType.Length > 0 && !StringHelper.EndsWith(searchVariableType, ']') && !StringHelper.EndsWith(fieldSetTypeName, ']') && !StringHelper.EndsWith(searchVariableType, '>') && !StringHelper.EndsWith(fieldSetTypeName, '>') && (!App.IsCaseInsensitive || (!StringHelper.EndsWith(searchVariableType, ')') && !StringHelper.EndsWith(fieldSetTypeName, ')'))))
        {
            if (MatchesImportedType(searchVariableType, fieldSetTypeName))
                return true;
        }

        return false;
    }

    /// <summary>
    /// Reports whether any candidate name from the current line refers to the field's type,
    /// directly or through the type's fully qualified form. A null list or a field name shorter
    /// than the search gives false, and empty candidates are skipped.
    /// </summary>
    private static bool TypePossibilityOccursInLines(string searchVariableType, string fieldSetTypeName, IReadOnlyList<string> linePossibilities)
    {
        if (fieldSetTypeName.Length < searchVariableType.Length)
            return false;

        if (linePossibilities == null)
            return false;

        foreach (string linePossibility in linePossibilities)
        {
            if (linePossibility.Length == 0)
                continue;

            // With an empty search name, a candidate matches if it equals the field type. When
            // TypeNameHelper returns no fully qualified form for that type, a candidate nested
            // under it also matches, such as "T.X" for field "T".
            if (searchVariableType.Length == 0)
            {
                if (App.IsCaseInsensitive)
                {
                    if (string.Equals(linePossibility, fieldSetTypeName, StringComparison.OrdinalIgnoreCase))
                        return true;
                }
                else if (linePossibility == fieldSetTypeName)
                    return true;

                if (TypeNameHelper.GetFullyQualifiedTypeName(fieldSetTypeName).Length == 0)
                {
                    if (App.IsCaseInsensitive)
                    {
                        if (linePossibility.IndexOf('.') > -1 && TextHelper.StartsWithIgnoreCase(linePossibility, 0, fieldSetTypeName + ".", false, false))
                            return true;
                    }
                    else if (linePossibility.IndexOf('.') > -1 && StringHelper.StartsWith(linePossibility, fieldSetTypeName + "."))
                        return true;
                }
            }
            else
            {
                // With a search name, the field type must be qualified and end with "." plus the
                // search. The candidate is then compared with the fully qualified form, or with
                // the field type when that form is empty. It matches if equal or nested beneath
                // it.
                if (App.IsCaseInsensitive)
                {
                    if (fieldSetTypeName.IndexOf('.') > -1 && TextHelper.EndsWithIgnoreCase(fieldSetTypeName, fieldSetTypeName.Length - 1, "." + searchVariableType, false, false))
                    {
                        string fullType = TypeNameHelper.GetFullyQualifiedTypeName(fieldSetTypeName);

                        if (fullType.Length == 0)
                        {
                            if (string.Equals(linePossibility, fieldSetTypeName, StringComparison.OrdinalIgnoreCase) || (linePossibility.IndexOf('.') > -1 && TextHelper.StartsWithIgnoreCase(linePossibility, 0, fieldSetTypeName + ".", false, false)))
                                return true;
                        }
                        else if (string.Equals(linePossibility, fullType, StringComparison.OrdinalIgnoreCase) || (linePossibility.IndexOf('.') > -1 && TextHelper.StartsWithIgnoreCase(linePossibility, 0, fullType + ".", false, false)))
                            return true;

                        // A candidate may also be a leading scope of the field type, provided it
                        // reaches the segment just before the searched name. For field "A.B.C" and
                        // search "C", candidate "A.B" gives 3+1+1=5 >= 5 and matches. Candidate
                        // "A" gives 3 < 5 and fails.
                        if (TextHelper.StartsWithIgnoreCase(fieldSetTypeName, 0, linePossibility + ".", false, false) && linePossibility.Length + searchVariableType.Length + 1 >= fieldSetTypeName.Length)
                            return true;
                    }
                }
                else
                {
                    if (fieldSetTypeName.IndexOf('.') > -1 && StringHelper.EndsWith(fieldSetTypeName, "." + searchVariableType))
                    {
                        string fullType = TypeNameHelper.GetFullyQualifiedTypeName(fieldSetTypeName);

                        if (fullType.Length == 0)
                        {
                            if (linePossibility == fieldSetTypeName || StringHelper.StartsWith(linePossibility, fieldSetTypeName + "."))
                                return true;
                        }
                        else if (linePossibility == fullType || StringHelper.StartsWith(linePossibility, fullType + "."))
                            return true;

                        // This is the case-sensitive counterpart of the scope-length test above,
                        // with the same arithmetic.
                        if (StringHelper.StartsWith(fieldSetTypeName, linePossibility + ".") && linePossibility.Length + searchVariableType.Length + 1 >= fieldSetTypeName.Length)
                            return true;
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Reports whether a line candidate is the qualifier of a dotted field type; an undotted field
    /// type always gives false. With an empty search, any leading scope counts, so "A" or "A.B"
    /// qualifies "A.B.C". Otherwise candidate + "." + search must equal the field type exactly, as
    /// "A.B" + "." + "C" does.
    /// </summary>
    private static bool TypePossibilityQualifiesType(string searchVariableType, string fieldSetTypeName, IReadOnlyList<string> linePossibilities)
    {
        if (fieldSetTypeName.Length < searchVariableType.Length)
            return false;

        if (linePossibilities == null)
            return false;

        if (fieldSetTypeName.IndexOf('.') > -1)
        {
            foreach (string linePossibility in linePossibilities)
            {
                if (searchVariableType.Length == 0)
                {
                    if (App.IsCaseInsensitive)
                    {
                        if (TextHelper.StartsWithIgnoreCase(fieldSetTypeName, 0, linePossibility + ".", false, false))
                            return true;
                    }
                    else if (StringHelper.StartsWith(fieldSetTypeName, linePossibility + "."))
                        return true;
                }
                else if (App.IsCaseInsensitive)
                {
                    if (string.Equals(linePossibility + "." + searchVariableType, fieldSetTypeName, StringComparison.OrdinalIgnoreCase))
                        return true;
                }
                else if (linePossibility + "." + searchVariableType == fieldSetTypeName)
                    return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Looks at the operators around one identifier occurrence and adds a note for comparison,
    /// arithmetic or bitwise use. The text before endOfIdentifierPosition and the text from
    /// lastIndexOfPosition are the two sides examined.
    /// </summary>
    public static void ValidateOperatorUsage(string lineText, int endOfIdentifierPosition, int lastIndexOfPosition)
    {
        char nextChar;

        // A position at the end of the line yields '\0', which none of the following checks treat
        // as an operator.
        if (lastIndexOfPosition == lineText.Length)
            nextChar = '\0';
        else
            nextChar = TextHelper.CharAt(lineText, lastIndexOfPosition);

        // If the identifier is followed by '.', '[' or '(', the operator applies to the member,
        // element or call result instead, so nothing is checked.
        if (nextChar != '.' && nextChar != '[' && nextChar != '(')
        {
            string beginning = lineText.Substring(0, endOfIdentifierPosition).TrimEnd();

            bool containsBitwiseAndNotOrXor = false;
            bool containsArithmeticOperators = false;
            bool containsComparisonInequalities = false;

            // Single '&' and '|' count as bitwise, but "&&" and "||" do not. A trailing '<' counts
            // as a comparison unless it is part of "<<". Each else-if sets at most one flag.
            if (StringHelper.EndsWith(beginning, '&') && !StringHelper.EndsWith(beginning, "&&"))
                containsBitwiseAndNotOrXor = true;
            else if (StringHelper.EndsWith(beginning, '|') && !StringHelper.EndsWith(beginning, "||"))
                containsBitwiseAndNotOrXor = true;
            else if (StringHelper.EndsWith(beginning, '^'))
                containsBitwiseAndNotOrXor = true;
            else if (StringHelper.EndsWith(beginning, '+') || StringHelper.EndsWith(beginning, '-') || StringHelper.EndsWith(beginning, '/') || StringHelper.EndsWith(beginning, '*'))
                containsArithmeticOperators = true;
            else if (StringHelper.EndsWith(beginning, ">=") || StringHelper.EndsWith(beginning, "<=") || (StringHelper.EndsWith(beginning, '<') && !StringHelper.EndsWith(beginning, "<<")))
                containsComparisonInequalities = true;
            else if (StringHelper.EndsWith(beginning, '>'))
            {
                int openingBracketIndex = StringHelper.FindLastIndex(lineText, ">", endOfIdentifierPosition);
                int leftAngleBracketIndex = BracketHelper.FindOpeningAngleBracket(lineText, openingBracketIndex);

                bool nullableStrictnessInstancePopulation = false;

                if (leftAngleBracketIndex > -1)
                {
                    string previousType = lineText.Substring(0, leftAngleBracketIndex).TrimEnd();

                    if (StringHelper.EndsWith(previousType, "Nullable") || StringHelper.EndsWith(previousType, "optional"))
                        nullableStrictnessInstancePopulation = true;
                }

                if (!nullableStrictnessInstancePopulation)
                    containsComparisonInequalities = true;
            }

            // The text after the identifier is read only when the line continues and the text
            // before it set no flag.
            if (lastIndexOfPosition < lineText.Length && !containsBitwiseAndNotOrXor && !containsComparisonInequalities && !containsArithmeticOperators)
            {
                char prevChar;

                if (endOfIdentifierPosition == 0)
                    prevChar = '\0';
                else
                    prevChar = TextHelper.GetCharAt(lineText, endOfIdentifierPosition - 1);

                // When the identifier follows '.', ']' or ')', it belongs to a larger operand, and
                // the following operator is not attributed to it.
                if (prevChar != '.' && prevChar != ']' && prevChar != ')')
                {
                    string ending = lineText.Substring(lastIndexOfPosition).TrimStart();

                    if (StringHelper.StartsWith(ending, '&') && !StringHelper.StartsWith(ending, "&&"))
                        containsBitwiseAndNotOrXor = true;
                    else if (StringHelper.StartsWith(ending, '|') && !StringHelper.StartsWith(ending, "||"))
                        containsBitwiseAndNotOrXor = true;
                    else if (StringHelper.StartsWith(ending, '^'))
                        containsBitwiseAndNotOrXor = true;
                    else if (StringHelper.StartsWith(ending, '+') || StringHelper.StartsWith(ending, '-') || StringHelper.StartsWith(ending, '/') || StringHelper.StartsWith(ending, '*'))
                        containsArithmeticOperators = true;
                    else
                    {
                        // The two-character operators ">=" and "<=" are tested before '>' and '<'
                        // so the longer operator is taken. A "<<" leaves opChar empty.
                        string opChar;

                        if (StringHelper.StartsWith(ending, ">="))
                            opChar = ">=";
                        else if (StringHelper.StartsWith(ending, '>'))
                            opChar = ">";
                        else if (StringHelper.StartsWith(ending, "<="))
                            opChar = "<=";
                        else if (StringHelper.StartsWith(ending, '<') && !StringHelper.StartsWith(ending, "<<"))
                            opChar = "<";
                        else
                            opChar = "";

                        // A comparison counts only if a real token follows the operator. An empty
                        // token or Constants.NonOperandToken leaves the flag unset.
                        if (opChar.Length > 0)
                        {
                            int comparisonOpIndex = StringHelper.FindIndex(lineText, opChar, lastIndexOfPosition);
                            string partAfter = TypeNameHelper.GetNextToken(lineText, comparisonOpIndex + opChar.Length - 1, ScanOptions.None).Trim();

                            if (partAfter.Length > 0 && partAfter != Constants.NonOperandToken)
                                containsComparisonInequalities = true;
                        }
                    }
                }
            }

            // At most one flag can be true here, so at most one note is added per call.
            if (containsComparisonInequalities)
                Note.TryToAddNoteOnce(NoteKeys.ComparisonInvolvingNullableTypeInstances);

            if (containsArithmeticOperators)
            {
                Note.TryToAddNoteOnce(NoteKeys.ArithmeticOperationInvolvingNullableTypeInstances);
                return;
            }

            if (containsBitwiseAndNotOrXor)
                Note.TryToAddNoteOnce(NoteKeys.BitwiseOperationInvolvingNullableTypeInstances);
        }
    }

    /// <summary>
    /// Determines if the specified type name is a nullable type.
    /// </summary>
    /// <param name="typeName">The type name to analyze</param>
    /// <returns>Returns true if the type is nullable, false otherwise</returns>
    public static bool IsNullableType(string typeName)
    {
        // Only the bare names "Nullable" and "System.Nullable", plus "std.optional" for C++ input,
        // count as nullable. An empty name returns false. Type arguments are not part of typeName,
        // so callers strip them first.
        if (typeName.Length > 0)
        {
            // convert "::" to "."
            if (App.UsesDoubleColonQualifier)
                typeName = typeName.Replace("::", ".");

            // detect C#'s nullable types
            if (typeName == "Nullable" || typeName == "System.Nullable")
                return true;

            // detect the std::optional type
            if (App.IsCPlusPlusInput && typeName == "std.optional")
                return true;
        }

        return false;
    }

    /// <summary>
    /// Determine if the declaration is of a nullable type.
    /// </summary>
    /// <param name="declaration">The declaration to analyze</param>
    /// <returns>Returns true if the declaration is of a nullable type, false otherwise</returns>
    public static bool IsNullableDeclaration(string declaration)
    {
        string typeName;
        string typeArguments;
        string name;

        // ParseDeclaration splits the declaration into type name, type arguments and name. A
        // failed parse gives false.
        if (ParseDeclaration(declaration, out typeName, out typeArguments, out name, false, false) && IsNullableType(typeName))
            return true;

        return false;
    }

    /// <summary>
    /// Determine if the declaration is of a nullable type with a type argument.
    /// </summary>
    /// <param name="declaration">The declaration to analyze</param>
    /// <param name="typeArgument">The first type argument of the nullable type</param>
    /// <returns>Returns true if the declaration is of a nullable type with a type argument, false otherwise</returns>
    public static bool IsNullableDeclaration(string declaration, out string typeArgument)
    {
        typeArgument = "";

        string typeName;
        string typeArguments;
        string name;

        // This succeeds only when the nullable type carries type arguments. The first argument is
        // returned through typeArgument, which otherwise stays empty.
        if (ParseDeclaration(declaration, out typeName, out typeArguments, out name, false, false) && IsNullableType(typeName) && typeArguments.Length > 0)
        {
            typeArgument = GenericTypeHelper.GetTypeArgument(typeArguments, 0);

            return true;
        }

        return false;
    }

    /// <summary>
    /// Determine if the declaration is of a non-nullable type.
    /// </summary>
    /// <param name="declaration">The declaration to analyze</param>
    /// <returns>Returns true if the declaration is of a non-nullable type, false otherwise</returns>
    public static bool IsNonNullableDeclaration(string declaration)
    {
        string typeName;
        string typeArguments;
        string name;

        // An unparsable declaration returns false here too, so it counts as neither nullable nor
        // non-nullable.
        return ParseDeclaration(declaration, out typeName, out typeArguments, out name, false, false) && !IsNullableType(typeName);
    }

    /// <summary>
    /// Determine if the declaration is of a nullable type whose type argument is a pointer.
    /// </summary>
    /// <param name="declaration">The declaration to analyze</param>
    /// <returns>Returns true if the declaration is of a nullable pointer type, false otherwise</returns>
    public static bool IsNullablePointer(string declaration)
    {
        string typeName;
        string typeArguments;
        string name;

        // Only the first type argument of the nullable type is checked for being a pointer.
        return ParseDeclaration(declaration, out typeName, out typeArguments, out name, false, false) && IsNullableType(typeName) && IsPointerType(GenericTypeHelper.GetTypeArgument(typeArguments, 0));
    }

    /// <summary>
    /// Determine if the type is a nullable type whose type argument is a pointer.
    /// </summary>
    /// <param name="typeName">The type name to analyze</param>
    /// <param name="typeArguments">The type arguments of the type</param>
    /// <returns>Returns true if the type is a nullable pointer type, false otherwise</returns>
    public static bool IsNullablePointer(string typeName, string typeArguments)
    {
        // This is the same test as the declaration overload, applied to a name and argument list
        // already split apart.
        return IsNullableType(typeName) && IsPointerType(GenericTypeHelper.GetTypeArgument(typeArguments, 0));
    }

    /// <summary>
    /// Determine if the declaration is of a built-in value type or a nullable built-in value type.
    /// </summary>
    /// <param name="declaration">The declaration to analyze</param>
    /// <returns>Returns true if the declaration is of such a type, false otherwise</returns>
    public static bool IsBuiltInValueOrNullableDeclaration(string declaration)
    {
        string typeName;
        string typeArguments;
        string name;

        // After parsing, the type name and argument list go to IsBuiltInValueOrNullable.
        return ParseDeclaration(declaration, out typeName, out typeArguments, out name, false, false) && IsBuiltInValueOrNullable(typeName, typeArguments);
    }

    /// <summary>
    /// Determine if the type is a built-in value type or a nullable built-in value type.
    /// </summary>
    /// <param name="typeName">The type name to analyze</param>
    /// <param name="typeArguments">The type arguments of the type</param>
    /// <returns>Returns true if the type is such a type, false otherwise</returns>
    public static bool IsBuiltInValueOrNullable(string typeName, string typeArguments)
    {
        KeywordType keywordType;
        // The keyword type is discarded, leaving only the boolean result.
        return IsBuiltInValueOrNullable(typeName, typeArguments, out keywordType);
    }

    /// <summary>
    /// Determine if the type is a built-in value type or a nullable built-in value type.
    /// </summary>
    /// <param name="typeName">The type name to analyze</param>
    /// <param name="typeArguments">The type arguments of the type</param>
    /// <param name="keywordType">The keyword type of the underlying type</param>
    /// <returns>Returns true if the type is such a type, false otherwise</returns>
    public static bool IsBuiltInValueOrNullable(string typeName, string typeArguments, out KeywordType keywordType)
    {
        string underlyingType;

        // A type with arguments qualifies only if it is a nullable wrapper, and then its first
        // argument is tested. Any other generic type returns false with KeywordType.None. A type
        // without arguments is tested by its own name.
        if (typeArguments.Length > 0)
        {
            if (IsNullableType(typeName))
                underlyingType = GenericTypeHelper.GetTypeArgument(typeArguments, 0);
            else
            {
                keywordType = KeywordType.None;
                return false;
            }
        }
        else
            underlyingType = typeName;

        // IsBuiltInValueType decides the result and sets keywordType for both the plain and
        // unwrapped cases.
        return IsBuiltInValueType(underlyingType, out keywordType);
    }

    /// <summary>
    /// Determine if the type is a boolean type or a nullable boolean type.
    /// </summary>
    /// <param name="typeName">The type name to analyze</param>
    /// <param name="typeArguments">The type arguments of the type</param>
    /// <returns>Returns true if the type is a boolean or nullable boolean type, false otherwise</returns>
    public static bool IsBooleanOrNullableBoolean(string typeName, string typeArguments)
    {
        string underlyingType;

        // Unwraps a nullable exactly as IsBuiltInValueOrNullable does; any other generic type
        // returns false.
        if (typeArguments.Length > 0)
        {
            if (IsNullableType(typeName))
                underlyingType = GenericTypeHelper.GetTypeArgument(typeArguments, 0);
            else
                return false;
        }
        else
            underlyingType = typeName;

        // Matches only when the unwrapped name maps to KeywordType.Boolean.
        return GetKeywordType(underlyingType) == KeywordType.Boolean;
    }

    /// <summary>
    /// Determine if the type is a char type or a nullable char type.
    /// </summary>
    /// <param name="typeName">The type name to analyze</param>
    /// <param name="typeArguments">The type arguments of the type</param>
    /// <returns>Returns true if the type is a char or nullable char type, false otherwise</returns>
    public static bool IsCharOrNullableChar(string typeName, string typeArguments)
    {
        string underlyingType;

        // Uses the same unwrapping rules as the boolean check. A non-nullable generic type returns
        // false.
        if (typeArguments.Length > 0)
        {
            if (IsNullableType(typeName))
                underlyingType = GenericTypeHelper.GetTypeArgument(typeArguments, 0);
            else
                return false;
        }
        else
            underlyingType = typeName;

        // Matches only when the unwrapped name maps to KeywordType.Char.
        return GetKeywordType(underlyingType) == KeywordType.Char;
    }
}
