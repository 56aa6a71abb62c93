/*
 * Rewrites C++ operator-overload declarations and operator uses, one source line at a time, into
 * named method declarations and method calls. GetOperatorType sorts a declaration line into a
 * _g874 value by string matching. ConvertOperatorDeclaration then either rewrites an explicit
 * conversion into a method named by GetCastMethodName, or swaps the "operator <symbol>" text (from
 * GetOperatorSymbol) for the name from GetOperatorMethodName. ConvertOperatorUsages takes one
 * occurrence of a variable at positions start..end, strips redundant parentheses and pointer stars
 * around it, then hands the line to each _g883 overload in fixed groups. The line and the start,
 * end and offset positions are passed by reference, so each step works on the text and positions
 * left by the step before.
 */
using System;
using System.Collections.Generic;

internal static partial class OperatorConverter
{
    /// <summary>
    /// Rewrites a declaration line in place; the line is left untouched when GetOperatorType
    /// reports OpNotConverted.
    /// </summary>
    public static void ConvertOperatorDeclaration(ref string line)
    {
        _g874 operatorType = GetOperatorType(line);
        if (operatorType == _g874.OpNotConverted)
        {
            return;
        }

        // Explicit conversions take their own path because the target type, not a symbol, decides
        // the new method name.
        if (operatorType == _g874.OpExplicitCast)
        {
            // The line is rewritten here with the "explicit " keyword and an empty string before
            // any position is searched, so all indexes below come from the rewritten text.
            line = _g2940._g2985(line, "explicit ", "", false, true);
            
            int operatorIndex = Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(line, "operator ");
            // Skips "operator" plus the single space after it. For "operator int()" at index 0,
            // typeStart is 9, parenIndex is 12 and targetType is "int".
            int typeStart = operatorIndex + "operator".Length + 1;
            int parenIndex = line.IndexOf('(', typeStart);
            // Only a conversion whose parentheses hold no text is rewritten; any other explicit
            // line leaves this method after the keyword rewrite above.
            if (_g222._g228(line, parenIndex).Length == 0)
            {
                string targetType = line.Substring(typeStart, parenIndex - typeStart);
                string methodName = GetCastMethodName(targetType);
                // Replaces the span from "operator" up to, but not including, the '(' with the
                // type and the cast method name, so "operator int()" becomes "int " plus
                // GetCastMethodName("int") followed by "()".
                line = Copyright_LorriVik_g2916._g2918(line, operatorIndex, parenIndex - operatorIndex, targetType + " " + methodName);
                return;
            }
        }
        else
        {
            // For every other kind, the method name is taken from the type and then passed through
            // _g585 together with the value from _g3939._g3940._g2765().
            string methodName = GetOperatorMethodName(operatorType);
            methodName = _g585.Copyright_LorriVik_g606(methodName, _g3939._g3940._g2765());
            // String.Replace changes every occurrence of "operator " plus the symbol. For
            // OpFunctorMethod the symbol is "()", so the whole "operator ()" text is replaced and
            // the parameter list after it stays.
            line = line.Replace("operator " + GetOperatorSymbol(operatorType), methodName);
        }
    }

