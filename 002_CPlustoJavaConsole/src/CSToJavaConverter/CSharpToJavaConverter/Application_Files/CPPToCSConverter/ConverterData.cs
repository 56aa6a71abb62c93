/*
 * Keeps the symbol data that a conversion pass builds up about names, templates, types, functions
 * and variables, and answers the converter's questions from it. DefineName, DefineTemplate,
 * AddGlobalNamespaceTypeDeclarationName and InheritMembers fill the shared maps. The query
 * methods, such as IsTemplateName, GetTypeCategory, IsInheritedMember and IsInstanceFunction, read
 * those maps back, often through FindVariable, FindTypeDeclaration or the scope and name maps.
 * GetTypeCategory and GetFunctions memoize their answers in caches that ClearSemiTempData empties.
 * ClearNonCoreData resets the namespace and template maps, the two numbering counters and the
 * prototype-finder data. AddObjectCreationKeywords uses the recorded class types to rewrite a
 * source line in place, inserting the JavaKeywords.New keyword before constructor-style calls.
 */
using System.Collections.Generic;

namespace CPlusToJavaConsole
{
    internal abstract partial class ConverterData : PrototypeFinder
    {
        #region Constructors

        protected ConverterData()
        {
        }

        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// Appends the running constant count to value from the second call on. With a fresh
        /// counter the first call leaves "MAX" unchanged, the second turns it into "MAX2" and the
        /// third into "MAX3". The counter is shared by every caller and only returns to zero in
        /// ClearNonCoreData.
        /// </summary>
        public void AddConstantNumber(ref string value)
        {
            this.constantCount++;

            if (this.constantCount > 1)
            {
                value += this.constantCount.ToString();
            }
        }

        /// <summary>
        /// Numbers enum names the same way as AddConstantNumber but with its own counter. The first
        /// name stays as given, and later ones get 2, 3 and so on appended.
        /// </summary>
        public void AddEnumNumber(ref string value)
        {
            this.enumNumber++;

            if (this.enumNumber > 1)
            {
                value += this.enumNumber.ToString();
            }
        }

        /// <summary>
        /// Resets everything tied to one conversion unit but leaves the type-category and
        /// function-lookup caches alone; ClearSemiTempData empties those separately.
        /// </summary>
        protected void ClearNonCoreData()
        {
            this.namespaceNameToTypeDeclarationsMap.Clear();
            this.elaboratedNameToIsTemplateMap.Clear();
            this.constantCount = 0;
            this.enumNumber = 0;
            this.ClearPrototypeFinderData();
        }

        /// <summary>
        /// Empties the two memo caches. GetTypeCategory and GetFunctions answer from these caches
        /// without re-checking the maps, so entries added after a name was cached are not seen by
        /// those lookups until this runs.
        /// </summary>
        public void ClearSemiTempData()
        {
            this.typeNameToCategoryMap.Clear();
            this.functionLookupCache.Clear();
        }

        /// <summary>
        /// Records, for the identifier in a declaration, each namespace path it was declared in.
        /// Outside any namespace the path is empty and nothing is recorded.
        /// </summary>
        public void DefineName(string name)
        {
            string currentNamespace = ConverterState.Current.GetNamespacePath();
            
            if (currentNamespace.Length > 0)
            {
                // Trailing semicolons and spaces are trimmed before the identifier is taken, so
                // "Foo;" and "Foo" give the same key. An empty identifier is ignored.
                string nsToUse = IdentifierHelperMethods.GetIdentifier(name.TrimEnd(';', ' '), -1);

                if (nsToUse.Length > 0)
                {
                    // The set is created the first time the identifier is seen and then collects
                    // one entry per distinct namespace path.
                    if (!this.namespaceNameToTypeDeclarationsMap.ContainsKey(nsToUse))
                    {
                        this.namespaceNameToTypeDeclarationsMap.Add(nsToUse, new HashSet<string>());
                    }

                    if (!this.namespaceNameToTypeDeclarationsMap[nsToUse].Contains(currentNamespace))
                    {
                        this.namespaceNameToTypeDeclarationsMap[nsToUse].Add(currentNamespace);
                    }
                }
            }
        }

        /// <summary>
        /// Writes to the namespace map rather than the template map. It finds the first identifier
        /// whose set holds fullyQualifiedName and adds elaboratedName to that same set, then stops.
        /// It does nothing if no set holds fullyQualifiedName.
        /// </summary>
        public void AddToIsTemplateMap(string elaboratedName, string fullyQualifiedName)
        {
            foreach (string name in this.namespaceNameToTypeDeclarationsMap.Keys)
            {
                foreach (string ns in this.namespaceNameToTypeDeclarationsMap[name])
                {
                    if (ns == fullyQualifiedName)
                    {
                        if (!this.namespaceNameToTypeDeclarationsMap[name].Contains(elaboratedName))
                        {
                            this.namespaceNameToTypeDeclarationsMap[name].Add(elaboratedName);
                        }

                        return;
                    }
                }
            }
        }
        
