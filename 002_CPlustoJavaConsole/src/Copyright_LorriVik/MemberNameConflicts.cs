/*
 * Resolves clashes between C# member names and the Java names they map to, and rewrites uses of
 * overloaded C# operators into Java method calls. The MemberNameConflicts checks read the shared
 * SymbolTable and ConversionContext singletons and report through two out values: skip, which
 * tells the caller to leave the name alone, and conflict, which names a kind of clash. Some paths
 * rename an existing symbol directly instead. An OperatorOverload records one operator and the
 * method name it maps to. Its ConvertUsage edits one source line in place around a variable that
 * occupies startIndex to endIndex, and it may insert a follow-up line into lines and advance
 * lineIndex.
 */
using System;
using System.Collections.Generic;
using Copyright_LorriVik.Converters.Shared;
using Copyright_LorriVik.Converters.CSClasses.Shared;
using Copyright_LorriVik.Converters.JavaClasses.Shared;
using Copyright_LorriVik.CSClasses.General;
using Copyright_LorriVik.CSClasses.Shared;

namespace Copyright_LorriVik
{
    internal static partial class MemberNameConflicts
    {
        /// <summary>
        /// Returns true only when the enclosing type has a mapped Java name equal to name, ignoring
        /// a leading '@' verbatim prefix on either side. An empty current type name gives false.
        /// </summary>
        private static bool IsCurrentTypeName(string name)
        {
            string typeName = ConversionContext.Instance.GetCurrentTypeName();
            if (typeName.Length == 0) {
                return false;
            }
            string javaName;
            NameMapper.TryGetJavaName(typeName, out javaName);
            if (javaName.Length > 0 && name.TrimStart('@') == javaName.TrimStart('@')) {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Returns true when outerTypeName has a nested type called name and that type keeps the
        /// same name after NameMapper. For example, outer Shape and name Kind look up "Shape.Kind".
        /// If Kind maps to a different Java name, the nested type no longer collides and the result
        /// is false.
        /// </summary>
        private static bool IsNestedTypeName(string name, string outerTypeName)
        {
            if (SymbolTable.Instance.ContainsType(outerTypeName + "." + name)) {
                string mappedName, javaName;
                if (NameMapper.TryGetJavaName(name, out javaName)) {
                    mappedName = javaName;
                } else {
                    mappedName = name;
                }
                if (name.TrimStart('@') == mappedName.TrimStart('@')) {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// An override always counts as taken, because its name must match the base member.
        /// Otherwise the name is taken only if it is inherited through the current type's base
        /// types.
        /// </summary>
        public static bool IsMemberNameTaken(string name, IReadOnlyList<ParameterSymbol> parameters, bool isOverride)
        {
            if (isOverride) {
                return true;
            }
            bool isMethod, isStatic;
            if (SymbolTable.Instance.IsInheritedMember(name, ConversionContext.Instance.CurrentTypeFullName, ConversionContext.Instance.BaseTypeNames, out isMethod, out isStatic)) {
                return true;
            }
            return false;
        }
        /// <summary>
        /// conflict is always None here. skip is set when a non-empty targetName is a namespace, an
        /// enum constant according to IsEnumConstant(memberName, targetName), a local variable or a
        /// field. An empty targetName leaves skip false.
        /// </summary>
        public static void CheckTypeMemberName(string memberName, string targetName, out NameConflict conflict, out bool skip)
        {
            skip = false;
            conflict = NameConflict.None;
            if (targetName.Length > 0) {
                if (SymbolTable.Instance.IsNamespace(targetName)) {
                    skip = true;
                    return;
                }
                if (SymbolTable.Instance.IsEnumConstant(memberName, targetName)) {
                    skip = true;
                    return;
                }
                if (SymbolTable.Instance.IsLocalVariable(targetName)) {
                    skip = true;
                    return;
                }
                if (SymbolTable.Instance.IsField(targetName)) {
                    skip = true;
                }
            }
        }
        /// <summary>
        /// A non-empty targetName is tested for clashes that only set skip or rename an existing
        /// method. An empty targetName checks memberName itself against nested types, fields and
        /// inherited methods, and either renames the clashing symbol or reports a conflict. Each
        /// check returns on its first match, so reordering the checks changes which rule wins.
        /// </summary>
        public static void CheckMethodName(string memberName, string targetName, bool isOverride, bool isVirtual, bool isAbstract, IReadOnlyList<ParameterSymbol> parameters, string outerTypeName
            , out NameConflict conflict, out bool skip)
        {
            conflict = NameConflict.None;
            skip = false;
            if (targetName.Length > 0) {
                // A target equal to the enclosing type's Java name is skipped unless
                // PreserveMemberNames is set.
                if (!App.PreserveMemberNames && IsCurrentTypeName(targetName)) {
                    skip = true;
                    return;
                }
                if (IsNestedTypeName(targetName, outerTypeName)) {
                    skip = true;
                    return;
                }
                MethodSymbol method;
                // A method already declared under the target name with the same parameter list is
                // a real collision, and the outcome depends on the new method's modifiers.
                if (SymbolTable.Instance.IsDeclaredMethod(targetName, out method)) {
                    if (SymbolTable.Instance.ParametersMatch(parameters, method.Parameters)) {
                        if (isOverride) {
                            skip = true;
                            return;
                        }
                        // A virtual or abstract method wins over an existing method that is
                        // neither virtual nor override. That method is renamed with the
                        // MethodSameNameAsChangedMethodName reason, and skip stays false. If the
                        // existing method is itself virtual or override, nothing is changed and
                        // skip also stays false.
                        if (isVirtual | isAbstract) {
                            if (!method.IsVirtual && !method.IsOverride) {
                                method.Rename(NameConflict.MethodSameNameAsChangedMethodName, isOverride);
                                return;
                            }
                        }
                        else {
                            // A plain method that collides with an existing method of the same
                            // signature is skipped.
                            skip = true;
                            return;
                        }
                    }
                }
                else if (SymbolTable.Instance.IsInheritedMethod(targetName, out method) && memberName != method.DeclaringType.Name && SymbolTable.Instance.ParametersMatch(parameters, method.Parameters)) {
                    // This branch is reached for an inherited method with matching parameters
                    // whose declaring type's name differs from memberName. The override, virtual
                    // and plain rules above apply, but the inherited method is renamed with the
                    // parameterless Rename.
                    if (isOverride) {
                        skip = true;
                        return;
                    }
                    if (isVirtual | isAbstract) {
                        if (!method.IsVirtual && !method.IsOverride) {
                            method.Rename();
                            return;
                        }
                    }
                    else {
                        skip = true;
                        return;
                    }
                }
            }
            else {
                // With an empty target, a member named after a nested type of outerTypeName is
                // reported as MemberNamedSameAsNestedType and nothing is renamed.
                if (IsNestedTypeName(memberName, outerTypeName)) {
                    conflict = NameConflict.MemberNamedSameAsNestedType;
                    return;
                }
                FieldSymbol field;
                // A field with the same name is renamed in place of the method, unless
                // PreserveMemberNames is set.
                if (!App.PreserveMemberNames && SymbolTable.Instance.IsField(memberName, out field)) {
                    field.Rename();
                    return;
                }
                MethodSymbol inheritedMethod;
                if (SymbolTable.Instance.IsInheritedMethod(memberName, out inheritedMethod) && SymbolTable.Instance.ParametersMatch(parameters, inheritedMethod.Parameters)) {
                    // A private inherited method with the same signature is renamed whatever the
                    // new method's modifiers are.
                    if (inheritedMethod.IsPrivate) {
                        inheritedMethod.Rename();
                        return;
                    }
                    if (isVirtual | isAbstract) {
                        if (!inheritedMethod.IsVirtual && !inheritedMethod.IsOverride) {
                            inheritedMethod.Rename();
                            return;
                        }
                    }
                    else {
                        // When the new method is plain, a virtual or override inherited method is
                        // left alone and the clash is reported as
                        // MethodSameNameAsChangedMethodName. Any other inherited method is
                        // renamed.
                        if (inheritedMethod.IsVirtual || inheritedMethod.IsOverride) {
                            conflict = NameConflict.MethodSameNameAsChangedMethodName;
                            return;
                        }
                        inheritedMethod.Rename();
                    }
                }
            }
        }
        /// <summary>
        /// Follows the same two-path shape as CheckMethodName, but for fields. keepName only
        /// matters when the target already names a field.
        /// </summary>
        public static void CheckFieldName(string memberName, string targetName, bool keepName, string outerTypeName, out NameConflict conflict, out bool skip)
        {
            conflict = NameConflict.None;
            skip = false;
            if (targetName.Length > 0) {
                if (!App.PreserveMemberNames && IsCurrentTypeName(targetName)) {
                    skip = true;
                    return;
                }
                if (IsNestedTypeName(targetName, outerTypeName)) {
                    skip = true;
                    return;
                }
                // Local variables and nested types block the target in every mode. Declared and
                // inherited method names block it only while PreserveMemberNames is off.
                if (SymbolTable.Instance.IsLocalVariable(targetName)) {
                    skip = true;
                    return;
                }
                if (!App.PreserveMemberNames && SymbolTable.Instance.IsDeclaredMethod(targetName)) {
                    skip = true;
                    return;
                }
                FieldSymbol field;
                if (SymbolTable.Instance.IsField(targetName, out field)) {
                    // An existing private field with the target name is renamed out of the way,
                    // and skip stays false. When keepName is set or the existing field is not
                    // private, this field is skipped instead.
                    if (!keepName && field.IsPrivate) {
                        field.Rename();
                        return;
                    }
                    skip = true;
                    return;
                }
                if (!App.PreserveMemberNames && SymbolTable.Instance.IsInheritedMethod(targetName)) {
                    skip = true;
                    return;
                }
            }
            else {
                if (IsNestedTypeName(memberName, outerTypeName)) {
                    conflict = NameConflict.MemberNamedSameAsNestedType;
                    return;
                }
                FieldSymbol existingField;
                // An existing field with the same name is renamed, and conflict stays None.
                if (SymbolTable.Instance.IsField(memberName, out existingField)) {
                    existingField.Rename();
                }
            }
        }
    }
    internal sealed partial class OperatorOverload
    {
        /// <summary>
        /// Only the cast constructor sets this. ConvertUsage uses it to find the "(Type)" text just
        /// before the variable.
        /// </summary>
        private readonly string _castTypeName;
        public OperatorType OperatorKind { get; }
        public TypeKind CastTypeKind { get; }
        public string MethodName { get; }
        /// <summary>
        /// The method name is looked up from the operator kind through OperatorNames.
        /// </summary>
        public OperatorOverload(OperatorType operatorKind)
        {
            OperatorKind = operatorKind;
            MethodName = OperatorNames.GetMethodName(OperatorKind);
        }
        /// <summary>
        /// Describes an explicit conversion to castTypeName. The method name is derived from the
        /// cast type, and CastTypeKind is resolved by TypeAnalyzer.
        /// </summary>
        public OperatorOverload(string castTypeName)
        {
            OperatorKind = OperatorType.OpExplicitCast;
            MethodName = OperatorNames.GetCastMethodName(castTypeName);
            _castTypeName = castTypeName;
            CastTypeKind = TypeAnalyzer.GetTypeKind(castTypeName);
        }
        /// <summary>
        /// Uses methodName exactly as given, with no lookup.
        /// </summary>
        public OperatorOverload(OperatorType operatorKind, string methodName)
        {
            OperatorKind = operatorKind;
            MethodName = methodName;
        }
        /// <summary>
        /// Rewrites one occurrence of variableName, at startIndex to endIndex in line, where this
        /// overload's operator is applied to it. Binary operators become a call on the left operand
        /// with the right operand as argument. Prefix unary operators and casts become a
        /// parameterless call, and postfix ++ or -- may move to a line of its own. Several paths
        /// then reset startIndex and endIndex to where the variable now sits, so the caller can
        /// keep scanning.
        /// </summary>
        public void ConvertUsage(ref string line, string typeName, string variableName, bool inStatement, out bool changed, List<OperatorOverload> overloads, List<string> lines
            , ref int lineIndex, ref int startIndex, ref int endIndex)
        {
            changed = false;
            string symbol, methodName;
            // Compound assignments, dereference and indirection are left as written.
            switch (OperatorKind) {
                case OperatorType.OpAdditionAssignment:
                case OperatorType.OpSubtractionAssignment:
                case OperatorType.OpMultiplyAssignment:
                case OperatorType.OpDivisionAssignment:
                case OperatorType.OpExclusiveOrAssignment:
                case OperatorType.OpModulusAssignment:
                case OperatorType.OpBitwiseAndAssignment:
                case OperatorType.OpBitWiseOrAssignment:
                case OperatorType.OpLeftShiftAssignment:
                case OperatorType.OpRightShiftAssignment:
                    return;
                case OperatorType.OpDereference:
                case OperatorType.OpIndirection:
                    return;
            }
            // Take the line "x = (T)v;" with v at startIndex. The text from "(" up to endIndex
            // becomes "v." + MethodName + "()". Nothing changes if the cast text is not directly
            // before the variable.
            if (OperatorKind == OperatorType.OpExplicitCast) {
                if (startIndex > 0) {
                    string castText = "(" + _castTypeName + ")";
                    if (TextHelper.IsPrecededBy(line, startIndex - 1, castText, true, true)) {
                        int castStart = CodeStringHelper.LastIndexOfCode(line, castText, startIndex - 1);
                        line = CodeStringHelper.ReplaceRange(line, castStart, endIndex - castStart, variableName + "." + MethodName + "()");
                    }
                }
                return;
            }
            symbol = OperatorNames.GetOperatorSymbol(OperatorKind);
            methodName = MethodName;
            // The emitted call uses the name after AdjustMethodName with typeName, which may
            // differ from MethodName.
            methodName = MethodNaming.AdjustMethodName(methodName, typeName);
            switch (OperatorKind) {
                case OperatorType.OpEquality:
                case OperatorType.OpInequality:
                case OperatorType.OpGreaterThan:
                case OperatorType.OpLessThan:
                case OperatorType.OpGreaterThanOrEqual:
                case OperatorType.OpLessThanOrEqual:
                case OperatorType.OpLogicalAnd:
                case OperatorType.OpLogicalOr:
                case OperatorType.OpAddition:
                case OperatorType.OpDivision:
                case OperatorType.OpMultiply:
                case OperatorType.OpSubtraction:
                case OperatorType.OpModulus:
                case OperatorType.OpLeftShift:
                case OperatorType.OpRightShift:
                case OperatorType.OpExclusiveOr:
                case OperatorType.OpBitwiseOr:
                case OperatorType.OpBitwiseAnd:
                    // Binary operators apply only when the variable is the left operand, that is,
                    // when the symbol is the next token after endIndex.
                    if (CodeStringHelper.StartsWithToken(line.Substring(endIndex).TrimStart(), symbol)) {
                        bool convert = true;
                        switch (OperatorKind) {
                            case OperatorType.OpLogicalAnd:
                            case OperatorType.OpLogicalOr:
                            case OperatorType.OpAddition:
                            case OperatorType.OpSubtraction:
                            case OperatorType.OpMultiply:
                            case OperatorType.OpDivision:
                            case OperatorType.OpModulus:
                            case OperatorType.OpLeftShift:
                            case OperatorType.OpRightShift:
                            case OperatorType.OpExclusiveOr:
                            case OperatorType.OpBitwiseOr:
                            case OperatorType.OpBitwiseAnd:
                                // Arithmetic, logical and bitwise operators are first offered to
                                // TryConvertBinaryOperator. If it rewrites the line, that result
                                // is final.
                                if (ExpressionConverter.TryConvertBinaryOperator(ref line, variableName, symbol, endIndex)) {
                                    return;
                                }
                                break;
                        }
                        // The text after the variable may begin a longer operator. So > followed
                        // by >> or >=, < followed by <<, <= or <>, + followed by ++ and - followed
                        // by -- are not converted.
                        if (convert && OperatorKind == OperatorType.OpGreaterThan) {
                            if (TextHelper.IsFollowedBy(line, endIndex, ">>", true, true) || TextHelper.IsFollowedBy(line, endIndex, ">=", true, true)) {
                                convert = false;
                            }
                        } else if (convert && OperatorKind == OperatorType.OpLessThan) {
                            if (TextHelper.IsFollowedBy(line, endIndex, "<<", true, true) || TextHelper.IsFollowedBy(line, endIndex, "<=", true, true) || TextHelper.IsFollowedBy(line, endIndex, "<>", true, true)) {
                                convert = false;
                            }
                        }
                        else if (convert && OperatorKind == OperatorType.OpAddition) {
                            if (TextHelper.IsFollowedBy(line, endIndex, "++", true, true)) {
                                convert = false;
                            }
                        } else if (convert && OperatorKind == OperatorType.OpSubtraction) {
                            if (TextHelper.IsFollowedBy(line, endIndex, "--", true, true)) {
                                convert = false;
                            }
                        }
                        if (convert) {
                            int operandStart = CodeStringHelper.IndexOfCode(line, symbol, endIndex) + symbol.Length;
                            bool dereferenced;
                            // A '*' in front of the right operand is removed and remembered, so "a
                            // + *p" passes p as the argument.
                            if (operandStart < line.Length && TextHelper.NextNonSpaceChar(line, operandStart) == '*') {
                                int starIndex = line.IndexOf('*', operandStart);
                                line = line.Remove(starIndex, 1);
                                dereferenced = true;
                            } else {
                                dereferenced = false;
                            }
                            string operand = ExpressionConverter.GetOperand(line, operandStart - 1, OperandOptions.None);
                            // No call is made when the operand is empty, or for + when the operand
                            // is a string expression, so string concatenation stays as written.
                            if (!((OperatorKind == OperatorType.OpAddition && TypeAnalyzer.IsStringExpression(operand.Trim())) || operand.Length <= 0)) {
                                // After a '*' is removed, parentheses around the whole operand are
                                // stripped from both operand and line. The length check requires
                                // the first '(' to match a ')' at the operand's end, so "(a)+(b)"
                                // is not treated as one group. The close paren is removed first so
                                // that openIndex still points at the open paren.
                                if (dereferenced && TextHelper.IsFollowedBy(operand, 0, '(', true) && TextHelper.IsPrecededBy(operand, operand.Length - 1, ')', true)) {
                                    int openIndex = line.IndexOf('(', operandStart - 1);
                                    int closeIndex = BracketMatcher.FindClosingParenthesis(line, openIndex);
                                    if (1 + closeIndex - openIndex == operand.Trim().Length) {
                                        int firstParen = operand.IndexOf('(');
                                        int lastParen = operand.LastIndexOf(')');
                                        operand = operand.Remove(lastParen, 1);
                                        operand = operand.Remove(firstParen, 1);
                                        line = line.Remove(closeIndex, 1);
                                        line = line.Remove(openIndex, 1);
                                    }
                                }
                                // Comparisons with null stay as operators, so "a == null" remains
                                // a plain reference test.
                                if (!((OperatorKind == OperatorType.OpEquality || OperatorKind == OperatorType.OpInequality) && operand.Trim() == "null")) {
                                    // The span from startIndex through the operand's last
                                    // character is replaced. For "a + b" with a at 0, the result
                                    // is "a.M(b)", where M is the adjusted method name.
                                    int operandEnd = CodeStringHelper.IndexOfCode(line, operand, operandStart) + operand.Length - 1;
                                    string call = variableName + "." + methodName + "(" + operand.Trim() + ")";
                                    line = CodeStringHelper.ReplaceRange(line, startIndex, 1 + operandEnd - startIndex, call);
                                    // Operators applied to the new call text are converted
                                    // recursively unless SkipNestedOperatorConversion is set. If
                                    // that moves the call's start, startIndex shifts by the same
                                    // amount. The variable is then searched for forward from
                                    // startIndex, or failing that backward from the previous
                                    // start, and endIndex is reset to its end.
                                    if (!App.SkipNestedOperatorConversion) {
                                        int callStart = startIndex;
                                        int callEnd = startIndex + call.Length;
                                        int originalStart = callStart;
                                        OperatorNames.ConvertOperatorUsages(ref line, call, typeName, overloads, lines, inStatement, out changed, ref lineIndex, ref callStart, ref callEnd);
                                        if (originalStart != callStart) {
                                            startIndex = startIndex + (callStart - originalStart);
                                        }
                                        int previousStart = startIndex;
                                        startIndex = TextHelper.IndexOfWord(line, variableName, startIndex, true);
                                        if (startIndex == -1) {
                                            startIndex = TextHelper.LastIndexOfWord(line, variableName, previousStart, true);
                                        }
                                        endIndex = startIndex + variableName.Length;
                                    }
                                }
                            }
                        }
                    }
                    return;
                case OperatorType.OpDecrement:
                case OperatorType.OpIncrement:
                case OperatorType.OpLogicalNot:
                case OperatorType.OpOnesComplement:
                case OperatorType.OpUnaryNegation:
                case OperatorType.OpUnaryPlus:
                    break;
                default:
                    return;
            }
            // In prefix form the symbol sits directly before the variable. A following '.' or '['
            // means the operator applies to a member or element access, not to the variable, so
            // the text is left unchanged.
            if (TextHelper.IsPrecededBy(line, startIndex - 1, symbol, true, true)) {
                char nextChar = TextHelper.NextNonSpaceChar(line, endIndex);
                switch (nextChar) {
                    case '.':
                    case '[':
                        return;
                }
                // A '+' that belongs to "++", or a '-' that belongs to "--", is handled by the
                // increment or decrement overload, not here.
                if (OperatorKind == OperatorType.OpUnaryPlus) {
                    if (TextHelper.IsPrecededBy(line, startIndex - 1, "++", true, true)) {
                        return;
                    }
                }
                else if (OperatorKind == OperatorType.OpUnaryNegation) {
                    if (TextHelper.IsPrecededBy(line, startIndex - 1, "--", true, true)) {
                        return;
                    }
                }
                int operatorStart = CodeStringHelper.LastIndexOfCode(line, symbol, startIndex);
                // For + and -, a letter, digit, '_', ')' or ']' before the symbol marks it as
                // binary, as in "x - v", so it is not converted as unary.
                if (OperatorKind == OperatorType.OpUnaryNegation || OperatorKind == OperatorType.OpUnaryPlus) {
                    if (operatorStart > 0) {
                        char previousChar = TextHelper.PreviousNonSpaceChar(line, operatorStart - 1);
                        if (CharHelper.IsIdentifierLetter(previousChar) || Char.IsDigit(previousChar) || previousChar == '_' || previousChar == ')' || previousChar == ']') {
                            return;
                        }
                    }
                }
                // For example, "-v" becomes "v.M()", and both indices move to the variable inside
                // the call.
                line = CodeStringHelper.ReplaceRange(line, operatorStart, endIndex - operatorStart, variableName + "." + methodName + "()");
                startIndex = TextHelper.IndexOfWord(line, variableName, operatorStart, true);
                endIndex = startIndex + variableName.Length;
            } else if (OperatorKind == OperatorType.OpDecrement || OperatorKind == OperatorType.OpIncrement) {
                if (TextHelper.IsFollowedBy(line, endIndex, symbol, true, true) && lines != null) {
                    int operatorIndex = CodeStringHelper.IndexOfCode(line, symbol, endIndex);
                    // A statement that is only "v++;" is replaced by "v.M();" keeping the line's
                    // indentation.
                    if (line.Remove(operatorIndex, symbol.Length).Trim().TrimEnd(';') == variableName) {
                        line = TextHelper.GetIndentation(line) + variableName + "." + methodName + "();";
                        return;
                    }
                    else {
                        int operatorEnd;
                        // In a for header, a ';' before the variable marks the iterator clause,
                        // and "v++" there is replaced in place.
                        if (TextHelper.IsFollowedBy(line, 0, "for", true, true) && TextHelper.PreviousNonSpaceChar(line, startIndex - 1) == ';') {
                            operatorEnd = operatorIndex + symbol.Length;
                            line = CodeStringHelper.ReplaceRange(line, startIndex, operatorEnd - startIndex, variableName + "." + methodName + "()");
                            return;
                        }
                        string trimmed = line.TrimStart();
                        // Inside if, else if, while or for conditions the call is not moved. A
                        // conversion note is recorded and the line stays unchanged.
                        if (TextHelper.IsFollowedBy(trimmed, 0, "if", false, true) || TextHelper.IsFollowedBy(trimmed, 0, "else if", false, true) || TextHelper.IsFollowedBy(trimmed, 0, "while", false, true) || TextHelper.IsFollowedBy(trimmed, 0, "for", false, true)) {
                            ConversionNotes.AddNote(NoteType.CallsToPostIncrementAndPostIncrementInControlStatements);
                        } else {
                            // Elsewhere the operator is removed and the call goes on the next
                            // line, so it runs after the statement has used the current value.
                            // lineIndex advances to the inserted line, and that line is indented
                            // with IndentUnit alone.
                            lineIndex = lineIndex + 1;
                            int insertIndex = lineIndex;
                            line = line.Remove(operatorIndex, symbol.Length);
                            string newLine = TextHelper.IndentUnit + variableName + "." + methodName + "();";
                            lines.Insert(insertIndex, newLine);
                        }
                    }
                }
            }
        }
    }
}
