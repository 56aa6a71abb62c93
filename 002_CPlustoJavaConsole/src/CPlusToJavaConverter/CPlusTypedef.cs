/*
 * Keeps a table of C++ typedefs seen so far and rewrites later lines so each use of a typedef name
 * is replaced by the type it stands for. TypedefReplaceTypeOccurrences records each definition as
 * a TypedefInstance, tagged with the preprocessor-conditional depth, scope level, switch context
 * and index bounds in force at that point. ApplyTypedefVariablesToOtherLines then picks the
 * instance that fits the current position and calls its Replace method on the line.
 * RemoveOutOfScopeTypedefs and RemovePreprocessorConditional are called as the parser leaves
 * scopes and conditionals, so that stale instances stop matching.
 */
using System.Collections.Generic;
using System.Text;

public sealed partial class CPlusTypedef
{
    /// <summary>
    /// Maps each defined typedef name, which for array typedefs still carries its brackets, to
    /// every definition recorded for it. A key can stay behind with an empty list after its
    /// instances are removed.
    /// </summary>
    private readonly Dictionary<string, List<TypedefInstance>> _typedefs = new Dictionary<string, List<TypedefInstance>>();

    /// <summary>
    /// Names defined more than once, or defined inside a preprocessor conditional.
    /// GetContentsFromLineAndConvert reports header-file typedefs of these names as a conversion
    /// problem.
    /// </summary>
    private readonly HashSet<string> _multiplyDefinedTypedefTypes = new HashSet<string>();

    /// <summary>
    /// One recorded definition of a typedef name, holding the replacement type text and the
    /// position data used to decide where it still applies.
    /// </summary>
    private sealed class TypedefInstance
    {
        private readonly string _newType;
        private readonly int _preprocessorConditional;
        /// <summary>
        /// Set to false by RemoveCondition; Matches then rejects the instance, but it stays in its
        /// list.
        /// </summary>
        private bool _valid;
        private readonly string _context;
        private readonly int _scopeLevel;
        /// <summary>
        /// A value of -1 means the bound is unused. AccessibilityCheck tests the switch bound
        /// first, then this bound, then the scope level.
        /// </summary>
        private readonly int _typedefAccessibleFromIndex_Not_InSwitch_Exclusive;
        private readonly int _typedefAccessibleInSwitchToIndexExclusive;

        public TypedefInstance(string newType, int preprocessorConditional, string context,
          int scopeLevel, int typedefAccessibleFromIndex_Not_InSwitch_Exclusive, int typedefAccessibleInSwitchToIndexExclusive)
        {
            _newType = newType; _preprocessorConditional = preprocessorConditional; _valid = true; _context = context;
            _scopeLevel = scopeLevel;
            _typedefAccessibleFromIndex_Not_InSwitch_Exclusive = typedefAccessibleFromIndex_Not_InSwitch_Exclusive;
            _typedefAccessibleInSwitchToIndexExclusive = typedefAccessibleInSwitchToIndexExclusive;
        }

        /// <summary>
        /// Invalidates the instance only when it was recorded at exactly this conditional depth.
        /// </summary>
        public void RemoveCondition(int preprocessorConditional)
        {
            if (_preprocessorConditional == preprocessorConditional)
                _valid = false;
        }