    /// <summary>
    /// Classifies a line that declares an operator. The order of the checks matters because many
    /// symbols are prefixes of others. It returns OpNotConverted when nothing matches.
    /// </summary>
    public static _g874 GetOperatorType(string line)
    {
        // The call operator is tested first, so the "operator ()" test in the next branch never
        // decides the result.
        if (line.Contains("operator ()"))
        {
            return _g874.OpFunctorMethod;
        }
        else if (line.Contains("operator ,") || line.Contains("operator ()") || line.Contains("operator delete") || line.Contains("operator new"))
        {
            return _g874.OpNotConverted;
        }

        // The search for the opening parenthesis starts at the "operator" keyword, so parentheses
        // earlier in the line, such as in a return type, are ignored.
        int operatorIndex = Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(line, "operator");
        int parenIndex = line.IndexOf('(', operatorIndex);
        // A '=' just before the parameter list marks an assignment-style operator. The character
        // in front of that '=' then chooses the kind: in "operator +=(", '+' gives
        // OpAdditionAssignment.
        if (_g2940._g3007(line, parenIndex - 1) == '=')
        {
            // LastIndexOf finds the real position of that '=', which the switch needs to look at
            // the character in front of it.
            int equalsIndex = line.LastIndexOf('=', parenIndex - 1);
            switch (line[equalsIndex - 1])
            {
                case '+':
                    return _g874.OpAdditionAssignment;
                case '-':
                    return _g874.OpSubtractionAssignment;
                case '*':
                    return _g874.OpMultiplyAssignment;
                case '/':
                    return _g874.OpDivisionAssignment;
                case '|':
                    return _g874.OpBitWiseOrAssignment;
                case '&':
                    return _g874.OpBitwiseAndAssignment;
                case '^':
                    return _g874.OpExclusiveOrAssignment;
                case '%':
                    return _g874.OpModulusAssignment;
                default:
                    // Shift assignments have a two-character symbol, so they are matched as a
                    // string ending at the character before the '='.
                    if (_g2940._g2969(line, equalsIndex - 1, "<<", false, true))
                    {
                        return _g874.OpLeftShiftAssignment;
                    }
                    else if (_g2940._g2969(line, equalsIndex - 1, ">>", false, true))
                    {
                        return _g874.OpRightShiftAssignment;
                    }
                    // Unmatched cases leave the switch and fall through to the checks below. For
                    // "operator ==(", "operator <=(" or "operator >=(", the character before the
                    // last '=' is '=', '<' or '>', so equality and relational operators are still
                    // found later. Plain "operator =" also falls through.
                    break;
            }
        }
        else if (line.Contains("operator &&"))
        {
            return _g874.OpLogicalAnd;
        }
        else if (line.Contains("operator ||"))
        {
            return _g874.OpLogicalOr;
        }
        else if (line.Contains("operator ->"))
        {
            return _g874.OpDereference;
        }

        // Longer symbols are tested before their prefixes: "!=" before "!", "<=>" before "<="
        // before "<", and ">=" before ">". Compound assignments such as "<<=" were already caught
        // by the '=' test above.
        if (line.Contains("operator =="))
        {
            return _g874.OpEquality;
        }
        else if (line.Contains("operator !="))
        {
            return _g874.OpInequality;
        }
        else if (line.Contains("operator !"))
        {
            return _g874.OpLogicalNot;
        }
        else if (line.Contains("operator ~"))
        {
            return _g874.OpOnesComplement;
        }
        else if (line.Contains("operator ++"))
        {
            return _g874.OpIncrement;
        }
        else if (line.Contains("operator --"))
        {
            return _g874.OpDecrement;
        }
        else if (line.Contains("operator %"))
        {
            return _g874.OpModulus;
        }
        else if (line.Contains("operator &"))
        {
            return _g874.OpBitwiseAnd;
        }
        else if (line.Contains("operator |"))
        {
            return _g874.OpBitwiseOr;
        }
        else if (line.Contains("operator ^"))
        {
            return _g874.OpExclusiveOr;
        }
        else if (line.Contains("operator /"))
        {
            return _g874.OpDivision;
        }
        else if (line.Contains("operator <<"))
        {
            return _g874.OpLeftShift;
        }
        else if (line.Contains("operator <=>"))
        {
            // The three-way comparison has no converted form, and it must be caught here before
            // "operator <=" would match its first two characters.
            return _g874.OpNotConverted;
        }
        else if (line.Contains("operator <="))
        {
            return _g874.OpLessThanOrEqual;
        }
        else if (line.Contains("operator <"))
        {
            return _g874.OpLessThan;
        }
        else if (line.Contains("operator >>"))
        {
            return _g874.OpRightShift;
        }
        else if (line.Contains("operator >="))
        {
            return _g874.OpGreaterThanOrEqual;
        }
        else if (line.Contains("operator >"))
        {
            return _g874.OpGreaterThan;
        }
        else
        {
            // The '*', '+' and '-' symbols each have a unary and a binary form, so the text
            // between the parentheses decides which one applies.
            int starIndex = Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(line, "operator *");
            if (starIndex > -1)
            {
                parenIndex = line.IndexOf('(', starIndex);
                string starArguments = _g222._g228(line, parenIndex);
                // An empty parameter list marks the unary form. Exactly one comma-separated
                // parameter marks the binary member form. With any other count this test falls
                // through to the '+' and '-' checks.
                if (starArguments.Length == 0)
                {
                    return _g874.OpIndirection;
                }
                else if (_g2940.Copyright_LorriVik_g2986(starArguments, ',', false).Length == 1)
                {
                    return _g874.OpMultiply;
                }
            }

            int plusIndex = Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(line, "operator +");
            if (plusIndex > -1)
            {
                parenIndex = line.IndexOf('(', plusIndex);
                // The '+' and '-' checks read their parameters through _g222._g227, while the '*'
                // check above uses _g222._g228.
                string plusArguments = _g222._g227(line, parenIndex);
                if (plusArguments.Length == 0)
                {
                    return _g874.OpUnaryPlus;
                }
                else if (_g2940.Copyright_LorriVik_g2986(plusArguments, ',', false).Length == 1)
                {
                    return _g874.OpAddition;
                }
            }

            int minusIndex = Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(line, "operator -");
            if (minusIndex > -1)
            {
                parenIndex = line.IndexOf('(', minusIndex);
                string minusArguments = _g222._g227(line, parenIndex);
                if (minusArguments.Length == 0)
                {
                    return _g874.OpUnaryNegation;
                }
                else if (_g2940.Copyright_LorriVik_g2986(minusArguments, ',', false).Length == 1)
                {
                    return _g874.OpSubtraction;
                }
            }
        }

        // Checked last, so a line containing "explicit" only becomes OpExplicitCast when no symbol
        // test above has matched.
        if (_g2940.Copyright_LorriVik_g2991(line, "explicit", 0, true) > -1)
        {
            return _g874.OpExplicitCast;
        }

        return _g874.OpNotConverted;
    }

