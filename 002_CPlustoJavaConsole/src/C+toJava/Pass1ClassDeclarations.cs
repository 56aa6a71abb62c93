/*
 * Rewrites C++ class, struct and enum header lines into declarations for the target language
 * during the first pass, editing one line passed by reference. ConvertClassHeader adds abstract
 * and access modifiers, drops template specialization arguments and removes an
 * enable_shared_from_this base that names the class itself. RemoveCvQualifiers and
 * RemoveTokensBeforeClassName strip stray words from the header, and ExtractBaseClasses cuts the
 * base list off the line into BaseClassInfo entries. A forward declaration of a nested type pulls
 * the matching out-of-line definition up into the enclosing class by moving whole lines in the
 * shared line list. Lookups read ConversionState.Instance and TypeRegistry.Instance, so the
 * current class state must be set before these methods run.
 */
using System.Collections.Generic;

internal static partial class Pass1ClassDeclarations
    {
    /// <summary>
    /// Edits the header in a fixed order: modifiers first, then specialization arguments, then the
    /// enable_shared_from_this base. Because abstract is prefixed before public, the result reads
    /// public abstract class.
    /// </summary>
    public static void ConvertClassHeader(ref string line, string className, int templateParameterCount, string classKeyword, bool omitPublic, string accessSpecifier, bool isStaticNested)
        {
        string qualifiedName;
        // The registry is searched by dotted full name, so a nested class Inner inside Outer is
        // looked up as Outer.Inner with the given template parameter count.
        string currentClassName = ConversionState.Instance.CurrentClassName;
        if (currentClassName.Length > 0)
            qualifiedName = currentClassName + "." + className;
        else
            qualifiedName = className;

        var typeInfo = TypeRegistry.Instance.FindTypeByFullName(qualifiedName, templateParameterCount);
        // Only a registered abstract type gets the prefix; a null lookup leaves the line as
        // written.
        if (typeInfo != null && typeInfo.IsAbstract)
            line = CodeText.GetIndentation(line) + "abstract " + line.TrimStart();

        // Top-level classes become public unless the caller opts out. Nested classes get their
        // modifiers from the access specifier in force and from the static-nested flag.
        if (ConversionState.Instance.ClassNestingLevel == 0)
            {
            if (!omitPublic)
                line = CodeText.GetIndentation(line) + Keywords.Public + " " + line.Trim();
            }
        else
            ClassModifiers.AddNestedClassModifiers(ref line, accessSpecifier, isStaticNested, false);

        // Position just past the class name, assuming exactly one space between keyword and name;
        // for 'class Foo<int>' it is 0 + 5 + 1 + 3 = 9, the '<'.
        int afterName = CodeText.IndexOfWord(line, classKeyword, 0, true) + classKeyword.Length + 1 + className.Length;
        int sharedIndex;
        // A '<' right after the name marks a specialization such as Foo<int>. Its whole argument
        // list is removed with the brackets and a warning is recorded; an unmatched '<' leaves the
        // line unchanged.
        if (afterName < line.Length && CodeText.NextNonSpaceChar(line, afterName) == '<')
            {
            int openAngle = line.IndexOf('<', afterName);
            int closeAngle = BracketMatching.IndexOfMatchingAngleBracket(line, openAngle);
            if (closeAngle > -1)
                {
                line = line.Remove(openAngle, 1 + closeAngle - openAngle);
                Warning.Warn(WarningType.CPlusTemplateSpecializationIsRemoved);
                }
            }

        // Both spellings are first reduced to the bare base name, so a single search finds it
        // whether it was written with std:: or with public.
        line = CodeText.ReplaceWord(line, "std::enable_shared_from_this", "enable_shared_from_this", false, true);
        line = CodeText.ReplaceWord(line, "public enable_shared_from_this", "enable_shared_from_this", false, true);
        sharedIndex = CodeText.IndexOfWord(line, "enable_shared_from_this", 0, true);
        if (sharedIndex > -1)
            {
            int afterShared = sharedIndex + "enable_shared_from_this".Length;
            if (afterShared < line.Length && CodeText.NextNonSpaceChar(line, afterShared) == '<')
                {
                int sharedOpen = line.IndexOf('<', afterShared);
                int sharedClose = BracketMatching.IndexOfMatchingAngleBracket(line, sharedOpen);
                // Only a base of the form enable_shared_from_this<ClassName> is dropped; one with
                // any other argument stays.
                if (sharedClose > -1 && BracketMatching.GetEnclosedText(line, sharedOpen, sharedClose) == className)
                    {
                    line = line.Remove(sharedIndex, 1 + sharedClose - sharedIndex);
                    // When the removed base was the only or last one, the line ends in the colon
                    // or a separating comma, which is trimmed together with spaces before
                    // returning.
                    if (CodeText.EndsWithAt(line, line.Length - 1, ':', true))
                        {
                        line = line.TrimEnd(':', ' ');
                        return;
                        }
                    if (CodeText.EndsWithAt(line, line.Length - 1, ',', true))
                        {
                        line = line.TrimEnd(',', ' ');
                        return;
                        }
                    // When other bases follow, the comma after the removed base is deleted and
                    // spaces collapsed, so 'class Foo : enable_shared_from_this<Foo>, Bar' becomes
                    // 'class Foo : Bar'.
                    if (sharedIndex < line.Length && CodeText.NextNonSpaceChar(line, sharedIndex) == ',')
                        {
                        int commaIndex = line.IndexOf(',', sharedIndex);
                        line = line.Remove(commaIndex, 1);
                        CodeText.CollapseSpaces(ref line);
                        }
                    }
                }
            }
        }

    /// <summary>
    /// Removes each const and volatile word, together with its trailing space, from the line.
    /// </summary>
    public static void RemoveCvQualifiers(ref string line)
        {
        line = CodeText.ReplaceWord(line, Keywords.Const + " ", "", false, true);
        line = CodeText.ReplaceWord(line, Keywords.Volatile + " ", "", false, true);
        }

    /// <summary>
    /// Deletes any words between the class keyword and the class name, such as a macro in 'class
    /// X_API Foo', and reports whether it did so. Removal starts one character after the keyword,
    /// so one separating space is kept.
    /// </summary>
    public static void RemoveTokensBeforeClassName(ref string line, string classKeyword, string className, out bool removedTokens)
        {
        removedTokens = false;
        int keywordIndex = CodeText.IndexOfWord(line, classKeyword, 0, true);
        if (WordParsing.GetWordAfter(line, keywordIndex + classKeyword.Length) != className)
            {
            removedTokens = true;
            int start = keywordIndex + classKeyword.Length + 1;
            int nameIndex = CodeText.IndexOfCode(line, className, start, true);
            line = line.Remove(start, nameIndex - start);
            }

        // A leading export word is dropped as well; this does not set removedTokens.
        if (CodeText.StartsWithAt(line, 0, "export ", true, true))
            line = CodeText.ReplaceWord(line, "export ", "", false, true);
        }

    /// <summary>
    /// Cuts the base list off the header and appends one BaseClassInfo per base to the caller's
    /// list. The inheritance out value reflects the last base read, or NotApplicable when there is
    /// no base list.
    /// </summary>
    public static void ExtractBaseClasses(ref string line, bool isPublicByDefault, List<BaseClassInfo> baseClasses, out InheritanceKind inheritance)
        {
        inheritance = InheritanceKind.NotApplicable;
        int colonIndex = CodeText.IndexOfCode(line, ':', 0);
        // A colon followed by another colon is a scope operator, not a base list, so the line is
        // left unchanged.
        if (colonIndex > -1 && line[colonIndex + 1] != ':')
            {
            string baseList = CodeText.ReplaceWord(line.Substring(colonIndex + 1), "::template ", "::", true, true);
            line = line.Substring(0, colonIndex).TrimEnd();
            bool firstIsInterface = false;
            // Commas inside template arguments are not split points, so 'Base<A, B>, Other' yields
            // two bases.
            string[] bases = CodeText.SplitOutsideBrackets(baseList, ',', false);
            for (int i = 0; i < bases.Length; i++)
                {
                string baseText = bases[i].Trim();
                baseText = CodeText.ReplaceFirstWord(baseText, Keywords.Virtual + " ", "", false, true);
                string access = "";
                if (StringHelper.StartsWith(baseText, Keywords.Private + " "))
                    {
                    Warning.Warn(WarningType.NoConceptOfPrivateInheritance);
                    inheritance = InheritanceKind.PrivateInheritance;
                    access = Keywords.Private;
                    }
                else if (StringHelper.StartsWith(baseText, Keywords.Protected + " "))
                    {
                    Warning.Warn(WarningType.NoConceptOfProtectedInheritance);
                    inheritance = InheritanceKind.ProtectedInheritance;
                    access = Keywords.Protected;
                    }
                else if (StringHelper.StartsWith(baseText, Keywords.Public + " "))
                    {
                    inheritance = InheritanceKind.PublicInheritance;
                    access = Keywords.Public;
                    }
                else if (isPublicByDefault)
                    inheritance = InheritanceKind.PublicInheritance;
                else
                    inheritance = InheritanceKind.PrivateInheritance;

                if (access.Length > 0)
                    baseText = baseText.Substring(access.Length).TrimStart();

                // The template argument count selects both the registry entry and the converted
                // name, while the simple name has its namespace qualifiers removed.
                ExpressionParsing.SplitTemplateArguments(baseText, out string baseName, out string baseTemplateArguments);
                string simpleName = ExpressionParsing.RemoveNamespaceQualifiers(baseName);
                int argumentCount = TemplateArguments.Count(baseTemplateArguments);
                string convertedName = TypeParsing.ConvertTypeName(baseName, argumentCount);
                var baseInfo = TypeRegistry.Instance.FindType(baseText, argumentCount);
                bool isInterface = baseInfo != null && baseInfo.IsInterface;
                var baseClass = new BaseClassInfo(simpleName, baseName, convertedName, baseTemplateArguments, isInterface);

                // a class must precede the interfaces in the base list
                if (i > 0 && firstIsInterface && !baseClass.IsInterface)
                    {
                    // For ': public IFoo, public Bar' with IFoo an interface, IFoo is added first
                    // and Bar is then inserted at index 0, giving Bar, IFoo. Clearing the flag
                    // keeps a second class from being moved too. Index 0 is the front of the
                    // caller's whole list.
                    firstIsInterface = false;
                    baseClasses.Insert(0, baseClass);
                    }
                else
                    {
                    // The flag is set only from the first base, and only when the list has more
                    // than one entry.
                    if (i == 0 && bases.Length > 1)
                        firstIsInterface = baseClass.IsInterface;
                    baseClasses.Add(baseClass);
                    }
                }
            }
        }

    /// <summary>
    /// Outside any class, a forward declaration is just commented out. Inside one, the later
    /// definition is moved up to this line so it becomes a nested type, and movedDefinition tells
    /// the caller that the line list changed.
    /// </summary>
    public static void ConvertForwardDeclaration(ref string line, List<string> lines, int lineIndex, string namespaceName, out bool movedDefinition)
        {
        movedDefinition = false;
        if (ConversionState.Instance.ClassNestingLevel == 0)
            {
            Warning.Warn(WarningType.NoNeedOfForwardClassDeclarations);
            line = Comments.CommentOut(line);
            return;
            }

        if (MoveOutOfLineDefinition(ref line, lines, lineIndex, namespaceName))
            {
            movedDefinition = true;
            return;
            }

        Warning.Warn(WarningType.ImplementationOfTypeNotFound);
        line = Comments.CommentOut(line);
        }

    private static bool MoveOutOfLineDefinition(ref string line, List<string> lines, int lineIndex, string namespaceName)
        {
        // Only class, struct and enum forward declarations qualify; anything else returns false.
        string typeName;
        if (DeclarationParsing.IsClassDeclaration(line))
            typeName = DeclarationParsing.GetDeclaredName(line.TrimEnd(';'), Keywords.Class);
        else if (DeclarationParsing.IsStructDeclaration(line))
            typeName = DeclarationParsing.GetDeclaredName(line.TrimEnd(';'), Keywords.Struct);
        else if (DeclarationParsing.IsEnumDeclaration(line))
            typeName = DeclarationParsing.GetDeclaredName(line.TrimEnd(';'), Keywords.Enum);
        else
            return false;

        // Builds both spellings a later definition may use; namespace ns, class path Outer and
        // 'class Inner;' give fullName ns::Outer::Inner and classQualifiedName Outer::Inner.
        string classPath = ConversionState.Instance.CurrentClassPath.Replace(".", "::");
        string qualifiedPrefix = (namespaceName.Length > 0 ? namespaceName + "::" : "") + classPath;
        string fullName;
        if (qualifiedPrefix.Length > 0)
            fullName = qualifiedPrefix + "::" + typeName;
        else
            fullName = typeName;

        string classQualifiedName;
        if (classPath.Length > 0)
            classQualifiedName = classPath + "::" + typeName;
        else
            classQualifiedName = typeName;

        string indentation = CodeText.Indentation;
        string currentNamespace = namespaceName;
        // Scans forward from the next line while tracking the open namespace block, so the shorter
        // class-qualified form is accepted only inside the same namespace.
        for (int i = lineIndex + 1; i < lines.Count; i++)
            {
            string candidate = lines[i].TrimEnd();
            if (CodeText.StartsWithAt(candidate, 0, Comments.CommentMarker, true, true))
                continue;

            Comments.SplitOffComment(ref candidate, out string candidateComment);
            if (CodeText.StartsWithAt(candidate, 0, "namespace ", true, true) && Blocks.IsBlockStart(candidate, lines, i))
                currentNamespace = DeclarationParsing.GetNamespaceName(candidate);

            string qualifierToRemove = "";
            bool found = false;
            // A match on the fully qualified form has the whole prefix removed later; a match on
            // the shorter form has only the class path removed.
            if (CodeText.IndexOfCode(candidate, fullName, 0, true) > -1)
                {
                qualifierToRemove = qualifiedPrefix;
                found = true;
                }
            else if (currentNamespace == namespaceName && CodeText.IndexOfCode(candidate, classQualifiedName, 0, true) > -1)
                {
                qualifierToRemove = classPath;
                found = true;
                }

            if (found && Blocks.IsBlockStart(candidate, lines, i))
                {
                if (DeclarationParsing.IsClassDeclaration(candidate) || DeclarationParsing.IsStructDeclaration(candidate) || DeclarationParsing.IsEnumDeclaration(candidate))
                    {
                    string originalIndentation = CodeText.GetIndentation(candidate);
                    // Each line is removed at sourceIndex and inserted after the previously moved
                    // line, above the source. The next unmoved line therefore shifts back to
                    // sourceIndex + 1, and the increment keeps the two in step.
                    int insertIndex = lineIndex;
                    var braces = new BraceTracker();
                    int sourceIndex = i - 1;
                    string movedLine;
                    bool isComplete;
                    // Lines keep moving until the brace tracker reports the definition's braces
                    // complete after the last moved line.
                    do
                        {
                        // Cancellation returns false at once.
                        if (App.IsCancelled)
                            return false;

                        sourceIndex++;
                        if (sourceIndex > lines.Count - 1)
                            break;

                        movedLine = lines[sourceIndex];
                        Comments.SplitOffComment(ref movedLine, out string movedComment);
                        // The qualifier is removed from the first moved line, the definition
                        // header, so 'class Outer::Inner {' becomes 'class Inner {'.
                        if (sourceIndex == i)
                            movedLine = CodeText.ReplaceFirstWord(movedLine, qualifierToRemove + "::", "", false, true);
                        // Re-indents from the definition's own indentation to
                        // CodeText.Indentation; a split-off comment is appended back after the
                        // moved code.
                        movedLine = CodeText.ReplaceIndentation(movedLine, originalIndentation, indentation);

                        lines.RemoveAt(sourceIndex);
                        insertIndex++;
                        if (movedComment.Length > 0)
                            lines.Insert(insertIndex, movedLine + " " + Comments.CommentMarker + movedComment);
                        else
                            lines.Insert(insertIndex, movedLine);
                        }
                    while (!braces.Update(movedLine.Trim(), out isComplete) || !isComplete);

                    return true;
                    }
                }
            }

        // No matching definition block was found before the end of the list.
        return false;
        }
    }
