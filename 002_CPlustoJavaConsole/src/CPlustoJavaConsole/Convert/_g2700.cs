/*
 * Decides whether call arguments fit an overloaded function and records, across overloads, which
 * parameter types compete at each position. CompareOverloadParameters pairs a function with
 * same-keyed functions whose parameter-count ranges overlap. Where any parameter differs, it marks
 * both functions. Where the enum types differ, it adds each one's enum type to the other's _g3857
 * set. ParametersMismatch checks the argument count, then runs ParamMatchesParamInfo on each
 * non-empty argument. That matcher reads those _g3857 sets to refuse a widening when a sibling
 * overload offers a closer type, so its results depend on whether the comparison has already run.
 */
using System;
using System.Collections.Generic;

internal static partial class OverloadParameterMatcher {
    public static void CompareOverloadParameters(_g3959 currentFunc, IReadOnlyDictionary<string, List<_g3959>> classFunctionsDict) {
        if (currentFunc._g2814 != null && currentFunc._g2814.Count > 0) {
            List<_g3959> overloadFuncsList;
            // Every candidate comes from the list stored under the key in _g3939._g3940._g2774; if
            // that key is absent, nothing is compared or marked.
            if (classFunctionsDict.TryGetValue(_g3939._g3940._g2774, out overloadFuncsList)) {
                foreach (_g3959 func in overloadFuncsList) {
                    // A candidate qualifies only if its count range overlaps the current one (its
                    // max is at least our min and its min at most our max) and its _g402 strings
                    // match, ignoring case when App._g99 is set.
                    if (func._g2814 != null && func._g2814.Count > 0 && func._g695._g408 >= currentFunc._g695._g409 && func._g695._g409 <= currentFunc._g695._g408 && (App._g99 && string.Equals(func._g695._g402, currentFunc._g695._g402, StringComparison.OrdinalIgnoreCase) || !App._g99 && func._g695._g402 == currentFunc._g695._g402)) {
                        bool paramsDiff = false;
                        //check all parameter types for differences
                        //because functions can have same number of parameters, yet same initial one,
                        //but different later parameters
                        for (int i = 0; i < currentFunc._g2814.Count; i++) {
                            // Only positions both lists share are compared; with 3 parameters
                            // against 2, the loop breaks at i = 2 and the extra parameter is
                            // ignored.
                            if (i == func._g2814.Count)
                                break;
                            if (currentFunc._g2814[i]._g418 != func._g2814[i]._g418)
                                paramsDiff = true;
                            else if (currentFunc._g2814[i]._g3849 != func._g2814[i]._g3849)
                                paramsDiff = true;

                            // If the current function is itself in the list, every field equals
                            // itself here, so comparing it with itself marks nothing.
                            if (currentFunc._g2814[i].Copyright_LorriVik_g416 != func._g2814[i].Copyright_LorriVik_g416) {
                                paramsDiff = true;
                                if (currentFunc._g2814[i]._g3859._g3934 != func._g2814[i]._g3859._g3934) {
                                    // The exchange is symmetric: if one parameter is Int and the
                                    // other Double, the first's _g3857 gains Double and the
                                    // second's gains Int. The matcher later reads these sets.
                                    currentFunc._g2814[i]._g3857.Add(func._g2814[i]._g3859._g3934);
                                    func._g2814[i]._g3857.Add(currentFunc._g2814[i]._g3859._g3934);
                                }
                            }
                        }
                        if (paramsDiff) {
                            // Both functions always get the same call, chosen by whether their
                            // _g406 values agree.
                            if (func._g695.Copyright_LorriVik_g406 == currentFunc._g695.Copyright_LorriVik_g406) {
                                currentFunc._g3974();
                                func._g3974();
                            }
                            else {
                                currentFunc._g3975();
                                func._g3975();
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns true when one trimmed argument string can be passed to the described parameter. It
    /// resolves the argument's type and then applies exact, numeric-widening, Object, or
    /// class-hierarchy rules.
    /// </summary>
    static bool ParamMatchesParamInfo(string param, _g3848 paramInfo) {
        if (param.Length == 0 || paramInfo.Copyright_LorriVik_g416.Length == 0)
            return false;

        // When App._g99 is set, this special argument matches any parameter. Otherwise it is
        // refused only by an unqualified parameter with no _g418 whose enum type is Boolean, Char,
        // IntPtr, UIntPtr, Date, or passes _g3464.
        if (param == Copyright_LorriVik_g2436._g2478) {
            if (App._g99)
                return true;
            else if (paramInfo._g3858.Length == 0 && paramInfo._g418.Length == 0 &&
                paramInfo._g3859._g3934 != _g270.None &&
                (paramInfo._g3859._g3934 == _g270.Boolean ||
                paramInfo._g3859._g3934 == _g270.Char ||
                paramInfo._g3859._g3934 == _g270.IntPtr || paramInfo._g3859._g3934 == _g270.UIntPtr ||
                paramInfo._g3859._g3934 == _g270.Date ||
                Copyright_LorriVik_g3406._g3464(paramInfo._g3859._g3934))) {
                return false;
            }
            return true;
        }

        string paramType;
        string namespaceOrClass;
        string arrayOptionalParam;
        // Splits the argument into a type name, a namespace-or-class qualifier, and a third part;
        // the last two come back empty when absent.
        Copyright_LorriVik_g3406.Copyright_LorriVik_g3051(param, out paramType, out namespaceOrClass, out arrayOptionalParam, false, false);
        // If no type name can be extracted, only a parameter whose enum type is Object accepts the
        // argument.
        if (paramType.Length == 0) {
            if (paramInfo._g3859._g3934 == _g270.Object)
                return true;
            return false;
        }

        //skip functions with varying or fewer parameters, don't use function if optional parameters otherwise
        if (arrayOptionalParam.Length == 0 && paramInfo._g418.Length > 0)
            return false;
        // An argument with a third part needs a parameter that has _g418 or has _g3852 set.
        if (arrayOptionalParam.Length > 0 && paramInfo._g418.Length == 0 && !paramInfo._g3852)
            return false;
        //skip functions with different namespace types
        if (namespaceOrClass.Length == 0 && paramInfo._g3858.Length > 0) {
            // Under any of these four App flags, an unqualified argument can still match a
            // qualified parameter. The parameter's string must pass _g3515, and the first piece of
            // its namespace must equal the argument's type name.
            if (App._g102 || App._g99 ||
                App.Copyright_LorriVik_g106 || App._g103) {
                if (Copyright_LorriVik_g3406._g3515(paramInfo.Copyright_LorriVik_g416) && _g2194._g2200(paramInfo._g3858, 0) == paramType)
                    return true;
            }
            if (!paramInfo._g3852)
                return false;
        }
        else if (namespaceOrClass.Length > 0 && paramInfo._g3858.Length == 0) {
            // A qualified argument never matches an unqualified parameter.
            return false;
        }

        _g270 implicitParamInfoType = paramInfo._g3859._g3934;

        // A qualified argument, or one with a third part, is left as None so that it takes the
        // class-or-struct branch rather than the numeric rules.
        _g270 inputParamType;
        //if namespace or class type, check for inheritance
        if (arrayOptionalParam.Length > 0 || namespaceOrClass.Length > 0)
            inputParamType = _g270.None;
        else
            inputParamType = Copyright_LorriVik_g3406._g3469(paramType);

        if (inputParamType != _g270.None && implicitParamInfoType != _g270.None) {
            if (inputParamType == implicitParamInfoType) {
                return true;
            }
            else if (Copyright_LorriVik_g3406._g3460(implicitParamInfoType)) {
                if (Copyright_LorriVik_g3406._g3460(inputParamType)) {
                    // A Char argument outside App._g99 is treated as UnsignedShort, unless some
                    // overload already takes Char at this position.
                    return JavaTypesCanBeImplicitlyConvertedToType(inputParamType, implicitParamInfoType, paramInfo._g3857);
                }
                else if (!App._g99 &&
                    inputParamType == _g270.Char &&
                    !JavaTypesForParamIncludeJavaType(_g270.Char, paramInfo._g3857) &&
                    JavaTypesCanBeImplicitlyConvertedToType(_g270.UnsignedShort, implicitParamInfoType, paramInfo._g3857))
                    return true;
            }
            else if (implicitParamInfoType == _g270.Float) {
                // Float, Double and Object form a ladder: a wider parameter accepts only when the
                // _g3857 set holds none of the closer types. For example, an Int argument against
                // Double is refused when the set contains Float.
                if (Copyright_LorriVik_g3406._g3460(inputParamType)) {
                    if (!JavaTypesForParamIncludeNumericTypeRelatedToInputNumericType(inputParamType, paramInfo._g3857))
                        return true;
                }
                else if (!App._g99 &&
                    inputParamType == _g270.Char &&
                    !JavaTypesForParamIncludeJavaType(_g270.Char, paramInfo._g3857) &&
                    !JavaTypesForParamIncludeJavaIntegerType(paramInfo._g3857))
                    return true;
            }
            else if (implicitParamInfoType == _g270.Double) {
                if (Copyright_LorriVik_g3406._g3460(inputParamType)) {
                    if (!JavaTypesForParamIncludeNumericTypeRelatedToInputNumericType(inputParamType, paramInfo._g3857) &&
                        !JavaTypesForParamIncludeJavaType(_g270.Float, paramInfo._g3857))
                        return true;
                }
                else if (inputParamType == _g270.Float) {
                    if (!JavaTypesForParamIncludeJavaType(_g270.Float, paramInfo._g3857))
                        return true;
                }
                else if (!App._g99 &&
                    inputParamType == _g270.Char &&
                    !JavaTypesForParamIncludeJavaType(_g270.Char, paramInfo._g3857) &&
                    !JavaTypesForParamIncludeJavaIntegerType(paramInfo._g3857) &&
                    !JavaTypesForParamIncludeJavaType(_g270.Float, paramInfo._g3857))
                    return true;
            }
            else if (implicitParamInfoType == _g270.Object) {
                // Object is the widest step, so it refuses numeric input when the set also holds a
                // related numeric type, Float or Double.
                if (Copyright_LorriVik_g3406._g3460(inputParamType)) { //input is numeric type
                    if (!JavaTypesForParamIncludeNumericTypeRelatedToInputNumericType(inputParamType, paramInfo._g3857) &&
                        !JavaTypesForParamIncludeJavaType(_g270.Float, paramInfo._g3857) &&
                        !JavaTypesForParamIncludeJavaType(_g270.Double, paramInfo._g3857))
                        return true;
                }
                else if (inputParamType == _g270.Float) {
                    if (!JavaTypesForParamIncludeJavaType(_g270.Float, paramInfo._g3857) &&
                        !JavaTypesForParamIncludeJavaType(_g270.Double, paramInfo._g3857))
                        return true;
                }
                else if (inputParamType == _g270.Double) {
                    if (!JavaTypesForParamIncludeJavaType(_g270.Double, paramInfo._g3857))
                        return true;
                }
                else if (!App._g99 && inputParamType == _g270.Char) {
                    if (!JavaTypesForParamIncludeJavaType(_g270.Char, paramInfo._g3857) &&
                        !JavaTypesForParamIncludeJavaIntegerType(paramInfo._g3857) &&
                        !JavaTypesForParamIncludeJavaType(_g270.Float, paramInfo._g3857) &&
                        !JavaTypesForParamIncludeJavaType(_g270.Double, paramInfo._g3857))
                        return true;
                }
                else if (!JavaTypesForParamIncludeJavaType(inputParamType, paramInfo._g3857)) {
                    return true;
                }
            }
        }
        else if (inputParamType == _g270.None) { //if input param is class or struct type
            // When the argument names a class or struct, an Object parameter always accepts it.
            if (implicitParamInfoType == _g270.Object) {
                return true;
            }
            else if (implicitParamInfoType == _g270.None) {
                //if both are constants (e.g. typeof), check for a match
                if (paramInfo._g3852 && arrayOptionalParam.Length > 0 &&
                    Copyright_LorriVik_g3406._g3469(paramType) == Copyright_LorriVik_g3406._g3469(paramInfo._g3853))
                    return true;
                //partial matches - for the end, e.g. Func match Func<int, string>, and for the start, e.g. Race match Console.Race
                else if (paramType.Length == paramInfo.Copyright_LorriVik_g416.Length) {
                    // Equal lengths require an exact match. Unequal lengths try _g3509 with the
                    // shorter string first, then a dotted name reduced by _g3150 against the
                    // other.
                    if (paramType == paramInfo.Copyright_LorriVik_g416)
                        return true;
                }
                else if (paramType.Length < paramInfo.Copyright_LorriVik_g416.Length) {
                    if (Copyright_LorriVik_g3406._g3509(paramType, paramInfo.Copyright_LorriVik_g416))
                        return true;
                    if (paramInfo.Copyright_LorriVik_g416.IndexOf('.') > -1 && _g3105._g3150(paramInfo.Copyright_LorriVik_g416) == paramType)
                        return true;
                }
                else if (paramType.Length > paramInfo.Copyright_LorriVik_g416.Length) {
                    if (Copyright_LorriVik_g3406._g3509(paramInfo.Copyright_LorriVik_g416, paramType))
                        return true;
                    if (paramType.IndexOf('.') > -1 && _g3105._g3150(paramType) == paramInfo.Copyright_LorriVik_g416)
                        return true;
                }

                // Namespace part counts are 0 when unqualified; they are passed along with the
                // names for the node lookups.
                var inputParamTypeNamespaceParts = namespaceOrClass.Length > 0 ? _g2194._g2203(namespaceOrClass) : 0;
                var implicitParamTypeNamespaceParts = paramInfo._g3858.Length > 0 ? _g2194._g2203(paramInfo._g3858) : 0;

                _g3992 inputParamTypeNode = _g4083._g3940._g3035(paramType, inputParamTypeNamespaceParts);
                if (inputParamTypeNode != null) {
                    _g3992 implicitParamTypeNode = _g4083._g3940._g3035(paramInfo.Copyright_LorriVik_g416, implicitParamTypeNamespaceParts);
                    if (implicitParamTypeNode != null) {
                        //input type is child of implicit type, which is converted to same type
                        if (inputParamTypeNode._g770 == implicitParamTypeNode._g770)
                            return true;
                        else if (inputParamTypeNode._g2782 != null) {
                            // This checks only the entries in the argument node's own _g2782 list,
                            // with no recursion, so an indirect ancestor does not match here.
                            foreach (_g419 inputParamBaseTypeInfo in inputParamTypeNode._g2782) {
                                if (inputParamBaseTypeInfo._g422 == implicitParamTypeNode._g770)
                                    return true;
                            }
                        }
                    }
                }
            }
        }
        else if (inputParamType != _g270.None && paramInfo._g3852 && Copyright_LorriVik_g3406._g3469(paramInfo._g3853) == inputParamType) {
            // A resolved argument against an unresolved parameter matches only when the parameter
            // has _g3852 set and its _g3853 resolves to the same enum type.
            return true;
        }

        // All remaining cases fail, for example a numeric argument against a differing parameter
        // type that is neither numeric, Float, Double nor Object.
        return false;
    }
    /// <summary>
    /// This is a linear membership test; a null set counts as empty and yields false.
    /// </summary>
    static bool JavaTypesForParamIncludeJavaType(_g270 type, HashSet<_g270> javaTypesForParam) {
        if (javaTypesForParam != null) {
            foreach (_g270 javaType in javaTypesForParam) {
                if (javaType == type)
                    return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Exactly five members count as integer types here.
    /// </summary>
    static bool JavaTypesForParamIncludeJavaIntegerType(HashSet<_g270> javaTypesForParam) {
        if (javaTypesForParam != null) {
            foreach (_g270 javaType in javaTypesForParam) {
                if (javaType == _g270.UnsignedShort || javaType == _g270.Int || javaType == _g270.UnsignedInt ||
                    javaType == _g270.Long || javaType == _g270.UnsignedLong)
                    return true;
            }
        }
        return false;
    }
    /// <summary>
    /// True when some numeric type in the set passes _g3500 with the argument's type first.
    /// </summary>
    static bool JavaTypesForParamIncludeNumericTypeRelatedToInputNumericType(_g270 inputType, HashSet<_g270> javaTypesForParam) {
        if (javaTypesForParam != null) {
            foreach (_g270 javaType in javaTypesForParam) {
                if (Copyright_LorriVik_g3406._g3460(javaType) && Copyright_LorriVik_g3406._g3500(inputType, javaType))
                    return true;
            }
        }
        return false;
    }
    /// <summary>
    /// True only when inputType passes _g3500 against implicitType and no numeric sibling T is
    /// closer. A closer T is one where _g3457(T, implicitType) returns implicitType and inputType
    /// also passes _g3500 against T. The code's own example is float converting to both long and
    /// ulong.
    /// </summary>
    static bool JavaTypesCanBeImplicitlyConvertedToType(_g270 inputType, _g270 implicitType, HashSet<_g270> javaTypesForParam) {
        if (Copyright_LorriVik_g3406._g3500(inputType, implicitType)) { //if input numeric type can be implicitly converted to implicit type
                                                      //now check that input type can't be implicitly converted to a different implicit type,
                                                      //in the case of different implicit types that allow conversion from input type
                                                      //(e.g. float can convert to long and ulong)
            if (javaTypesForParam != null) {
                foreach (_g270 javaType in javaTypesForParam) {
                    if (Copyright_LorriVik_g3406._g3460(javaType) && Copyright_LorriVik_g3406._g3457(javaType, implicitType) == implicitType && Copyright_LorriVik_g3406._g3500(inputType, javaType))
                        return false;
                }
            }
            return true;
        }

        return false;
    }

    /// <summary>
    /// Returns true when the arguments do NOT fit. That happens when the count is out of range or
    /// any non-empty argument fails ParamMatchesParamInfo; otherwise it returns false.
    /// </summary>
    public static bool ParametersMismatch(string[] inParams, Copyright_LorriVik_g401 funcInfo, IReadOnlyList<_g3848> paramInfos) {
        int inParamArrayLength = inParams.Length;
        if (funcInfo._g410) {
            //skip functions with varying or fewer parameters
            if (inParamArrayLength < funcInfo._g409)
                return true;
        }
        else {
            // Without _g410 both bounds apply: with min 1 and max 3, four arguments return true
            // immediately.
            if (inParamArrayLength > funcInfo._g408 || inParamArrayLength < funcInfo._g409)
                return true;
        }

        for (int i = 0; i < inParamArrayLength; i++) {
            // With _g410 set, only the minimum is enforced, and arguments at index _g408 or beyond
            // are not type-checked.
            if (funcInfo._g410 && i >= funcInfo._g408)
                break;

            // Arguments that are empty after trimming are skipped, so they never cause a mismatch.
            string param = inParams[i].Trim();
            if (param.Length > 0) {
                // Arguments are matched to paramInfos by position, so paramInfos needs an entry
                // for every index that reaches this check.
                if (!ParamMatchesParamInfo(param, paramInfos[i]))
                    return true;
            }
        }

        return false;
    }
}