    /// <summary>
    /// Gives the C++ symbol text for a kind. Both OpSubtraction and OpUnaryNegation map to "-", and
    /// both OpAddition and OpUnaryPlus map to "+", so the symbol alone cannot recover the kind.
    /// </summary>
    public static string GetOperatorSymbol(_g874 operatorType)
    {
        switch (operatorType)
        {
            case _g874.OpAddition:
                return "+";

            case _g874.OpBitwiseAnd:
                return "&";

            case _g874.OpBitwiseOr:
                return "|";

            case _g874.OpLogicalAnd:
                return "&&";

            case _g874.OpLogicalOr:
                return "||";

            case _g874.OpIndirection:
                return "*";

            case _g874.OpDereference:
                return "->";

            case _g874.OpAdditionAssignment:
                return "+=";

            case _g874.OpSubtractionAssignment:
                return "-=";

            case _g874.OpMultiplyAssignment:
                return "*=";

            case _g874.OpDivisionAssignment:
                return "/=";

            case _g874.OpExclusiveOrAssignment:
                return "^=";

            case _g874.OpModulusAssignment:
                return "%=";

            case _g874.OpBitwiseAndAssignment:
                return "&=";

            case _g874.OpBitWiseOrAssignment:
                return "|=";

            case _g874.OpLeftShiftAssignment:
                return "<<=";

            case _g874.OpRightShiftAssignment:
                return ">>=";

            case _g874.OpFunctorMethod:
                return "()";

            case _g874.OpDecrement:
                return "--";

            case _g874.OpDivision:
                return "/";

            case _g874.OpEquality:
                return "==";

            case _g874.OpExclusiveOr:
                return "^";

            case _g874.OpGreaterThan:
                return ">";

            case _g874.OpGreaterThanOrEqual:
                return ">=";

            case _g874.OpIncrement:
                return "++";

            case _g874.OpInequality:
                return "!=";

            case _g874.OpLeftShift:
                return "<<";

            case _g874.OpLessThan:
                return "<";

            case _g874.OpLessThanOrEqual:
                return "<=";

            case _g874.OpLogicalNot:
                return "!";

            case _g874.OpModulus:
                return "%";

            case _g874.OpMultiply:
                return "*";

            case _g874.OpOnesComplement:
                return "~";

            case _g874.OpRightShift:
                return ">>";

            case _g874.OpSubtraction:
                return "-";

            case _g874.OpUnaryNegation:
                return "-";

            case _g874.OpUnaryPlus:
                return "+";

            // Kinds without a symbol here, including OpExplicitCast and OpNotConverted, give an
            // empty string.
            default:
                return "";
        }
    }