        /// <summary>
        /// Returns the live set stored under the current namespace name, so a caller that modifies
        /// it changes the map. Returns null when nothing was recorded for that namespace.
        /// </summary>
        public HashSet<string> CurrentNamespaceAliases
        {
            get
            {
                if (this.namespaceNameToTypeDeclarationsMap.ContainsKey(ConverterState.Current.CurrentNamespace))
                {
                    return this.namespaceNameToTypeDeclarationsMap[ConverterState.Current.CurrentNamespace];
                }

                return null;
            }
        }
        
        /// <summary>
        /// Uses an exact, case-sensitive match against the current namespace's set. When there is
        /// no set, every name is reported as not defined.
        /// </summary>
        protected override bool ContainsTypeDefinition(string name)
        {
            HashSet<string> set = this.CurrentNamespaceAliases;

            if (set != null)
            {
                foreach (string name2 in set)
                {
                    if (name2 == name)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Names prefixed "DefineConstants." count as constants without any lookup. Otherwise only
        /// a variable found directly, not through indexing or inheritance, can count, and its own
        /// IsConstant flag decides. Unknown names give false.
        /// </summary>
        public bool IsConstant(string name)
        {
            if (FastStringMethods.StartsWith(name, "DefineConstants."))
            {
                return true;
            }

            VariableData variable = this.FindVariable(name, out bool isIndexed, out bool isInherited);

            if (isIndexed | isInherited)
            {
                return false;
            }

            return variable != null && variable.IsConstant;
        }
        
        /// <summary>
        /// Registers one template definition under name. The argument list is expected right after
        /// the first ']' at or after templateBeginIndex; when the character after it is not '(',
        /// nothing is recorded.
        /// </summary>
        public void DefineTemplate(string line, string name, int templateBeginIndex)
        {
            int templateAngleBeginIndex = line.IndexOf(']', templateBeginIndex);

            if (templateAngleBeginIndex + 1 < line.Length && StringHelperMethods.GetCharAtIndexFromNonNullString(line, templateAngleBeginIndex + 1) == '(')
            {
                //if the template has template arguments:

                int argumentListBeginIndex = line.IndexOf('(', templateAngleBeginIndex + 1);
                // An unbalanced argument list, where the closing index is -1, records nothing.
                int argumentListEndIndex = ObjectCreationHelperMethods.GetClosingParenthesisOrBracketOrBrace(line, argumentListBeginIndex);

                if (argumentListEndIndex > -1)
                {
                    string argumentListText = ObjectCreationHelperMethods.GetArgumentListText(line, argumentListBeginIndex, argumentListEndIndex);

                    if (argumentListText.Length > 0)
                    {
                        // The argument count is the number of pieces from splitting the argument
                        // text on commas, so "T, U" counts as 2.
                        int numTemplateArguments = StringHelperMethods.Split(argumentListText, ',', false).Length;

                        if (numTemplateArguments > 0)
                        {
                            // Each definition appends its own entry, so a name defined more than
                            // once holds several TemplateNameData items, each with its own
                            // argument count.
                            if (!this.elaboratedNameToIsTemplateMap.ContainsKey(name))
                            {
                                this.elaboratedNameToIsTemplateMap.Add(name, new List<TemplateNameData>());
                            }

                            string insertText = VariableHelperMethods.GetInsertText(line, templateBeginIndex);

                            this.elaboratedNameToIsTemplateMap[name].Add(new TemplateNameData(numTemplateArguments, insertText));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fundamental types are never templates. The name is normalized and its template arguments
        /// are removed before the lookup, so a use written with arguments finds the entry
        /// registered under the name without them.
        /// </summary>
        public bool IsTemplateName(string name)
        {
            if (TypeHelperMethods.IsFundamentalType(name))
            {
                return false;
            }

            TypeNameHelperMethods.NormalizeTypeName(ref name);

            return this.elaboratedNameToIsTemplateMap.ContainsKey(DeclarationHelperMethods.RemoveTemplateArguments(name));
        }

        /// <summary>
        /// Applies the same normalization as IsTemplateName. Returns the stored list itself, one
        /// entry per recorded definition, or null when the name was never registered.
        /// </summary>
        public IReadOnlyList<TemplateNameData> GetTemplateNameData(string name)
        {
            TypeNameHelperMethods.NormalizeTypeName(ref name);

            string templateName = DeclarationHelperMethods.RemoveTemplateArguments(name);

            if (this.elaboratedNameToIsTemplateMap.ContainsKey(templateName))
            {
                return this.elaboratedNameToIsTemplateMap[templateName];
            }

            return null;
        }

        /// <summary>
        /// Returns false as soon as one base class has a declaration that is not yet complete, or
        /// is not defined according to VariableHelperMethods.IsTypeDefined. An empty list gives
        /// true.
        /// </summary>
        public bool AreBaseClassesDefined(List<BaseClassData> baseClasses)
        {
            foreach (BaseClassData baseClass in baseClasses)
            {
                TypeDeclarationData data = this.FindTypeDeclaration(baseClass.LookupName, baseClass.LineNum);

                if (data != null && !data.IsComplete)
                {
                    return false;
                }

                if (!VariableHelperMethods.IsTypeDefined(baseClass.LookupName, baseClass.LineNum))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Passes -1 as the line number, which makes the main overload look the declaration up by
        /// fully qualified name alone.
        /// </summary>
        public void AddGlobalNamespaceTypeDeclarationName(string name, string fullyQualifiedName, TypeDeclarationCategory category, List<BaseClassData> baseClasses)
        {
            this.AddGlobalNamespaceTypeDeclarationName(name, fullyQualifiedName, -1, category, baseClasses);
        }

        /// <summary>
        /// Adds a type declaration when none exists for the fully qualified name. An existing
        /// declaration only gets its base classes filled in if it has none yet; one that already
        /// has base classes is left untouched.
        /// </summary>
        public void AddGlobalNamespaceTypeDeclarationName(string name, string fullyQualifiedName, int rootDefinitionLineNum, TypeDeclarationCategory category, List<BaseClassData> baseClasses)
        {
            TypeDeclarationData data;

            if (rootDefinitionLineNum > -1)
            {
                data = this.FindTypeDeclaration(fullyQualifiedName, rootDefinitionLineNum);
            }
            else
            {
                data = this.FindTypeDeclaration(fullyQualifiedName);
            }

            if (data != null)
            {
                if (data.BaseClasses == null)
                {
                    data.SetBaseClasses(baseClasses);
                    return;
                }
            }
            else
            {
                // Only the enum category maps to the enum kind; every other category becomes the
                // class kind. The new entry is keyed by the short name and tied to the current
                // scope.
                TypeKind kind;

                if (category == TypeDeclarationCategory.EnumType)
                {
                    kind = TypeKind.EnumType;
                }
                else
                {
                    kind = TypeKind.ClassType;
                }

                this.AddTypeDeclaration(name, new TypeDeclarationData(name, fullyQualifiedName, kind, category, baseClasses, ConverterState.Current.CurrentScope));
            }
        }

        /// <summary>
        /// Searches the inheritance tree depth-first for a member named memberName, checking each
        /// base class's own members before descending into that base's bases. A private hit ends
        /// the whole search with false. On success, isTemplate says whether the declaring base is a
        /// template, and isStatic comes from the member check.
        /// </summary>
        public bool IsInheritedMember(string memberName, string fullyQualifiedName, int lineNum, out bool isStatic, out bool isTemplate)
        {
            isStatic = false;
            isTemplate = false;

            TypeDeclarationData data = this.FindTypeDeclaration(fullyQualifiedName, lineNum);

            if (data != null)
            {
                IReadOnlyList<BaseClassData> baseClasses = data.BaseClasses;

                if (baseClasses != null)
                {
                    foreach (BaseClassData baseClass in baseClasses)
                    {
                        // A base entry that shares either the name or the fully qualified name of
                        // the class itself is skipped, which keeps a self-referencing entry from
                        // recursing into itself.
                        if (baseClass.Name != data.Name && baseClass.FullyQualifiedName != data.FullyQualifiedName)
                        {
                            TypeDeclarationData baseData = this.FindTypeDeclaration(baseClass.LookupName, baseClass.LineNum);

                            if (baseData != null)
                            {
                                if (baseData.HasMember(memberName, MemberKind.Any, out isStatic, out bool isPrivate))
                                {
                                    if (isPrivate)
                                    {
                                        return false;
                                    }

                                    isTemplate = baseData.IsTemplate;
                                    return true;
                                }
                            }
                            else
                            {
                                // A base class without a recorded declaration cannot be searched
                                // further, so the loop moves on to the next one.
                                continue;
                            }

                            if (App.IsCancellationRequested)
                            {
                                return false;
                            }

                            // Recurses with the base's lookup name and line number; a miss there
                            // lets the loop try the next base.
                            if (this.IsInheritedMember(memberName, baseClass.LookupName, baseClass.LineNum, out isStatic, out isTemplate))
                            {
                                return true;
                            }
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Walks the base-class tree looking for baseClassName, but only follows base entries
        /// recorded with the given lineNum; entries from other lines are ignored at every level.
        /// NamesMatch is called with the names in both orders, so a match either way counts. A null
        /// data gives false.
        /// </summary>
        public bool InheritsFrom(TypeDeclarationData data, string baseClassName, int lineNum)
        {
            if (data == null)
            {
                return false;
            }

            if (data.BaseClasses != null)
            {
                foreach (BaseClassData baseClass in data.BaseClasses)
                {
                    if (App.IsCancellationRequested)
                    {
                        return false;
                    }

                    if (baseClass.LineNum == lineNum)
                    {
                        if (TypeHelperMethods.NamesMatch(baseClassName, baseClass.LookupName) || TypeHelperMethods.NamesMatch(baseClass.LookupName, baseClassName))
                        {
                            return true;
                        }

                        if (App.IsCancellationRequested)
                        {
                            return false;
                        }

                        TypeDeclarationData baseData = this.FindTypeDeclaration(baseClass.LookupName, baseClass.LineNum);

                        if (baseData != null && this.InheritsFrom(baseData, baseClassName, lineNum))
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Classifies a type name and memoizes the answer per name until ClearSemiTempData runs.
        /// The checks run in a fixed order and the first hit wins: fundamental type, standard or
        /// Java library type, java.util. name on a Java target, recorded declaration, template
        /// parameter, and finally a plain user-defined type. A template parameter that shares its
        /// name with a recorded type therefore gets the declaration's category.
        /// </summary>
        public TypeDeclarationCategory GetTypeCategory(string typeName)
        {
            if (this.typeNameToCategoryMap.ContainsKey(typeName))
            {
                return this.typeNameToCategoryMap[typeName];
            }

            if (TypeHelperMethods.GetFundamentalType(typeName) != FundamentalType.None)
            {
                this.typeNameToCategoryMap.Add(typeName, TypeDeclarationCategory.FundamentalType);
                return TypeDeclarationCategory.FundamentalType;
            }

            if (LibraryTypeHelperMethods.IsStandardLibraryType(typeName) || LibraryTypeHelperMethods.IsJavaLibraryType(typeName))
            {
                this.typeNameToCategoryMap.Add(typeName, TypeDeclarationCategory.ClassicUserDefinedType);
                return TypeDeclarationCategory.ClassicUserDefinedType;
            }

            if (App.IsJavaTarget && FastStringMethods.StartsWith(typeName, "java.util."))
            {
                this.typeNameToCategoryMap.Add(typeName, TypeDeclarationCategory.ClassicUserDefinedType);
                return TypeDeclarationCategory.ClassicUserDefinedType;
            }

            TypeDeclarationData data = this.FindTypeDeclarationByName(typeName);

            if (data != null)
            {
                this.typeNameToCategoryMap.Add(typeName, data.Category);
                return data.Category;
            }

            // This check depends on the template parameters in scope at the time of the call, but
            // the result is cached by name alone, so it holds for this name until the cache is
            // cleared.
            if (ConverterState.Current.IsTemplateTypeParameter(typeName) || ConverterState.Current.IsTemplateParameter(typeName))
            {
                this.typeNameToCategoryMap.Add(typeName, TypeDeclarationCategory.TemplateTypeParameter);
                return TypeDeclarationCategory.TemplateTypeParameter;
            }

            this.typeNameToCategoryMap.Add(typeName, TypeDeclarationCategory.ClassicUserDefinedType);
            return TypeDeclarationCategory.ClassicUserDefinedType;
        }

        /// <summary>
        /// Returns true when a function with exactly one reference parameter exists under this
        /// name. It looks first in the current class, or in the "Globals" scope when no class is
        /// current, and then among all functions of that name in any scope. Names that are not
        /// valid identifiers give false.
        /// </summary>
        public bool HasSingleReferenceParameterFunction(string name)
        {
            if (IdentifierHelperMethods.IsValidIdentifier(name))
            {
                string className = ConverterState.Current.CurrentClassName;

                if (className.Length == 0)
                {
                    className = "Globals";
                }

                if (this.scopeToFunctionsMap.ContainsKey(className))
                {
                    IReadOnlyList<FunctionData> classFunctions = this.scopeToFunctionsMap[className];

                    for (int i = 0; i < classFunctions.Count; i++)
                    {
                        if (classFunctions[i].Parameters != null && classFunctions[i].Parameters.Count == 1 && classFunctions[i].Parameters[0].IsReference && classFunctions[i].Declaration.Name == name)
                        {
                            return true;
                        }
                    }
                }

                // This second search ignores scope, so a match in any class is enough.
                if (this.nameToFunctionsMap.TryGetValue(name, out List<FunctionData> functions))
                {
                    foreach (FunctionData function in functions)
                    {
                        if (function.Parameters != null && function.Parameters.Count == 1 && function.Parameters[0].IsReference)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// An indexed use is never reported as an array. variable is set only when the result is
        /// true and is null otherwise.
        /// </summary>
        public bool IsArrayVariable(string name, out VariableData variable)
        {
            variable = null;

            VariableData data = this.FindVariable(name, out bool isIndexed, out bool isInherited);

            if (isIndexed)
            {
                return false;
            }

            if (data != null && data.TypeInfo.IsArray)
            {
                variable = data;
                return true;
            }

            return false;
        }

        /// <summary>
        /// For an indexed use the element's pointer flag decides, otherwise the variable's own
        /// flag. Unknown names are not pointers.
        /// </summary>
        public bool IsPointerVariable(string name)
        {
            VariableData data = this.FindVariable(name, out bool isIndexed, out bool isInherited);

            if (data != null)
            {
                if (isIndexed)
                {
                    return data.TypeInfo.ElementIsPointer;
                }

                return data.TypeInfo.IsPointer;
            }

            return false;
        }

        /// <summary>
        /// Returns true if any function with this name in the scope is non-static; one instance
        /// overload is enough.
        /// </summary>
        public bool IsInstanceFunction(string name, string scope)
        {
            List<FunctionData> functions = this.GetFunctions(name, scope);

            if (functions != null)
            {
                foreach (FunctionData function in functions)
                {
                    if (!function.Declaration.IsStatic)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        public bool IsInstanceFunction(string name, int lineNum, string scope)
        {
            List<FunctionData> functions = this.GetFunctions(name, scope);

            if (functions != null)
            {
                foreach (FunctionData function in functions)
                {
                    if (!function.Declaration.IsStatic && lineNum >= function.Declaration.StartLineNum && lineNum <= function.Declaration.EndLineNum)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Looks in the scope's variable list; when there is no exact key, it falls back to the
        /// first key that NamesMatch accepts, in dictionary enumeration order. The first variable
        /// with the name decides, and the result is true only if it is neither static nor constant.
        /// An empty map or an invalid identifier gives false.
        /// </summary>
        public bool IsInstanceVariable(string name, string scope)
        {
            if (this.scopeToVariablesMap.Count > 0 && IdentifierHelperMethods.IsValidIdentifier(name))
            {
                if (!this.scopeToVariablesMap.TryGetValue(scope, out List<VariableData> variables))
                {
                    foreach (string key in this.scopeToVariablesMap.Keys)
                    {
                        if (TypeHelperMethods.NamesMatch(scope, key))
                        {
                            variables = this.scopeToVariablesMap[key];
                            break;
                        }
                    }
                }

                if (variables != null)
                {
                    for (int i = 0; i < variables.Count; i++)
                    {
                        if (variables[i].Name == name)
                        {
                            return !variables[i].IsStatic && !variables[i].IsConstant;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Rewrites line in place so that each constructor-style use of a classic user-defined type
        /// gets the new keyword. For example, "x = Foo(1).y;" becomes "x = (new Foo(1)).y;" when
        /// Foo is recorded and no new precedes it. A use where the type starts the line's text gets
        /// the keyword only when alwaysInsert is set.
        /// </summary>
        public void AddObjectCreationKeywords(ref string line, bool alwaysInsert)
        {
            // Without a '(' or '<' no constructor call can be present, so the line is left before
            // all types are scanned.
            if (line.IndexOf('(') == -1 && line.IndexOf('<') == -1)
            {
                return;
            }

            // Every recorded declaration name is searched for, and each occurrence is handled in
            // turn. pos is adjusted after each insertion so the next search starts past the
            // current occurrence.
            foreach (string typeName in this.typeNameToDeclarationsMap.Keys)
            {
                foreach (TypeDeclarationData data in this.typeNameToDeclarationsMap[typeName])
                {
                    if (data.Category == TypeDeclarationCategory.ClassicUserDefinedType)
                    {
                        int pos = -1;

                        while ((pos = StringHelperMethods.IndexOf(line, typeName, pos + 1, true)) > -1)
                        {
                            if (App.IsCancellationRequested)
                            {
                                return;
                            }

                            int insertPos;

                            // With a qualifier such as ns.Foo, the keyword goes before the whole
                            // qualified name. A leading "new " captured in the qualifier is
                            // dropped first, so the qualifier can be located in the line.
                            if (IdentifierHelperMethods.IsPrecededByQualifier(line, pos, out int qualifierEndPos))
                            {
                                string qualifier = DeclarationHelperMethods.GetQualifiedNameBefore(line, qualifierEndPos, TypeParseOptions.None);

                                if (FastStringMethods.StartsWith(qualifier, JavaKeywords.New + " "))
                                {
                                    qualifier = qualifier.Substring((JavaKeywords.New + " ").Length);
                                }

                                insertPos = FastStringMethods.LastIndexOf(line, qualifier, qualifierEndPos);
                            }
                            else
                            {
                                insertPos = pos;
                            }

                            int afterNamePos = pos + typeName.Length;

                            // A type name at the very end of the line cannot be followed by an
                            // argument list, and no later occurrence can exist, so the scan for
                            // this type stops.
                            if (afterNamePos == line.Length)
                            {
                                break;
                            }

                            int argumentSearchPos;
                            char c = StringHelperMethods.GetCharAtIndexFromNonNullString(line, afterNamePos);

                            // Template arguments are stepped over to their matching '>'. An
                            // unmatched '<', or a '>' at the end of the line, skips this
                            // occurrence.
                            if (c == '<')
                            {
                                int openAnglePos = line.IndexOf('<', afterNamePos);
                                int closeAnglePos = ObjectCreationHelperMethods.GetClosingAngleBracket(line, openAnglePos);

                                if (closeAnglePos == -1 || closeAnglePos + 1 == line.Length)
                                {
                                    continue;
                                }

                                argumentSearchPos = closeAnglePos + 1;
                                c = StringHelperMethods.GetCharAtIndexFromNonNullString(line, argumentSearchPos);
                            }
                            else
                            {
                                // A name followed by anything other than '(' or '<' is not a call
                                // and is skipped.
                                if (c != '(')
                                {
                                    continue;
                                }

                                argumentSearchPos = afterNamePos;
                            }

                            if (c == '(')
                            {
                                int argumentListBeginIndex = line.IndexOf('(', argumentSearchPos);
                                int argumentListEndIndex = ObjectCreationHelperMethods.GetClosingParenthesisOrBracketOrBrace(line, argumentListBeginIndex);

                                // An unbalanced argument list ends the whole method, leaving line
                                // as rewritten so far.
                                if (argumentListEndIndex == -1)
                                {
                                    return;
                                }

                                // When a member access follows the call, the call is wrapped in
                                // parentheses so the access applies to the created object.
                                // Inserting '(' before the name shifts pos and insertPos by one.
                                if (argumentListEndIndex + 1 < line.Length && StringHelperMethods.GetCharAtIndexFromNonNullString(line, argumentListEndIndex + 1) == '.')
                                {
                                    line = line.Insert(argumentListEndIndex + 1, ")");
                                    line = line.Insert(insertPos, "(");
                                    pos++;
                                    insertPos++;
                                }

                                // An insertPos beyond the leading whitespace means the type is not
                                // the first thing on the line. An existing new before it prevents
                                // a second insert.
                                if (alwaysInsert || insertPos > line.Length - line.TrimStart().Length)
                                {
                                    if (IdentifierHelperMethods.GetPrecedingWord(line, insertPos - 1) != JavaKeywords.New)
                                    {
                                        line = line.Insert(insertPos, JavaKeywords.New + " ");
                                        pos += JavaKeywords.New.Length + 1;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Checks for a variable first and falls back to a function with that name. For indexed
        /// uses the element's template flag decides; otherwise a non-empty template argument text
        /// does.
        /// </summary>
        public bool HasTemplateArguments(string name)
        {
            VariableData variable = this.FindVariable(name, out bool isIndexed, out bool isInherited);

            if (variable != null)
            {
                if (isIndexed)
                {
                    return variable.TypeInfo.ElementIsTemplate;
                }

                return variable.TypeInfo.TemplateArgumentText.Length > 0;
            }

            FunctionData function = this.FindFunction(name, true, out isIndexed, out isInherited);

            if (function != null && function.TypeInfo != null)
            {
                if (isIndexed)
                {
                    return function.TypeInfo.ElementIsTemplate;
                }

                return function.TypeInfo.TemplateArgumentText.Length > 0;
            }

            return false;
        }

        /// <summary>
        /// Copies the base class's variables and functions into the maps under the current class
        /// name from ConverterState. derivedClassName, its scope and its namespace only go into the
        /// copies' qualified names. Nothing happens when IsInheritable rejects the base for the
        /// given template argument count.
        /// </summary>
        public void InheritMembers(string baseClassName, IReadOnlyList<string> templateArguments, IReadOnlyList<string> templateParameters, string derivedClassName, int derivedLineNum, string derivedClassScope, string derivedNamespace, InheritanceKind inheritance)
        {
            int templateArgumentCount = templateArguments == null ? 0 : templateArguments.Count;

            if (!this.IsInheritable(baseClassName, templateArgumentCount))
            {
                return;
            }

            string className = ConverterState.Current.CurrentClassName;
            bool isPrivateInheritance = inheritance == InheritanceKind.PrivateInheritance;
            bool isProtectedInheritance = inheritance == InheritanceKind.ProtectedInheritance;

            if (this.scopeToVariablesMap.TryGetValue(baseClassName, out List<VariableData> baseVariables))
            {
                foreach (VariableData baseVariable in baseVariables)
                {
                    // The qualified name joins the non-empty parts with dots. Namespace "app",
                    // scope "Outer" and class "Inner" give "app.Outer.Inner", and an empty scope
                    // gives "app.Inner".
                    string qualifiedName = (derivedNamespace.Length > 0 ? derivedNamespace + "." : "") + (derivedClassScope.Length > 0 ? derivedClassScope + "." : "") + derivedClassName;
                    VariableData inherited = VariableData.CreateInherited(baseVariable, derivedClassName, derivedLineNum, qualifiedName, baseClassName, isPrivateInheritance, isProtectedInheritance);

                    // Type-dependent variables get template substitution and join only the scope
                    // list, even when private. Other non-private variables also join the
                    // name-keyed list, so lookups by name find them.
                    if (baseVariable.IsTypeDependent)
                    {
                        inherited.ApplyTemplateArguments(templateArguments, templateParameters);

                        if (this.scopeToVariablesMap.TryGetValue(className, out List<VariableData> classVariables))
                        {
                            if (!classVariables.Contains(inherited))
                            {
                                classVariables.Add(inherited);
                            }
                        }
                        else
                        {
                            this.scopeToVariablesMap.Add(className, new List<VariableData>());
                            this.scopeToVariablesMap[className].Add(inherited);
                        }
                    }
                    else if (!baseVariable.IsPrivate)
                    {
                        inherited.ApplyTemplateArguments(templateArguments, templateParameters);

                        if (!this.scopeToVariablesMap.ContainsKey(className))
                        {
                            this.scopeToVariablesMap.Add(className, new List<VariableData>());
                        }

                        if (!this.scopeToVariablesMap[className].Contains(inherited))
                        {
                            this.scopeToVariablesMap[className].Add(inherited);
                        }

                        if (this.nameToVariablesMap.TryGetValue(inherited.Name, out List<VariableData> namedVariables))
                        {
                            namedVariables.Add(inherited);
                        }
                        else
                        {
                            this.nameToVariablesMap.Add(inherited.Name, new List<VariableData>() { inherited });
                        }
                    }
                }
            }

            // A copy of the current class's functions is taken before the loop, so functions
            // inherited during this call are not among those checked for an existing declaration.
            List<FunctionData> classFunctions;

            if (this.scopeToFunctionsMap.TryGetValue(className, out List<FunctionData> currentFunctions))
            {
                classFunctions = new List<FunctionData>();
                classFunctions.AddRange(currentFunctions);
            }
            else
            {
                classFunctions = null;
            }

            if (this.scopeToFunctionsMap.TryGetValue(baseClassName, out List<FunctionData> baseFunctions))
            {
                foreach (FunctionData baseFunction in baseFunctions)
                {
                    // Constructors, destructors and private functions are never inherited.
                    if (!baseFunction.Declaration.IsConstructor && !baseFunction.IsPrivate && !baseFunction.IsDestructor)
                    {
                        if (classFunctions != null)
                        {
                            bool alreadyDeclared = false;

                            foreach (FunctionData existing in classFunctions)
                            {
                                // A function already in the class with the same name, staticness
                                // and matching parameters hides the base one. The base class name
                                // is recorded once in its InheritedFrom list and no copy is made.
                                if (existing.Declaration.IsStatic == baseFunction.Declaration.IsStatic && existing.Declaration.Name == baseFunction.Declaration.Name && this.ParametersMatch(existing.Parameters, baseFunction.Parameters))
                                {
                                    alreadyDeclared = true;

                                    if (existing.InheritedFrom.Contains(baseClassName))
                                    {
                                        break;
                                    }

                                    existing.InheritedFrom.Add(baseClassName);
                                    break;
                                }
                            }

                            if (alreadyDeclared)
                            {
                                continue;
                            }
                        }

                        string qualifiedName = (derivedNamespace.Length > 0 ? derivedNamespace + "." : "") + (derivedClassScope.Length > 0 ? derivedClassScope + "." : "") + derivedClassName;
                        FunctionData inherited = FunctionData.CreateInherited(baseFunction, derivedClassName, derivedLineNum, qualifiedName, baseClassName, isPrivateInheritance, isProtectedInheritance);

                        // The function's own template parameters are applied only when it has any,
                        // while type arguments are substituted in every copy. Type-dependent
                        // copies join only the scope list; the rest also join the name-keyed list.
                        if (baseFunction.IsTypeDependent)
                        {
                            if (inherited.HasTemplateParameters)
                            {
                                inherited.ApplyTemplateArguments(templateArguments, templateParameters);
                            }

                            inherited.SubstituteTypeArguments(templateArguments, templateParameters);

                            if (!this.scopeToFunctionsMap.ContainsKey(className))
                            {
                                this.scopeToFunctionsMap.Add(className, new List<FunctionData>());
                            }

                            if (!this.scopeToFunctionsMap[className].Contains(inherited))
                            {
                                this.scopeToFunctionsMap[className].Add(inherited);
                            }
                        }
                        else if (!baseFunction.IsPrivate)
                        {
                            if (inherited.HasTemplateParameters)
                            {
                                inherited.ApplyTemplateArguments(templateArguments, templateParameters);
                            }

                            inherited.SubstituteTypeArguments(templateArguments, templateParameters);

                            if (this.scopeToFunctionsMap.TryGetValue(className, out List<FunctionData> scopeFunctions))
                            {
                                if (!scopeFunctions.Contains(inherited))
                                {
                                    scopeFunctions.Add(inherited);
                                }
                            }
                            else
                            {
                                this.scopeToFunctionsMap.Add(className, new List<FunctionData>());
                                this.scopeToFunctionsMap[className].Add(inherited);
                            }

                            if (this.nameToFunctionsMap.TryGetValue(inherited.Declaration.Name, out List<FunctionData> namedFunctions))
                            {
                                namedFunctions.Add(inherited);
                            }
                            else
                            {
                                this.nameToFunctionsMap.Add(inherited.Declaration.Name, new List<FunctionData>() { inherited });
                            }
                        }
                    }
                }
            }
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Returns all functions named name in scope, cached under name + "-" + scope, for example
        /// "Draw-Shape". The cache is neither read nor filled during the preliminary pass, so
        /// results from that pass are not reused later. The cached list itself is returned, so
        /// callers share it.
        /// </summary>
        private List<FunctionData> GetFunctions(string name, string scope)
        {
            string key = name + "-" + scope;

            if (!ConverterState.Current.IsPreliminaryPass && this.functionLookupCache.TryGetValue(key, out List<FunctionData> cachedFunctions))
            {
                return cachedFunctions;
            }

            // With no functions recorded at all the answer is null; once any exist, a miss gives
            // an empty list instead. Outside the preliminary pass both answers are cached.
            if (this.scopeToFunctionsMap.Count > 0)
            {
                List<FunctionData> functions = new List<FunctionData>();

                if (IdentifierHelperMethods.IsValidIdentifier(name))
                {
                    // An exact scope key is preferred; otherwise the first key that NamesMatch
                    // accepts, in enumeration order, is used.
                    if (!this.scopeToFunctionsMap.TryGetValue(scope, out List<FunctionData> scopeFunctions))
                    {
                        foreach (string scopeKey in this.scopeToFunctionsMap.Keys)
                        {
                            if (TypeHelperMethods.NamesMatch(scope, scopeKey))
                            {
                                scopeFunctions = this.scopeToFunctionsMap[scopeKey];
                                break;
                            }
                        }
                    }

                    if (scopeFunctions != null)
                    {
                        for (int i = 0; i < scopeFunctions.Count; i++)
                        {
                            if (scopeFunctions[i].Declaration.Name == name)
                            {
                                functions.Add(scopeFunctions[i]);
                            }
                        }
                    }
                }

                if (!ConverterState.Current.IsPreliminaryPass)
                {
                    this.functionLookupCache.Add(key, functions);
                }

                return functions;
            }

            if (!ConverterState.Current.IsPreliminaryPass)
            {
                this.functionLookupCache.Add(key, null);
            }

            return null;
        }

        #endregion Private Methods

        #region Private Fields

        /// <summary>
        /// Counters behind AddConstantNumber and AddEnumNumber; ClearNonCoreData resets both.
        /// </summary>
        private int constantCount;
        private int enumNumber;

        /// <summary>
        /// Maps an identifier recorded by DefineName to the namespace paths it was declared in,
        /// plus any names that AddToIsTemplateMap adds to those sets.
        /// </summary>
        private readonly Dictionary<string, HashSet<string>> namespaceNameToTypeDeclarationsMap = new Dictionary<string, HashSet<string>>();
        /// <summary>
        /// Maps a template name to one TemplateNameData per recorded definition.
        /// </summary>
        private readonly Dictionary<string, List<TemplateNameData>> elaboratedNameToIsTemplateMap = new Dictionary<string, List<TemplateNameData>>();
        /// <summary>
        /// Memo for GetFunctions, keyed by name, dash and scope. A null value records that no
        /// functions existed at lookup time.
        /// </summary>
        private readonly Dictionary<string, List<FunctionData>> functionLookupCache = new Dictionary<string, List<FunctionData>>();

        /// <summary>
        /// Memo for GetTypeCategory, keyed by the type name exactly as given.
        /// </summary>
        private Dictionary<string, TypeDeclarationCategory> typeNameToCategoryMap = new Dictionary<string, TypeDeclarationCategory>();

        #endregion Private Fields
    }
}