        /// <summary>
        /// Returns true when the instance has gone out of reach and should be dropped. Only the
        /// first bound that is set (not -1) decides. For example, a typedef recorded at scope 2
        /// with both index bounds at -1 is dropped once scopeLevel is 1 or 0, while one recorded at
        /// scope 0 is never dropped by the scope test.
        /// </summary>
        public bool AccessibilityCheck(int scopeLevel, int fromIndex, int toIndex)
        {
            if (_typedefAccessibleInSwitchToIndexExclusive > -1)
            {
                if (_typedefAccessibleInSwitchToIndexExclusive > 1 && toIndex > 1 && toIndex < _typedefAccessibleInSwitchToIndexExclusive)
                {
                    return true;
                }
            }
            else if (_typedefAccessibleFromIndex_Not_InSwitch_Exclusive > -1)
            {
                if (_typedefAccessibleFromIndex_Not_InSwitch_Exclusive > 1 && fromIndex > 1
                    && fromIndex < _typedefAccessibleFromIndex_Not_InSwitch_Exclusive)
                {
                    return true;
                }
            }
            else if (_scopeLevel > 0 && scopeLevel > -1 && scopeLevel < _scopeLevel)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Requires exact equality of scope level and both index bounds, not containment, so a
        /// lookup from a deeper scope does not match.
        /// </summary>
        public bool Matches(int scopeLevel, int typedefAccessibleFromIndex_Not_InSwitch_Exclusive,
          int typedefAccessibleInSwitchToIndexExclusive)
        {
            return _valid && (_scopeLevel == scopeLevel
              && _typedefAccessibleFromIndex_Not_InSwitch_Exclusive == typedefAccessibleFromIndex_Not_InSwitch_Exclusive
              && _typedefAccessibleInSwitchToIndexExclusive == typedefAccessibleInSwitchToIndexExclusive);
        }

        /// <summary>
        /// Rewrites uses of originalType in str into _newType. First each use is swapped for the
        /// marker "Tangible::" plus the name, then every marker is expanded. The typedef line
        /// itself and a using-alias for the same name are left as they are.
        /// </summary>
        public void Replace(ref string str, string originalType, string cSwitchVariable)
        {
            if (str.SubstrEquals(0, "typedef", true, true) && str.TrimEnd(';', ' ').SubstrEndsWith(str.TrimEnd(';', ' ').Length - 1, originalType, false, true))
            {
                //this occurs when we have something like: typedef int Integer;
                return;
            }
            if (str.RemoveWhitespace().StartsWithOrdinal("using" + originalType + "=")) //handle c++ 11 alias declarations
                return;

            // Array typedef such as "typedef int Arr[10];" gives originalType "Arr[10]",
            // bracketText "[10]" and _newType "int". Then "Arr a;" becomes "Tangible::Arr a;",
            // then "Tangible::Arr a[10];", and finally "int a[10];".
            if (originalType.EndsWith(']'))
            {
                int arrayStartingIndex = BracketMatcher.FindOpening(originalType, originalType.Length - 1);
                string bracketText = originalType.Substring(arrayStartingIndex);
                string typeWithoutBrackets = originalType.Substring(0, arrayStartingIndex).TrimEnd();

                string nameSpacePrefixedType = "Tangible::" + typeWithoutBrackets;
                // Unqualified uses are replaced only when the typedef has no context or its
                // context equals the current switch variable.
                if (_context.Length == 0 || _context == cSwitchVariable)
                {
                    str = str.ReplaceWordWithOptionalTrailing(typeWithoutBrackets, nameSpacePrefixedType, true, true);
                }
                // Builds prefixes from the last qualifier forward and replaces qualified uses. For
                // context "A.B" it tries "B::Arr" and then "B::A::Arr".
                if (_context.Length > 0)
                {
                    string[] qualifiers = _context.SplitAtTopLevel('.', false);
                    string contextPart = "";
                    for (int j = qualifiers.Length - 1; j >= 0; j--)
                    {
                        if (j < qualifiers.Length - 1)
                            contextPart += "::";
                        contextPart += qualifiers[j];
                        str = str.ReplaceWordWithOptionalTrailing(contextPart + "::" + typeWithoutBrackets, nameSpacePrefixedType, true, true);
                    }
                }

                int index = -1;
                while ((index = str.IndexWordOutsideQuotes(nameSpacePrefixedType, index + 1, true)) > -1)
                {
                    if (App.Exiting)
                        return;

                    // The next token after the marker, skipping spaces, '*' and '&', is taken as
                    // the declared variable name; the brackets go after it.
                    string tail = Utilities.GetNextLexicalToken(str.Substring(index + nameSpacePrefixedType.Length).TrimStart(' ', '*', '&'),
                      0);
                    int tailIndex = str.IndexOfOrdinal(tail, index + nameSpacePrefixedType.Length);

                    // The brackets are inserted after the variable first, so the marker's index
                    // stays valid for the Remove that follows.
                    str = str.Insert(tailIndex + tail.Length, bracketText);
                    str = str.Remove(index, nameSpacePrefixedType.Length, _newType);
                }
            }
            else //non-array
            {
                // Set once any marker is expanded or any context qualifier is processed; it gates
                // the pointer-declarator split below.
                bool functionalForm = false;
                string nameSpacePrefixedType = "Tangible::" + originalType;
                if (_context.Length == 0 || _context == cSwitchVariable)
                {
                    int index = -1;
                    while ((index = str.IndexWordOutsideQuotes(originalType, index + 1, true)) > -1)
                    {
                        if (App.Exiting)
                            return;

                        // Uses that declare or name something else are skipped: a type declared
                        // with this name (class, struct, interface, union), an explicit
                        // constructor, a destructor after '~', or a leading name followed by '('.
                        if (index > 0)
                        {
                            string prevWord = Utilities.GetPrevLexicalToken(str.Substring(0, index).TrimEnd(), -1);
                            if (prevWord.Length > 0)
                            {
                                if (prevWord == Globals.CS_CLASS || prevWord == Globals.CS_STRUCT || prevWord == Globals.CS_INTERFACE || prevWord == "union")
                                    continue;
                                else if (prevWord == "explicit" && str.PeekAtNonWhitespaceCharFromIndex(index + originalType.Length) == '(')
                                    continue;
                            }
                            else if (str.PeekAtNonWhitespaceCharFromIndex(index + originalType.Length) == '(')
                                continue;
                            else if (str.PeekAtNonWhitespacePriorToIndex(index - 1) == '~')
                                continue;
                        }
                        else if (str.PeekAtNonWhitespaceCharFromIndex(index + originalType.Length) == '(')
                            continue;

                        // A qualified constructor of the form "Name::Name" is left unreplaced.
                        if (!str.SubstrEquals(index + originalType.Length, "::" + originalType, false, true))
                        {
                            str = str.Remove(index, originalType.Length, nameSpacePrefixedType);
                        }
                    }
                }
                if (_context.Length > 0)
                {
                    string[] qualifiers = _context.SplitAtTopLevel('.', false);
                    string contextPart = "";
                    for (int j = qualifiers.Length - 1; j >= 0; j--)
                    {
                        if (j < qualifiers.Length - 1)
                            contextPart += "::";
                        contextPart += qualifiers[j];
                        str = str.ReplaceWordWithOptionalTrailing(contextPart + "::" + originalType, nameSpacePrefixedType, true, true);
                        functionalForm = true;
                    }
                }

                // Expands every marker, whether it came from a bare or a qualified use, into the
                // real type text.
                int newTypeIndex = -1;
                while ((newTypeIndex = str.IndexWordOutsideQuotes(nameSpacePrefixedType, newTypeIndex + 1, true)) > -1)
                {
                    str = str.Remove(newTypeIndex, nameSpacePrefixedType.Length, _newType);
                    functionalForm = true;
                }

                // A pointer typedef spread over several declarators loses the pointer on all but
                // the first. With "typedef int* IntPtr;", "IntPtr a, b" becomes "int* a, b" and is
                // rebuilt as "int* a, *b". Declarator lists that contain '(' are left as they are.
                if (functionalForm && _newType.EndsWith('*') && str.SubstrEquals(0, _newType, true, true))
                {
                    int typeStart = str.IndexOfOrdinal(_newType);
                    string declarators = str.Substring(typeStart + _newType.Length);
                    if (declarators.IndexOf('(') == -1)
                    {
                        string[] funcParts = declarators.SplitAtTopLevel(',', false);
                        if (funcParts.Length > 1)
                        {
                            StringBuilder funcSB = new StringBuilder(str.Substring(0, typeStart + _newType.Length).TrimEnd() + " " + funcParts[0].Trim());
                            for (int l = 1; l < funcParts.Length; l++)
                            {
                                funcSB.Append(", ");
                                funcSB.Append("*" + funcParts[l].Trim());
                            }
                            str = funcSB.ToString();
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns true when the line is a typedef the caller should treat as handled. tempFlag is set
    /// only when one of the multiline helpers claims it. A typedef line that does not end with ';'
    /// and is not claimed by either helper returns false.
    /// </summary>
    internal bool GetContentsFromLineAndConvert(ref string str, List<string> problems, bool isInHeaderFile, out bool tempFlag)
    {
        tempFlag = false;

        if (str.SubstrEquals(0, "typedef ", true, true))
        {
            if (TypedefUtilities.HandleMultilineWithNestedArrayTypedef(ref str))
            {
                tempFlag = true;
                return true;
            }
            else if (TypedefUtilities.HandleMultilineWithFunctionPointerTypedef(str))
            {
                tempFlag = true;
                return true;
            }
            else if (str.EndsWith(';'))
            {
                string originalType = TypedefUtilities.GetTypedefDefinedType(str);
                if (originalType.Length > 0)
                {
                    // In a header, a typedef whose name is already known to be multiply or
                    // conditionally defined is reported, and its text is appended to problems
                    // after the problem header.
                    if (isInHeaderFile && _multiplyDefinedTypedefTypes != null && _multiplyDefinedTypedefTypes.Contains(originalType))
                    {
                        CSharpConversionMetadataCollection.LogError(ConversionProblem.TypedefsDefinedInConditionalsCanOnlyBeReplacedWithinConditionalScope);
                        CSharpConversionMetadataCollection.AddProblemHeader(problems);
                        problems.Add(TextUtilities.LineText(str));
                    }
                }
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Records the typedef on str so later lines can use it. Typedefs already known are first
    /// applied to the definition itself, so that with Integer already mapped to int, "typedef
    /// Integer Count" stores "int" for Count. alreadyDefined reports whether the name was already
    /// in the table.
    /// </summary>
    internal void TypedefReplaceTypeOccurrences(string str, string cSwitchVariable, out bool alreadyDefined, bool ignoreTypedefDefinitions,
      int nestedPreprocessorConditionals, int scopeLevel, int typedefAccessibleFromIndex_Not_InSwitch_Exclusive, int typedefAccessibleInSwitchToIndexExclusive)
    {
        alreadyDefined = false;
        // The trailing semicolon is trimmed from str before the defined name is looked up.
        str = str.TrimEnd(';').TrimEnd();

        string firstTypeString = TypedefUtilities.GetTypedefDefinedType(str);
        if (firstTypeString.Length == 0)
            return;

        //be sure not to replace any parts of the type in the name being added to _typedefs by swapping the name
        //for a temporary marker and then restoring it
        int rangeIndex = str.IndexOfVariableDefinition(firstTypeString);
        string lineWithTemp = str;
        lineWithTemp = lineWithTemp.Remove(rangeIndex, firstTypeString.Length, "TangibleFooTemp");
        ApplyTypedefVariablesToOtherLines(ref lineWithTemp, true, cSwitchVariable, scopeLevel,
          typedefAccessibleFromIndex_Not_InSwitch_Exclusive, typedefAccessibleInSwitchToIndexExclusive);
        str = lineWithTemp.Replace("TangibleFooTemp", firstTypeString);

        // The name and its position are looked up again because the expansion above may have
        // shifted the text.
        firstTypeString = TypedefUtilities.GetTypedefDefinedType(str);
        rangeIndex = str.IndexOfVariableDefinition(firstTypeString);
        int typedefEndIndex = str.IndexOfOrdinal("typedef") + "typedef".Length;
        // The replacement type is everything between the "typedef" keyword and the defined name.
        string newType = str.Substring(typedefEndIndex, rangeIndex - typedefEndIndex).Trim();
        if (newType == firstTypeString)
            return;

        // A parenthesised array declarator is reduced to its plain array name. For example,
        // "(*P)[4]" has its closing parenthesis at index 3 removed, then the opening one, giving
        // "*P[4]"; trimming the leading '*' leaves "P[4]".
        if (firstTypeString.StartsWith("(", System.StringComparison.Ordinal) && firstTypeString.EndsWith(']'))
        {
            int firstTypeEndPos = BracketMatcher.FindClosing(firstTypeString, 0);
            if (firstTypeEndPos > -1)
            {
                firstTypeString = firstTypeString.Remove(firstTypeEndPos, 1).Remove(0, 1).TrimStart('*', '&', ' ');
            }
        }

        // Whole-word occurrences of the defined name inside its own replacement text get the
        // suffix "TangibleTempFlag_", and the stored type keeps that suffix.
        newType = newType.ReplaceWordWithOptionalTrailing(firstTypeString, firstTypeString + "TangibleTempFlag_", true, true);
        if (_typedefs.ContainsKey(firstTypeString))
        {
            alreadyDefined = true;
            // With ignoreTypedefDefinitions set, a second definition deletes every recorded
            // instance of the name and adds none.
            if (ignoreTypedefDefinitions)
            {
                _typedefs.Remove(firstTypeString);
                return;
            }
            if (!_multiplyDefinedTypedefTypes.Contains(firstTypeString))
                _multiplyDefinedTypedefTypes.Add(firstTypeString);
        }
        else
        {
            _typedefs.Add(firstTypeString, new List<TypedefInstance>());
            // A first definition made inside a preprocessor conditional is flagged at once, as if
            // defined more than once.
            if (nestedPreprocessorConditionals > 0 && !_multiplyDefinedTypedefTypes.Contains(firstTypeString))
            {
                _multiplyDefinedTypedefTypes.Add(firstTypeString);
            }
        }

        _typedefs[firstTypeString].Add(new TypedefInstance(newType, nestedPreprocessorConditionals, cSwitchVariable,
          scopeLevel, typedefAccessibleFromIndex_Not_InSwitch_Exclusive, typedefAccessibleInSwitchToIndexExclusive));
    }

    /// <summary>
    /// Succeeds only when exactly one valid instance matches the position exactly. When none or
    /// several match, it returns false with typedefInstance null.
    /// </summary>
    private bool AccessibleTypedef(List<TypedefInstance> instances, int scopeLevel, int typedefAccessibleFromIndex_Not_InSwitch_Exclusive,
      int typedefAccessibleInSwitchToIndexExclusive, out TypedefInstance typedefInstance)
    {
        typedefInstance = null;
        foreach (TypedefInstance instance in instances)
        {
            if (instance.Matches(scopeLevel, typedefAccessibleFromIndex_Not_InSwitch_Exclusive,
              typedefAccessibleInSwitchToIndexExclusive))
            {
                if (typedefInstance == null)
                {
                    typedefInstance = instance;
                }
                else
                {
                    typedefInstance = null;
                    return false;
                }
            }
        }
        return typedefInstance != null;
    }

    /// <summary>
    /// Drops every instance that AccessibilityCheck reports as out of reach. When a list becomes
    /// empty, its name leaves the multiply-defined set, but the key stays in _typedefs.
    /// </summary>
    internal void RemoveOutOfScopeTypedefs(int scopeLevel, int fromIndex, int toIndex)
    {
        foreach (string originalType in _typedefs.Keys)
        {
            List<TypedefInstance> instances = _typedefs[originalType];
            for (int i = 0; i < instances.Count; i++)
            {
                if (instances[i].AccessibilityCheck(scopeLevel, fromIndex, toIndex))
                {
                    instances.RemoveAt(i);
                    i--;
                    if (instances.Count == 0 && _multiplyDefinedTypedefTypes.Contains(originalType))
                        _multiplyDefinedTypedefTypes.Remove(originalType);
                }
            }
        }
    }

    /// <summary>
    /// Marks the instances recorded at this conditional depth invalid, without removing them.
    /// </summary>
    internal void RemovePreprocessorConditional(int preprocessorConditional)
    {
        foreach (string originalType in _typedefs.Keys)
        {
            foreach (TypedefInstance instance in _typedefs[originalType])
            {
                instance.RemoveCondition(preprocessorConditional);
            }
        }
    }

    /// <summary>
    /// Applies every recorded typedef whose name, without array brackets, appears as a word in str.
    /// The check is done once per name, before any replacement.
    /// </summary>
    internal void ApplyTypedefVariablesToOtherLines(ref string str, bool isTypedefLine, string cSwitchVariable, int scopeLevel,
      int typedefAccessibleFromIndex_Not_InSwitch_Exclusive, int typedefAccessibleInSwitchToIndexExclusive)
    {
        foreach (var typedefOriginalType in _typedefs.Keys)
        {
            string originalTypeWithoutBrackets;
            if (typedefOriginalType.EndsWith(']'))
            {
                int openBracketIndex = BracketMatcher.FindOpening(typedefOriginalType, typedefOriginalType.Length - 1);
                if (openBracketIndex > -1)
                {
                    originalTypeWithoutBrackets = typedefOriginalType.Substring(0, openBracketIndex).TrimEnd();
                }
                else
                    originalTypeWithoutBrackets = typedefOriginalType;
            }
            else
                originalTypeWithoutBrackets = typedefOriginalType;

            if (str.IndexOfWordOutsideQuotes(originalTypeWithoutBrackets, 0, true) > -1)
            {
                // Several definitions need a single exact match for the current position;
                // otherwise an error naming the typedef is logged and str is left unchanged for
                // that name.
                if (_typedefs[typedefOriginalType].Count > 1)
                {
                    if (AccessibleTypedef(_typedefs[typedefOriginalType], scopeLevel, typedefAccessibleFromIndex_Not_InSwitch_Exclusive,
                      typedefAccessibleInSwitchToIndexExclusive,
                      out var typedefInstance))
                    {
                        typedefInstance.Replace(ref str, typedefOriginalType, cSwitchVariable);
                    }
                    else
                    {
                        CSharpConversionMetadataCollection.LogError(ConversionProblem.TypedefDefinedInMultiplePreprocessorConditionalsAndCannotBeReplaced, typedefOriginalType);
                    }
                }
                else if (_typedefs[typedefOriginalType].Count > 0)
                {
                    // With one instance, it is applied directly without the scope and index match
                    // that the multi-instance path requires.
                    _typedefs[typedefOriginalType][0].Replace(ref str, typedefOriginalType, cSwitchVariable);
                }
            }
        }
    }
}