    /// <summary>
    /// Builds the name of the method that replaces an explicit conversion.
    /// </summary>
    public static string GetCastMethodName(string typeName)
    {
        // App._g94 picks between a "to" prefix, with the type name passed first through
        // _g2940._g2975, and a "to_" prefix on the type name as given. Both forms then pass
        // through _g2253._g2264.
        if (App._g94)
        {
            return "to" + _g2253._g2264(_g2940._g2975(typeName));
        }
        else
        {
            return "to_" + _g2253._g2264(typeName);
        }
    }

    /// <summary>
    /// Maps an operator kind to its method name. App._g94 picks between the camelCase and the
    /// underscore-separated spelling where the name has more than one word; one-word names are the
    /// same either way.
    /// </summary>
    public static string GetOperatorMethodName(_g874 operatorType)
    {
        switch (operatorType)
        {
            case _g874.OpAddition:
                return "add";

            case _g874.OpSubtraction:
                return "subtract";

            case _g874.OpMultiply:
                return "multiply";

            case _g874.OpDivision:
                return "divide";

            case _g874.OpBitwiseAnd:
                if (App._g94)
                {
                    return "bitwiseAnd";
                }
                else
                {
                    return "bitwise_and";
                }

            case _g874.OpBitwiseOr:
                if (App._g94)
                {
                    return "bitwiseOr";
                }
                else
                {
                    return "bitwise_or";
                }

            case _g874.OpExclusiveOr:
                if (App._g94)
                {
                    return "exclusiveOr";
                }
                else
                {
                    return "exclusive_or";
                }

            case _g874.OpDecrement:
                return "decrement";

            case _g874.OpIncrement:
                return "increment";

            case _g874.OpEquality:
                if (App._g94)
                {
                    return "equalsTo";
                }
                else
                {
                    return "equals_to";
                }

            case _g874.OpInequality:
                if (App._g94)
                {
                    return "notEqualsTo";
                }
                else
                {
                    return "not_equals_to";
                }

            case _g874.OpGreaterThan:
                if (App._g94)
                {
                    return "greaterThan";
                }
                else
                {
                    return "greater_than";
                }

            case _g874.OpGreaterThanOrEqual:
                if (App._g94)
                {
                    return "greaterThanOrEqualTo";
                }
                else
                {
                    return "greater_than_or_equal_to";
                }

            case _g874.OpLessThan:
                if (App._g94)
                {
                    return "lessThan";
                }
                else
                {
                    return "less_than";
                }

            case _g874.OpLessThanOrEqual:
                if (App._g94)
                {
                    return "lessThanOrEqualTo";
                }
                else
                {
                    return "less_than_or_equal_to";
                }

            case _g874.OpLeftShift:
                if (App._g94)
                {
                    return "leftShift";
                }
                else
                {
                    return "left_shift";
                }

            case _g874.OpRightShift:
                if (App._g94)
                {
                    return "rightShift";
                }
                else
                {
                    return "right_shift";
                }

            case _g874.OpLogicalAnd:
                if (App._g94)
                {
                    return "logicalAnd";
                }
                else
                {
                    return "logical_and";
                }

            case _g874.OpLogicalOr:
                if (App._g94)
                {
                    return "logicalOr";
                }
                else
                {
                    return "logical_or";
                }

            case _g874.OpLogicalNot:
                return "not";

            case _g874.OpModulus:
                return "modulus";

            case _g874.OpOnesComplement:
                if (App._g94)
                {
                    return "onesComplement";
                }
                else
                {
                    return "ones_complement";
                }

            case _g874.OpUnaryNegation:
                if (App._g94)
                {
                    return "unaryNegation";
                }
                else
                {
                    return "unary_negation";
                }

            case _g874.OpUnaryPlus:
                if (App._g94)
                {
                    return "unaryPlus";
                }
                else
                {
                    return "unary_plus";
                }

            case _g874.OpAdditionAssignment:
                if (App._g94)
                {
                    return "addAssignment";
                }
                else
                {
                    return "add_assignment";
                }

            case _g874.OpSubtractionAssignment:
                if (App._g94)
                {
                    return "subtractAssignment";
                }
                else
                {
                    return "subtract_assignment";
                }

            case _g874.OpMultiplyAssignment:
                if (App._g94)
                {
                    return "multiplyAssignment";
                }
                else
                {
                    return "multiply_assignment";
                }

            case _g874.OpDivisionAssignment:
                if (App._g94)
                {
                    return "divideAssignment";
                }
                else
                {
                    return "divide_assignment";
                }

            case _g874.OpExclusiveOrAssignment:
                if (App._g94)
                {
                    return "exclusiveOrAssignment";
                }
                else
                {
                    return "exclusive_or_assignment";
                }

            case _g874.OpModulusAssignment:
                if (App._g94)
                {
                    return "modulusAssignment";
                }
                else
                {
                    return "modulus_assignment";
                }

            case _g874.OpBitwiseAndAssignment:
                if (App._g94)
                {
                    return "bitwiseAndAssignment";
                }
                else
                {
                    return "bitwise_and_assignment";
                }

            case _g874.OpBitWiseOrAssignment:
                if (App._g94)
                {
                    return "bitwiseOrAssignment";
                }
                else
                {
                    return "bitwise_or_assignment";
                }

            case _g874.OpLeftShiftAssignment:
                if (App._g94)
                {
                    return "leftShiftAssignment";
                }
                else
                {
                    return "left_shift_assignment";
                }

            case _g874.OpRightShiftAssignment:
                if (App._g94)
                {
                    return "rightShiftAssignment";
                }
                else
                {
                    return "right_shift_assignment";
                }

            // The call operator takes its name from MethodCallExpression.FunctorMethodName, so the
            // declaration and the call sites share one name.
            case _g874.OpFunctorMethod:
                return MethodCallExpression.FunctorMethodName;

            case _g874.OpIndirection:
                return "indirection";

            case _g874.OpDereference:
                return "dereference";

            // Any other kind, including OpExplicitCast and OpNotConverted, gives an empty name.
            default:
                return "";
        }
    }

