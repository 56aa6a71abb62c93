/*
 * Gathers facts about one declaration while its lines are analyzed, then hands them back as
 * summaries. AnalyzeDeclaration records the clone flags and rebuilds the parameter list as a
 * comma-separated list of names. ExtractOperators is called once per operator line; it sets the
 * operator flags and appends Operator entries to a list. EmitSummary and EmitFunctionSummary only
 * read that state, so they give useful results only after the analysis calls have run.
 * EmitFunctionSummary returns the recorded data only for a FunctionPointerType element.
 */
using System;
using System.Collections.Generic;

internal sealed class Factory : ConvertedElementBase {
    public Boolean HasIndirection {
        get;
        private set;
    }
    public Boolean HasDereference {
        get;
        private set;
    }
    public Boolean HasSubscript {
        get;
        private set;
    }
    public Boolean HasUnaryOperator {
        get;
        private set;
    }
    public Boolean HasOperatorEquals {
        get;
        private set;
    }
    public Boolean HasLessThan {
        get;
        private set;
    }

    /// <summary>
    /// Created on the first recorded operator. It stays null if none was recorded, so EmitSummary
    /// can return null.
    /// </summary>
    private List<Operator> _operators;
    /// <summary>
    /// Sticky: AnalyzeDeclaration sets this but never clears it, so one call with hasCreateCloneOf
    /// true keeps it true.
    /// </summary>
    private Boolean _createCloneOfWithOldNames;
    private Boolean _hasNoReference;
    /// <summary>
    /// Parameter names joined with ", ". Unnamed parameters get generated names. It stays "" when
    /// no bracketed parameter list is found.
    /// </summary>
    private String _returnTypeExtra = "";

    public Factory(String stringReplacementsId, String originalLocation, CodePreferences csCodePreferences, CodeElementType elementType,
            List<VisibilityConverter> visibilityConverters, IReadOnlyList<String> originalLines)
            : base(stringReplacementsId, originalLocation, csCodePreferences, originalLines, elementType, visibilityConverters) {
    }

    public void AnalyzeDeclaration(String line, Boolean hasCreateCloneOf) {
        if (hasCreateCloneOf) {
            _createCloneOfWithOldNames = true;
        }
        _hasNoReference = NString.IndexOfIdentifier(line, Constants.Factory_CreateCloneOf_NoReference, 0, true) > -1;
        // Takes the last ')' and its matching opening bracket, so the outermost trailing parameter
        // list is the one read.
        Int32 end = line.LastIndexOf(')');
        Int32 pos = BracketHelper.IndexOfExpr(line, end);
        if (pos > -1) {
            String parameters = BracketHelper.Substring(line, pos, end);
            String newParams = "";
            if (parameters.Length > 0) {
                String[] parameterList = NString.SplitArguments(parameters, ',', false);
                Int32 ptr = 0;
                for (Int32 i = 0; i < parameterList.Length; i++) {
                    if (i > 0) {
                        newParams += ", ";
                    }
                    Int32 posOpenBracket;
                    // Drops array suffixes before the name is read; for example "int a[3]" becomes
                    // "int a".
                    if (NString.EndsWith(parameterList[i], parameterList[i].Length - 1, ']', true)) {
                        posOpenBracket = parameterList[i].IndexOf('[');
                        if (posOpenBracket > -1) {
                            parameterList[i] = parameterList[i].Substring(0, posOpenBracket); // type[] (or more square bks)
                        }
                    }
                    // Pointer and reference marks are trimmed from the end. A parameter with no
                    // space left, such as "int*" trimmed to "int", is a type with no name. Any
                    // text containing '>' is also given a generated name.
                    String tempParam = parameterList[i].TrimStart().TrimEnd('*', '&', ' ');
                    if (tempParam.IndexOf(' ') == -1 || StringUtil.Contains(tempParam, '>') /*template arg*/) {
                        // "..." has no space but is not numbered; it falls through to
                        // ParameterParser.GetName instead.
                        if (tempParam != "...") {
                            // The counter advances only for generated names. For example, "int,
                            // char c, float" becomes "p1, c, p2".
                            ptr++;
                            newParams += "p" + ptr.ToString();
                            continue;
                        }
                    }
                    String paramName = ParameterParser.GetName(parameterList[i].Trim(), -1);
                    newParams += paramName;
                }
            }
            _returnTypeExtra = newParams;
        }
    }

    public void ExtractOperators(String line, out Boolean pointerReturnType) {
        pointerReturnType = false;
        // Flags and entries come only from the classification OperatorLookup returns for the line.
        Op op = OperatorLookup.GetOp(line);
        if (op == Op.OpNotConverted) {
            // Of the unconverted operators, only a textual "operator =" is recorded, and only as a
            // flag, never as a list entry.
            if (StringUtil.IndexOf(line, "operator =") > -1) {
                HasOperatorEquals = true;
                return;
            }
        } else {
            if (op == Op.OpSubscript) {
                HasSubscript = true;
            } else if (op == Op.OpLogicalNot) {
                HasUnaryOperator = true;
            } else if (op == Op.OpIndirection) {
                // Indirection and dereference both report a pointer return type to the caller
                // through the out parameter.
                HasIndirection = true;
                pointerReturnType = true;
            } else if (op == Op.OpDereference) {
                HasDereference = true;
                pointerReturnType = true;
            }
            Operator newOperator;
            // An explicit cast is kept only when the rewritten line starts with the operator-call
            // prefix. The rest of the line after the prefix becomes the Operator. Otherwise
            // nothing is added to the list.
            if (op == Op.OpExplicitCast) {
                String tempLine = Parser.Replace(line);
                if (StringUtil.StartsWith(tempLine, Constants.Factory_OperatorCall_cs)) {
                    newOperator = new Operator(tempLine.Substring(Constants.Factory_OperatorCall_cs.Length).TrimStart());
                } else {
                    return;
                }
            } else {
                newOperator = new Operator(op);
            }
            if (_operators == null) {
                _operators = new List<Operator>();
            }
            _operators.Add(newOperator);
            // Set after the entry is added, so HasLessThan always has a matching entry in the
            // list.
            if (op == Op.OpLessThan) {
                HasLessThan = true;
            }
        }
    }

    public IReadOnlyList<Operator> EmitSummary(out Boolean hasUnaryOperator, out Boolean hasIndirection, out Boolean hasDereference) {
        hasUnaryOperator = HasUnaryOperator;
        hasIndirection = HasIndirection;
        hasDereference = HasDereference;
        return _operators;
    }

    public void EmitFunctionSummary(out Boolean createCloneOfWithOldNames, out Boolean hasNoReference, out String returnTypeExtra) {
        // Only function-pointer types report the data from AnalyzeDeclaration; every other element
        // type gets false, false and "".
        if (ElementType == CodeElementType.FunctionPointerType) {
            createCloneOfWithOldNames = _createCloneOfWithOldNames;
            hasNoReference = _hasNoReference;
            returnTypeExtra = _returnTypeExtra;
            return;
        }
        createCloneOfWithOldNames = false;
        hasNoReference = false;
        returnTypeExtra = "";
    }
}
