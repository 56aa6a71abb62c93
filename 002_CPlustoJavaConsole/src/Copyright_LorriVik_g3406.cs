internal static partial class Copyright_LorriVik_g3406 {
    /// <summary>
    /// Fills the shared static name lists that the checks further down consult. Each block appends
    /// only when its flag is set, so the final contents depend on which App flags and _g3407 are
    /// on. Blocks for different flags can feed the same list. This method never clears any list, so
    /// each call appends its entries again after whatever is already there.
    /// </summary>
    private static void InitializeMemberLists() {
        if (_g3407) {
            _g3418.Add("Name");
            _g3418.Add("Text");
            _g3422.Add("Enabled");
            _g3422.Add("Visible");
            Copyright_LorriVik_g3416.Add("Capacity");
            Copyright_LorriVik_g3416.Add("Count");
            Copyright_LorriVik_g3416.Add("Length");
            Copyright_LorriVik_g3416.Add("Index");
            Copyright_LorriVik_g3416.Add("Width");
            Copyright_LorriVik_g3416.Add("Height");
        }
        if (App._g107) {
            // _g3420 is exposed read-only through _g3445. It gets "str" here, the Substring/Trim
            // family under _g3407, and "substring" under _g110.
            _g3420.Add("str");
        }
        if (_g3407) {
            _g3420.Add("Substring");
            _g3420.Add("Trim");
            _g3420.Add("TrimEnd");
            _g3420.Add("TrimStart");
            _g3420.Add("ToString");
        }
        if (App._g107) {
            // Each entry pairs a callable name with the _g270 type it yields, plus a boolean flag.
            // For example, "ToInt16" maps to _g270.Short and "ToUInt64" to _g270.UnsignedLong.
            _g3417.Add(new Copyright_LorriVik_g3436("int", _g270.Int, false));
            _g3417.Add(new Copyright_LorriVik_g3436("len", _g270.Int, false));
            _g3417.Add(new Copyright_LorriVik_g3436("find", _g270.Int, true));
            _g3417.Add(new Copyright_LorriVik_g3436("rfind", _g270.Int, true));
        }
        if (_g3407) {
            _g3417.Add(new Copyright_LorriVik_g3436("Count", _g270.Int, true));
            _g3417.Add(new Copyright_LorriVik_g3436("ToInt16", _g270.Short, true));
            _g3417.Add(new Copyright_LorriVik_g3436("ToInt32", _g270.Int, true));
            _g3417.Add(new Copyright_LorriVik_g3436("ToInt64", _g270.Long, true));
            _g3417.Add(new Copyright_LorriVik_g3436("ToUInt16", _g270.UnsignedShort, true));
            _g3417.Add(new Copyright_LorriVik_g3436("ToUInt32", _g270.UnsignedInt, true));
            _g3417.Add(new Copyright_LorriVik_g3436("ToUInt64", _g270.UnsignedLong, true));
            _g3417.Add(new Copyright_LorriVik_g3436("IndexOf", _g270.Int, true));
            _g3417.Add(new Copyright_LorriVik_g3436("IndexOfAny", _g270.Int, true));
            _g3417.Add(new Copyright_LorriVik_g3436("LastIndexOf", _g270.Int, true));
            _g3417.Add(new Copyright_LorriVik_g3436("LastIndexOfAny", _g270.Int, true));
        }
        if (App._g99) {
            _g3417.Add(new Copyright_LorriVik_g3436("Asc", _g270.Int, false));
            _g3417.Add(new Copyright_LorriVik_g3436("AscW", _g270.Int, false));
            _g3417.Add(new Copyright_LorriVik_g3436("Len", _g270.Int, false));
            _g3417.Add(new Copyright_LorriVik_g3436("InStr", _g270.Int, false));
            _g3417.Add(new Copyright_LorriVik_g3436("InStrRev", _g270.Int, false));
            _g3417.Add(new Copyright_LorriVik_g3436("LBound", _g270.Int, false));
            _g3417.Add(new Copyright_LorriVik_g3436("UBound", _g270.Int, false));
        }
        if (App._g107) {
            // _g3419 holds method names that IsCharExpression uses to reject an indexed or called
            // target. Its contents are exposed through _g3444.
            _g3419.Add("casefold");
            _g3419.Add("lstrip");
            _g3419.Add("rstrip");
            _g3419.Add("strip");
            _g3419.Add("upper");
        }
        if (_g3407) {
            _g3419.Add("Trim");
            _g3419.Add("TrimEnd");
            _g3419.Add("TrimStart");
            _g3419.Add("ToUpper");
            _g3419.Add("ToLower");
            _g3419.Add("ToString");
        }
        if (App._g107) {
            // _g3423 holds method names that IsBooleanMemberAccess accepts when they end a call's
            // target, for example ".startswith" or ".Contains".
            _g3423.Add("endswith");
            _g3423.Add("isalpha");
            _g3423.Add("isalnum");
            _g3423.Add("isdigit");
            _g3423.Add("islower");
            _g3423.Add("isspace");
            _g3423.Add("isupper");
            _g3423.Add("startswith");
        }
        if (_g3407) {
            _g3423.Add("Contains");
            _g3423.Add("Equals");
            _g3423.Add("Exists");
            _g3423.Add("StartsWith");
            _g3423.Add("EndsWith");
            _g3423.Add("ToBoolean");
        }
        if (App._g104) {
            // These entries carry their "std." qualifier inside the name string, so a match needs
            // the qualified form.
            _g3417.Add(new Copyright_LorriVik_g3436("std.stoi", _g270.Int, false));
            _g3417.Add(new Copyright_LorriVik_g3436("std.stoll", _g270.Long, false));
            _g3417.Add(new Copyright_LorriVik_g3436("std.stoul", _g270.UnsignedInt, false));
            _g3417.Add(new Copyright_LorriVik_g3436("std.stoull", _g270.UnsignedLong, false));
        }
        if (App._g90) {
            _g3417.Add(new Copyright_LorriVik_g3436("DateTimeHelperClass.CurrentUnixTimeMillis", _g270.Long, false));
        }
        // The _g110 block below adds "length" and "size" as well, so with both conditions true
        // these two names appear twice in _g3417.
        if (App.Copyright_LorriVik_g96 || App._g93) {
            _g3417.Add(new Copyright_LorriVik_g3436("length", _g270.Int, true));
            _g3417.Add(new Copyright_LorriVik_g3436("size", _g270.Int, true));
        }
        if (App._g110) {
            Copyright_LorriVik_g3416.Add("length");
            _g3417.Add(new Copyright_LorriVik_g3436("length", _g270.Int, true));
            _g3417.Add(new Copyright_LorriVik_g3436("size", _g270.Int, true));
            _g3417.Add(new Copyright_LorriVik_g3436("getLength", _g270.Int, true));
            _g3417.Add(new Copyright_LorriVik_g3436("Integer.valueOf", _g270.Int, false));
            _g3417.Add(new Copyright_LorriVik_g3436("Short.valueOf", _g270.Short, false));
            _g3417.Add(new Copyright_LorriVik_g3436("Long.valueOf", _g270.Long, false));
            _g3417.Add(new Copyright_LorriVik_g3436("parseInt", _g270.Int, true));
            _g3417.Add(new Copyright_LorriVik_g3436("parseShort", _g270.Short, true));
            _g3417.Add(new Copyright_LorriVik_g3436("parseLong", _g270.Long, true));
            // The parseUInt, parseUShort and parseULong entries are added only when both _g110 and
            // _g105 are set.
            if (App._g105) {
                _g3417.Add(new Copyright_LorriVik_g3436("parseUInt", _g270.UnsignedInt, true));
                _g3417.Add(new Copyright_LorriVik_g3436("parseUShort", _g270.UnsignedShort, true));
                _g3417.Add(new Copyright_LorriVik_g3436("parseULong", _g270.UnsignedLong, true));
            }
            _g3417.Add(new Copyright_LorriVik_g3436("indexOf", _g270.Int, true));
            _g3417.Add(new Copyright_LorriVik_g3436("lastIndexOf", _g270.Int, true));
            // Under _g110, all four string lists receive entries. "substring" goes into both
            // _g3419 and _g3420.
            _g3419.Add("trim");
            _g3419.Add("toLowerCase");
            _g3419.Add("toUpperCase");
            _g3419.Add("toString");
            _g3419.Add("substring");
            _g3420.Add("substring");
            _g3423.Add("contains");
            _g3423.Add("equals");
            _g3423.Add("exists");
            _g3423.Add("startsWith");
            _g3423.Add("endsWith");
        }
    }
    /// <summary>
    /// Returns the list object itself, typed as read-only, so entries added later by
    /// InitializeMemberLists show through.
    /// </summary>
    public static System.Collections.Generic.IReadOnlyList<string> _g3443 {
        get {
            return _g3418;
        }
    }
    public static System.Collections.Generic.IReadOnlyList<string> _g3444 {
        get {
            return _g3419;
        }
    }
    public static System.Collections.Generic.IReadOnlyList<string> _g3445 {
        get {
            return _g3420;
        }
    }
    public static bool Copyright_LorriVik_g3446(string expression) {
        string baseType, arrayPart, extraPart;
        if (Copyright_LorriVik_g3051(expression, out baseType, out arrayPart, out extraPart, false, false) && _g3469(baseType) == _g270.Char && arrayPart.Length == 0 && extraPart.Length == 0) {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Runs an ordered series of tests, and the first one that decides returns at once. Some tests
    /// can return false early, so a later test never gets to accept the expression. Expressions
    /// that match nothing fall through to false.
    /// </summary>
    private static bool IsCharExpression(string expression) {
        if (_g2940._g2970(expression)) {
            return true;
        }
        if (App._g108) {
            if (_g2940.Copyright_LorriVik_g2971(expression)) {
                return true;
            }
            // ChrW is tested before Chr, and each has a short form and a fully qualified form. The
            // qualified form is tried only if the expression contains a dot and is strictly longer
            // than the qualified name, so the bare name with nothing after it never matches.
            if (_g2940._g2968(expression, 0, "ChrW", false, !App._g99) || (expression.IndexOf('.') > -1 && expression.Length > "Microsoft.VisualBasic.Strings.ChrW".Length && _g2940._g2968(expression, 0, "Microsoft.VisualBasic.Strings.ChrW", false, !App._g99) || (_g2940._g2968(expression, 0, "Chr", false, !App._g99) || expression.IndexOf('.') > -1 && expression.Length > "Microsoft.VisualBasic.Strings.Chr".Length && _g2940._g2968(expression, 0, "Microsoft.VisualBasic.Strings.Chr", false, !App._g99)))) {
                return true;
            }
        }
        // Covers indexed or called expressions: a trailing ']' in every mode, and a trailing ')'
        // only when App._g99 is set.
        if (Copyright_LorriVik_g2916._g2923(expression, ']') || App._g99 && Copyright_LorriVik_g2916._g2923(expression, ')')) {
            // openPos must be above 0, so there is at least one character of target before that
            // position.
            int openPos = _g222._g235(expression, expression.Length - 1);
            if (openPos > 0) {
                // TrimEnd with an empty array strips trailing white space, so "s (0)" yields the
                // target "s".
                string target = expression.Substring(0, openPos).TrimEnd(System.Array.Empty<char>());
                if (_g3452(target)) {
                    if (App._g99) {
                        // A target that ends in "." plus a _g3419 name is a call to a
                        // string-returning method and is rejected. For example, "x.Trim()" gives
                        // the target "x.Trim", which is compared against ".Trim".
                        foreach (string method in _g3419) {
                            if (_g2940._g2969(target, target.Length - 1, "." + method, false, false)) {
                                return false;
                            }
                        }
                    }
                    return true;
                }
            }
        }
        if (expression.IndexOf('.') > -1) {
            // Requiring a length above the prefix's length means the bare prefix alone cannot pass
            // the ControlChars test.
            if (App._g99 && expression.Length > "Microsoft.VisualBasic.ControlChars.".Length) {
                // Any dotted expression ending in ".ToString()" is rejected here, before the
                // ControlChars and ".Chars" checks can accept it.
                if (Copyright_LorriVik_g2916._g2924(expression, ".ToString()")) {
                    return false;
                }
                // Every ControlChars member counts except CrLf and NewLine. The comparison ignores
                // case for both the prefix and these two names.
                if (_g2940._g2968(expression, 0, "Microsoft.VisualBasic.ControlChars.", false, false) && !string.Equals(expression, "Microsoft.VisualBasic.ControlChars.CrLf", System.StringComparison.OrdinalIgnoreCase) && !string.Equals(expression, "Microsoft.VisualBasic.ControlChars.NewLine", System.StringComparison.OrdinalIgnoreCase)) {
                    return true;
                }
            }
            if (App._g108 && expression[expression.Length - 1] == ']') {
                int bracketPos = _g222._g235(expression, expression.Length - 1);
                // The text just before the '[' position must match ".Chars". This makes
                // "s.Chars[i]" count while plain "s[i]" with a dot in s does not reach true here.
                if (bracketPos > -1 && _g2940._g2969(expression, bracketPos - 1, ".Chars", true, true)) {
                    return true;
                }
            }
            if (expression[expression.Length - 1] == ')') {
                int parenPos = _g222._g235(expression, expression.Length - 1);
                if (parenPos > -1) {
                    // ".charAt" is accepted only under _g110 and ".Chars" only under _g108, each
                    // tested just before the opening parenthesis that _g235 reports.
                    if (App._g110 && _g2940._g2969(expression, parenPos - 1, ".charAt", true, true)) {
                        return true;
                    }
                    if (App._g108 && _g2940._g2969(expression, parenPos - 1, ".Chars", true, true)) {
                        return true;
                    }
                }
                // Any of the eight listed prefixes sets isCaseConversion. Each prefix contains the
                // call's own '(', so the first '(' in the expression is that argument list.
                if (_g3407 && expression.IndexOf('(') > -1) {
                    bool isCaseConversion = false;
                    if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(expression, "System.Char.ToUpper(") || Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(expression, "System.Char.ToLower(")) {
                        isCaseConversion = true;
                    } else if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(expression, "char.ToUpper(") || Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(expression, "char.ToLower(")) {
                        isCaseConversion = true;
                    } else if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(expression, "Char.ToUpper(") || Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(expression, "Char.ToLower(") || Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(expression, "Character.ToUpper(") || Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(expression, "Character.ToLower(")) {
                        isCaseConversion = true;
                    }
                    if (isCaseConversion) {
                        int argStart = expression.IndexOf('(');
                        // The position that _g230 reports for that first '(' must be the last
                        // index. For "char.ToUpper(c)" that '(' sits at 12 and the last index is
                        // 14. A trailing ".ToString()" or other suffix makes the two differ, so
                        // the expression is rejected.
                        if (_g222._g230(expression, argStart) == expression.Length - 1) {
                            return true;
                        }
                    }
                }
            }
        }
        return false;
    }
    /// <summary>
    /// Peels one outer character from each end per pass and trims, repeating while _g3105._g3174
    /// holds, so nested wrappers all come off. Substring(1, Length - 2) throws for strings shorter
    /// than two characters, so this relies on _g3174 being false for those.
    /// </summary>
    private static void StripEnclosingParentheses(ref string expression) {
        while (_g3105._g3174(expression)) {
            expression = expression.Substring(1, expression.Length - 2).Trim();
            // Under _g104, when _g2920 holds for '*', leading '*' and space characters are removed
            // too, and the loop then tests the shorter string again.
            if (App._g104 && Copyright_LorriVik_g2916._g2920(expression, '*')) {
                expression = expression.TrimStart(new char[]{'*', ' '});
            }
        }
    }
    private static bool IsBooleanExpression(string expression, bool skipOperatorChecks) {
        // expression[0] throws on an empty string, so callers must pass at least one character. A
        // leading '!' is accepted without any further checks.
        if (expression[0] == '!') {
            return true;
        }
        if (App._g99) {
            // Under _g99, an expression that starts with one of these seven function calls counts
            // as boolean.
            if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(expression, "IsNothing(") || Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(expression, "IsDBNull(") || Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(expression, "IsNumeric(") || Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(expression, "IsError(") || Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(expression, "IsDate(") || Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(expression, "IsArray(") || Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(expression, "IsReference(")) {
                return true;
            }
        }
        // When skipOperatorChecks is true, every keyword and operator scan is skipped and only the
        // final _g2972 test remains.
        if (!skipOperatorChecks) {
            if (App._g108 && Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(expression, "TypeOf ")) {
                return true;
            }
            int lessPos, greaterPos;
            if (App.Copyright_LorriVik_g111 || App._g107) {
                int isPos = -1;
                while ((isPos = _g2940._g2989(expression, "is", isPos + 1, true)) > 0) {
                    if (isPos < expression.Length - 1) {
                        int questionPos = expression.IndexOf('?', isPos + 1);
                        if (questionPos <= -1 || _g222.Copyright_LorriVik_g241(expression, questionPos, _g220.Round)) {
                            if (!_g222.Copyright_LorriVik_g241(expression, isPos, _g220.Round)) {
                                if (App._g107) {
                                    if (_g2940.Copyright_LorriVik_g2991(expression, "else", isPos, true) == -1) {
                                        return true;
                                    }
                                } else {
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            if (App._g110) {
                int instanceofPos = -1;
                while ((instanceofPos = _g2940._g2989(expression, "instanceof", instanceofPos + 1, true)) > 0) {
                    if (instanceofPos < expression.Length - 1) {
                        int questionPos = expression.IndexOf('?', instanceofPos + 1);
                        if (questionPos <= -1 || _g222.Copyright_LorriVik_g241(expression, questionPos, _g220.Round)) {
                            if (!_g222.Copyright_LorriVik_g241(expression, instanceofPos, _g220.Round)) {
                                return true;
                            }
                        }
                    }
                }
            }
            if (App._g107 && Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(expression, "isinstance(")) {
                return true;
            }
            if (App._g89) {
                int isNotPos = -1;
                // With _g89 set, only "is @not" is searched, and the "is not" scan in the
                // else-branch is skipped even if its flags are also on.
                while ((isNotPos = _g2940._g2989(expression, "is @not", isNotPos + 1, true)) > 0) {
                    if (isNotPos < expression.Length - 1) {
                        int questionPos = expression.IndexOf('?', isNotPos + 1);
                        if (questionPos <= -1 || _g222.Copyright_LorriVik_g241(expression, questionPos, _g220.Round)) {
                            if (!_g222.Copyright_LorriVik_g241(expression, isNotPos, _g220.Round)) {
                                return true;
                            }
                        }
                    }
                }
            } else if (App.Copyright_LorriVik_g111 || App._g107) {
                int isNotPos = -1;
                while ((isNotPos = _g2940._g2989(expression, "is not", isNotPos + 1, true)) > 0) {
                    if (isNotPos < expression.Length - 1) {
                        int questionPos = expression.IndexOf('?', isNotPos + 1);
                        if (questionPos <= -1 || _g222.Copyright_LorriVik_g241(expression, questionPos, _g220.Round)) {
                            if (!_g222.Copyright_LorriVik_g241(expression, isNotPos, _g220.Round)) {
                                if (App._g107) {
                                    if (_g2940.Copyright_LorriVik_g2991(expression, "else", isNotPos, true) == -1) {
                                        return true;
                                    }
                                } else {
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            if (App._g107) {
                int inPos = -1;
                while ((inPos = _g2940._g2989(expression, "in", inPos + 1, true)) > 0) {
                    if (inPos < expression.Length - 1) {
                        int questionPos = expression.IndexOf('?', inPos + 1);
                        if (questionPos <= -1 || _g222.Copyright_LorriVik_g241(expression, questionPos, _g220.Round)) {
                            // The "in" scan folds the "else" test into the same condition instead
                            // of nesting it behind a flag check.
                            if (!_g222.Copyright_LorriVik_g241(expression, inPos, _g220.Round) && _g2940.Copyright_LorriVik_g2991(expression, "else", inPos, true) == -1) {
                                return true;
                            }
                        }
                    }
                }
            }
            if (App._g108) {
                int isPos = -1;
                int isNotPos;
                // Under _g108, "Is" and "IsNot" are scanned separately, each with the shared hit
                // rules.
                while ((isPos = _g2940._g2989(expression, "Is", isPos + 1, true)) > 0) {
                    if (isPos < expression.Length - 1) {
                        int questionPos = expression.IndexOf('?', isPos + 1);
                        if (questionPos <= -1 || _g222.Copyright_LorriVik_g241(expression, questionPos, _g220.Round)) {
                            if (!_g222.Copyright_LorriVik_g241(expression, isPos, _g220.Round)) {
                                return true;
                            }
                        }
                    }
                }
                isNotPos = -1;
                while ((isNotPos = _g2940._g2989(expression, "IsNot", isNotPos + 1, true)) > 0) {
                    if (isNotPos < expression.Length - 1) {
                        int questionPos = expression.IndexOf('?', isNotPos + 1);
                        if (questionPos <= -1 || _g222.Copyright_LorriVik_g241(expression, questionPos, _g220.Round)) {
                            if (!_g222.Copyright_LorriVik_g241(expression, isNotPos, _g220.Round)) {
                                return true;
                            }
                        }
                    }
                }
            }
            if (App._g99) {
                int equalsPos = -1;
                while ((equalsPos = _g2940._g2989(expression, '=', equalsPos + 1)) > 0) {
                    // Under _g99 a single '=' is the comparison operator. Hits preceded by ':' or
                    // followed by '>' are skipped, which excludes ":=" and "=>". Reading equalsPos
                    // - 1 is in range because the loop only runs for positions above 0.
                    if (equalsPos < expression.Length - 1 && expression[equalsPos - 1] != ':' && expression[equalsPos + 1] != '>') {
                        int questionPos = expression.IndexOf('?', equalsPos + 1);
                        if (questionPos <= -1 || _g222.Copyright_LorriVik_g241(expression, questionPos, _g220.Round)) {
                            // The '=' must also fail the _g220.Curly check, not just the
                            // _g220.Round one.
                            if (!_g222.Copyright_LorriVik_g241(expression, equalsPos, _g220.Round) && !_g222.Copyright_LorriVik_g241(expression, equalsPos, _g220.Curly)) {
                                return true;
                            }
                        }
                    }
                }
            } else {
                int equalsPos = -1;
                int notEqualsPos;
                // In every mode other than _g99, comparisons are found through the "==" and "!="
                // scans instead of a single '='.
                while ((equalsPos = _g2940._g2989(expression, "==", equalsPos + 1, true)) > 0) {
                    if (equalsPos < expression.Length - 1) {
                        int questionPos = expression.IndexOf('?', equalsPos + 1);
                        if (questionPos <= -1 || _g222.Copyright_LorriVik_g241(expression, questionPos, _g220.Round)) {
                            if (!_g222.Copyright_LorriVik_g241(expression, equalsPos, _g220.Round)) {
                                return true;
                            }
                        }
                    }
                }
                notEqualsPos = -1;
                while ((notEqualsPos = _g2940._g2989(expression, "!=", notEqualsPos + 1, true)) > 0) {
                    if (notEqualsPos < expression.Length - 1) {
                        int questionPos = expression.IndexOf('?', notEqualsPos + 1);
                        if (questionPos <= -1 || _g222.Copyright_LorriVik_g241(expression, questionPos, _g220.Round)) {
                            if (!_g222.Copyright_LorriVik_g241(expression, notEqualsPos, _g220.Round)) {
                                return true;
                            }
                        }
                    }
                }
            }
            lessPos = -1;
            while ((lessPos = _g2940._g2989(expression, '<', lessPos + 1)) > 0) {
                if (lessPos < expression.Length - 1) {
                    // A '<' followed by another '<' is a shift operator. Incrementing lessPos
                    // makes the next search start after the pair, so "a << b" is not counted.
                    if (expression[lessPos + 1] == '<') {
                        lessPos++;
                    } else {
                        int questionPos = expression.IndexOf('?', lessPos + 1);
                        if (questionPos <= -1 || _g222.Copyright_LorriVik_g241(expression, questionPos, _g220.Round)) {
                            // A '<' also needs _g222._g252 to return -1 for that position before
                            // it counts.
                            if (!_g222.Copyright_LorriVik_g241(expression, lessPos, _g220.Round) && _g222._g252(expression, lessPos) == -1) {
                                return true;
                            }
                        }
                    }
                }
            }
            greaterPos = -1;
            while ((greaterPos = _g2940._g2989(expression, '>', greaterPos + 1)) > 0) {
                if (greaterPos < expression.Length - 1) {
                    // A doubled ">>" is skipped the same way as "<<".
                    if (expression[greaterPos + 1] == '>') {
                        greaterPos++;
                    } else if (expression[greaterPos - 1] != '=' && expression[greaterPos - 1] != '-') {
                        int questionPos = expression.IndexOf('?', greaterPos + 1);
                        if (questionPos <= -1 || _g222.Copyright_LorriVik_g241(expression, questionPos, _g220.Round)) {
                            if (!_g222.Copyright_LorriVik_g241(expression, greaterPos, _g220.Round) && _g222._g253(expression, greaterPos) == -1) {
                                return true;
                            }
                        }
                    }
                }
            }
        }
        // This last test runs even when skipOperatorChecks is true.
        if (_g2940._g2972(expression)) {
            return true;
        }
        return false;
    }
    private static bool IsBooleanMemberAccess(string expression) {
        if (expression.Length == 0) {
            return false;
        }
        if (App._g104) {
            // Rewriting "->" as "." lets "p->Visible" go through the same dotted checks as
            // "p.Visible".
            expression = expression.Replace("->", ".");
        }
        if (expression.IndexOf('.') == -1) {
            return false;
        }
        // Handles two forms. A trailing ')' is treated as a method call whose name is compared
        // with _g3423. Anything else is treated as a property read compared with _g3422.
        if (expression[expression.Length - 1] == ')') {
            int openPos = _g222._g235(expression, expression.Length - 1);
            // The call is considered only when _g228 returns a non-empty string for the span from
            // openPos to the last index.
            if (openPos > -1 && _g222._g228(expression, openPos, expression.Length - 1).Length > 0) {
                string target = expression.Substring(0, openPos).TrimEnd(System.Array.Empty<char>());
                foreach (string method in _g3423) {
                    // Under _g99 a mismatch skips straight to the next name, so the _g2924 test
                    // below is used only in the other modes.
                    if (App._g99) {
                        if (!_g2940._g2969(target, target.Length - 1, "." + method, false, false)) {
                            continue;
                        }
                        return true;
                    }
                    // For example, "s.StartsWith(x)" gives the target "s.StartsWith", which
                    // matches ".StartsWith" when _g3407 has filled _g3423.
                    if (Copyright_LorriVik_g2916._g2924(target, "." + method)) {
                        return true;
                    }
                }
            }
        } else {
            foreach (string property in _g3422) {
                // Under _g99 the suffix is matched with _g2969. In other modes it is matched with
                // _g2924.
                if (App._g99 && _g2940._g2969(expression, expression.Length - 1, "." + property, false, false) || !App._g99 && Copyright_LorriVik_g2916._g2924(expression, "." + property)) {
                    int dotPos = expression.LastIndexOf('.');
                    // The owner is the text before the last dot, so "form.btn.Visible" yields the
                    // owner "form.btn".
                    string owner = expression.Substring(0, dotPos);
                    // A name match is still rejected when _g4083._g3940._g3048 holds for the
                    // owner. In that case the loop goes on to the next property name.
                    if (!_g4083._g3940._g3048(owner)) {
                        return true;
                    }
                }
            }
        }
        return false;
    }
    public static bool Copyright_LorriVik_g3451(string expression) {
        string baseType, arrayPart, extraPart;
        if (Copyright_LorriVik_g3051(expression, out baseType, out arrayPart, out extraPart, false, false) && _g3469(baseType) == _g270.String && arrayPart.Length == 0 && extraPart.Length == 0) {
            return true;
        }
        return false;
    }
}