    /// <summary>
    /// Rewrites operator uses around the occurrence of variableName that runs from start to end in
    /// line. Each character removed before start moves both start and end back by one, so later
    /// steps keep pointing at the same variable.
    /// </summary>
    public static void ConvertOperatorUsages(ref string line, string variableName, string context, List<_g883> overloads, List<string> names, bool isPointer, out bool dereferenced, ref int offset, ref int start, ref int end)
    {
        // Reset first, so the value is defined on the early return below.
        dereferenced = false;
        if (isPointer)
        {
            // Handles the form "*(p)". When the name sits directly inside parentheses and a '*'
            // comes before the '(', the parentheses are removed so the star test below can see the
            // star.
            if (start - 1 > -1 && _g2940._g3007(line, start - 1) == '(' && end < line.Length && _g2940._g3005(line, end) == ')')
            {
                int outerOpenIndex = line.LastIndexOf('(', start - 1);
                if (outerOpenIndex - 1 > -1 && line[outerOpenIndex - 1] == '*')
                {
                    int outerCloseIndex = line.IndexOf(')', end);
                    // The close parenthesis is removed before the open one, so outerOpenIndex is
                    // still correct for the second removal.
                    line = line.Remove(outerCloseIndex, 1);
                    line = line.Remove(outerOpenIndex, 1);
                    // Only the open parenthesis was before the name, so start and end each move
                    // back by exactly one. Example: "*(p) + q" with start 2 and end 3 becomes "*p
                    // + q" with start 1 and end 2.
                    start = start - 1;
                    end = end - 1;
                }
            }

            // A '*' right before the pointer is a dereference. The star is dropped and the name is
            // used directly: continuing the example, "*p + q" becomes "p + q" with start 0 and end
            // 1.
            if (start - 1 < line.Length && _g2940._g3007(line, start - 1) == '*')
            {
                int starIndex = line.LastIndexOf('*', start - 1);
                line = line.Remove(starIndex, 1);
                start = start - 1;
                end = end - 1;
                
                dereferenced = true;
                // After the star is removed, "(*p)" becomes "(p)", and those parentheses may now
                // be removable too.
                if (_g2940._g3007(line, start - 1) == '(' && _g2940._g3005(line, end) == ')')
                {
                    int openIndex = line.LastIndexOf('(', start - 1);
                    bool isCallOrIndex = false;
                    if (openIndex - 1 > -1)
                    {
                        char previousChar = _g2940._g3007(line, openIndex - 1);
                        // A letter, digit, '_', '>', ')' or ']' before the '(' means the
                        // parentheses belong to a call, template argument list or index, so they
                        // are kept.
                        if (_g2253.Copyright_LorriVik_g2256(previousChar) || previousChar == '_' || char.IsDigit(previousChar) || previousChar == '>' || previousChar == ')' || previousChar == ']')
                        {
                            isCallOrIndex = true;
                        }
                    }

                    if (!isCallOrIndex)
                    {
                        int closeIndex = line.IndexOf(')', end);
                        // The parentheses are removed only when the first ')' after the name is
                        // the position _g222._g230 returns for openIndex.
                        if (closeIndex == _g222._g230(line, openIndex))
                        {
                            line = line.Remove(closeIndex, 1);
                            line = line.Remove(openIndex, 1);
                            start = start - 1;
                            end = end - 1;
                        }
                    }
                }
            }
            else if (variableName != Copyright_LorriVik_g2436._g2474 && variableName != Copyright_LorriVik_g2436._g2475)
            {
                // A pointer that is not dereferenced gets no operator rewriting, unless the name
                // equals one of the two special names compared here.
                return;
            }
        }
        else if (_g2940._g3007(line, start - 1) == '(' && _g2940._g3005(line, end) == ')')
        {
            // Non-pointer variables get the same parenthesis removal, so "(a) + b" becomes "a + b"
            // before the overloads are applied.
            int openIndex = line.LastIndexOf('(', start - 1);
            bool isCallOrIndex = false;
            if (openIndex - 1 > -1)
            {
                char previousChar = _g2940._g3007(line, openIndex - 1);
                if (_g2253.Copyright_LorriVik_g2256(previousChar) || previousChar == '_' || char.IsDigit(previousChar) || previousChar == '>' || previousChar == ')' || previousChar == ']')
                {
                    isCallOrIndex = true;
                }
            }

            if (!isCallOrIndex)
            {
                int closeIndex = line.IndexOf(')', end);
                if (closeIndex == _g222._g230(line, openIndex))
                {
                    line = line.Remove(closeIndex, 1);
                    line = line.Remove(openIndex, 1);
                    start = start - 1;
                    end = end - 1;
                }
            }
        }

        // Compound assignments run first, each through ConvertAssignmentOperator, before any other
        // group.
        foreach (_g883 overload in overloads)
        {
            ConvertAssignmentOperator(overload, ref line, context, variableName, ref start, ref end);
        }

        // The remaining groups follow C++ operator precedence from tightest to loosest binding:
        // indirection and member access, unary operators, multiplicative, additive, shift,
        // relational, equality, '&', '^', '|', '&&', then '||'. Each group sees the line as the
        // earlier groups left it.
        foreach (_g883 overload in overloads)
        {
            // The default _g874 value is included with indirection and dereference in this first
            // group.
            if (overload._g885 == _g874.OpIndirection || overload._g885 == _g874.OpDereference || overload._g885 == default(_g874))
            {
                // dereferenced is an out argument of every _g888 call, so the caller gets the
                // value set by the last call that runs. If no call runs, it keeps the value set
                // above.
                overload._g888(ref line, context, variableName, isPointer, out dereferenced, overloads, names, ref offset, ref start, ref end);
            }
        }

        // Unary operators, including explicit casts, increment and decrement, run before every
        // binary group.
        foreach (_g883 overload in overloads)
        {
            if (overload._g885 == _g874.OpLogicalNot || overload._g885 == _g874.OpExplicitCast || overload._g885 == _g874.OpIncrement || overload._g885 == _g874.OpDecrement || overload._g885 == _g874.OpUnaryPlus || overload._g885 == _g874.OpUnaryNegation || overload._g885 == _g874.OpOnesComplement)
            {
                overload._g888(ref line, context, variableName, isPointer, out dereferenced, overloads, names, ref offset, ref start, ref end);
            }
        }

        // The multiplicative group comes before the additive group, so in "a + b * c" the product
        // is handled before the sum.
        foreach (_g883 overload in overloads)
        {
            if (overload._g885 == _g874.OpMultiply || overload._g885 == _g874.OpDivision || overload._g885 == _g874.OpModulus)
            {
                overload._g888(ref line, context, variableName, isPointer, out dereferenced, overloads, names, ref offset, ref start, ref end);
            }
        }

        foreach (_g883 overload in overloads)
        {
            if (overload._g885 == _g874.OpAddition || overload._g885 == _g874.OpSubtraction)
            {
                overload._g888(ref line, context, variableName, isPointer, out dereferenced, overloads, names, ref offset, ref start, ref end);
            }
        }

        foreach (_g883 overload in overloads)
        {
            if (overload._g885 == _g874.OpRightShift || overload._g885 == _g874.OpLeftShift)
            {
                overload._g888(ref line, context, variableName, isPointer, out dereferenced, overloads, names, ref offset, ref start, ref end);
            }
        }

        // Relational comparisons run before equality, which matches the C++ grouping of "a < b ==
        // c".
        foreach (_g883 overload in overloads)
        {
            if (overload._g885 == _g874.OpLessThan || overload._g885 == _g874.OpLessThanOrEqual || overload._g885 == _g874.OpGreaterThan || overload._g885 == _g874.OpGreaterThanOrEqual)
            {
                overload._g888(ref line, context, variableName, isPointer, out dereferenced, overloads, names, ref offset, ref start, ref end);
            }
        }

        foreach (_g883 overload in overloads)
        {
            if (overload._g885 == _g874.OpEquality || overload._g885 == _g874.OpInequality)
            {
                overload._g888(ref line, context, variableName, isPointer, out dereferenced, overloads, names, ref offset, ref start, ref end);
            }
        }

        foreach (_g883 overload in overloads)
        {
            if (overload._g885 == _g874.OpBitwiseAnd)
            {
                overload._g888(ref line, context, variableName, isPointer, out dereferenced, overloads, names, ref offset, ref start, ref end);
            }
        }

        foreach (_g883 overload in overloads)
        {
            if (overload._g885 == _g874.OpExclusiveOr)
            {
                overload._g888(ref line, context, variableName, isPointer, out dereferenced, overloads, names, ref offset, ref start, ref end);
            }
        }

        foreach (_g883 overload in overloads)
        {
            if (overload._g885 == _g874.OpBitwiseOr)
            {
                overload._g888(ref line, context, variableName, isPointer, out dereferenced, overloads, names, ref offset, ref start, ref end);
            }
        }

        // The logical groups run last, '&&' before '||', because they bind most loosely.
        foreach (_g883 overload in overloads)
        {
            if (overload._g885 == _g874.OpLogicalAnd)
            {
                overload._g888(ref line, context, variableName, isPointer, out dereferenced, overloads, names, ref offset, ref start, ref end);
            }
        }

        foreach (_g883 overload in overloads)
        {
            if (overload._g885 == _g874.OpLogicalOr)
            {
                overload._g888(ref line, context, variableName, isPointer, out dereferenced, overloads, names, ref offset, ref start, ref end);
            }
        }
    }

    /// <summary>
    /// Turns "var op= expr" into a method call on the variable when this overload is a compound
    /// assignment. The whole span from start through the end of the operand is replaced.
    /// </summary>
    private static void ConvertAssignmentOperator(_g883 overload, ref string line, string context, string variableName, ref int start, ref int end)
    {
        _g874 operatorType = overload._g885;
        // Only the ten compound-assignment kinds are handled; any other overload leaves the line
        // unchanged.
        if (operatorType == _g874.OpAdditionAssignment || operatorType == _g874.OpSubtractionAssignment || operatorType == _g874.OpMultiplyAssignment || operatorType == _g874.OpDivisionAssignment || operatorType == _g874.OpExclusiveOrAssignment || operatorType == _g874.OpModulusAssignment || operatorType == _g874.OpBitwiseAndAssignment || operatorType == _g874.OpBitWiseOrAssignment || operatorType == _g874.OpLeftShiftAssignment || operatorType == _g874.OpRightShiftAssignment)
        {
            string operatorSymbol = GetOperatorSymbol(overload._g885);
            // The symbol must follow the variable at end; otherwise the variable is not the target
            // of this assignment and nothing changes.
            if (_g2940._g2968(line, end, operatorSymbol, true, true))
            {
                // The operand starts just after the symbol. In "a += b" with end 1, "+=" is found
                // at 2, so operandStart is 4.
                int operandStart = Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(line, operatorSymbol, end) + operatorSymbol.Length;
                // An empty operand means there is nothing to pass to the method, so the line is
                // left unchanged.
                string operand = _g3105._g3165(line, operandStart - 1, _g3103.None);
                if (operand.Length > 0)
                {
                    string methodName = overload._g887;
                    methodName = _g585.Copyright_LorriVik_g606(methodName, context);
                    // The operand's last character is found by searching for the operand text from
                    // operandStart. For an operand "b" at index 5, operandEnd is 5 + 1 - 1 = 5.
                    int operandEnd = Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(line, operand, operandStart) + operand.Length - 1;
                    // Replaces 1 + operandEnd - start characters, which is 6 in the example, so "a
                    // += b" becomes "a.addAssignment(b)" when the method name is "addAssignment".
                    // The operand is trimmed inside the call.
                    line = Copyright_LorriVik_g2916._g2918(line, start, 1 + operandEnd - start, variableName + "." + methodName + "(" + operand.Trim() + ")");
                    // The variable is searched for again from start so that start and end point at
                    // it inside the new call text for the passes that follow.
                    start = _g2940.Copyright_LorriVik_g2991(line, variableName, start, true);
                    end = start + variableName.Length;
                }
            }
        }
    }
}
