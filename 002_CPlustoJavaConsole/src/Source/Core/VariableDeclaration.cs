/*
 * Records one declared variable (its name, visibility, owning class, namespace, nesting level and
 * type) and rewrites source lines that use it. The public Convert methods choose a scope and do a
 * quick text check first. ConvertAllUsages then walks each occurrence, asks UsageAnalyzer whether
 * it refers to this declaration, and passes each hit to ConvertUsage. ConvertUsage resolves the
 * type, converts the declarator and access, then substitutes ReplacementName or adds class
 * qualification. Member accesses are converted in a separate pass. The scanning loops stop as soon
 * as App.IsCancelled is set. CreateCloneOf copies a declaration into another class with its own
 * ParentClasses list.
 */
using System;
using System.Collections.Generic;

internal sealed class VariableDeclaration {
    public Boolean IsStatic { get; }
    public String Name { get; }
    public Boolean IsClassMember { get; }
    public Boolean IsConst { get; }
    public Int32 LineIndex { get; }
    public Boolean IsPublic { get; private set; }
    public Boolean IsProtected { get; private set; }
    public VariableType VarType { get; private set; }
    public String ClassName { get; private set; }
    public String Namespace { get; private set; }
    public Int32 Level { get; private set; }
    public TypeInfo.PartialTypeName RemoveFromTypeName { get; private set; }
    public String ReplacementName { get; private set; }
    /// <summary>
    /// Empty for a newly constructed declaration; CreateCloneOf appends to it, and UsageAnalyzer
    /// receives it when matching references.
    /// </summary>
    public List<String> ParentClasses { get; private set; } = new List<String>();

    /// <summary>
    /// Several arguments (isConstType, isVolatileType, elementType, isArrayType, typePrefix,
    /// typeSuffix) only feed VarType. Level is read from ConversionState when the object is built,
    /// so it reflects the current level at that moment.
    /// </summary>
    public VariableDeclaration(String name, Boolean isStatic, String className, String nameSpace, Boolean isPublic, Boolean isProtected, String typeName, Boolean isClassMember, Boolean isConstType, Boolean isVolatileType, CodeElementType elementType, Int32 lineIndex, Boolean isArrayType, String typePrefix, String typeSuffix, Boolean isConst, TypeInfo.PartialTypeName removeFromTypeName, String replacementName) {
        Name = name;
        IsClassMember = isClassMember;
        IsConst = isConst;
        LineIndex = lineIndex;
        IsStatic = isStatic;
        IsPublic = isPublic;
        IsProtected = isProtected;
        Level = ConversionState.Instance.CurrentLevel;
        ClassName = className;
        Namespace = nameSpace;
        RemoveFromTypeName = removeFromTypeName;
        ReplacementName = replacementName;
        VarType = new VariableType(typeName, isConstType, isVolatileType, elementType, isArrayType, typePrefix, typeSuffix);
    }

    public VariableDeclaration Clone {
        get {
            // MemberwiseClone copies field values, so the ParentClasses list is replaced. Without
            // that, CreateCloneOf would add parents to the source's list too.
            VariableDeclaration clone = (VariableDeclaration)MemberwiseClone();
            clone.ParentClasses = ListHelper.Clone<String>(ParentClasses, null);
            return clone;
        }
    }

    public static VariableDeclaration CreateCloneOf(VariableDeclaration source, String className, Int32 level, String nameSpace, String parentClass, Boolean isPublic, Boolean isProtected) {
        VariableDeclaration clone = source.Clone;
        clone.ParentClasses.Add(parentClass);
        clone.ClassName = className;
        clone.Namespace = nameSpace;
        clone.Level = level;
        clone.IsPublic = isPublic;
        clone.IsProtected = isProtected;
        return clone;
    }

    /// <summary>
    /// Clears both the partial-name removal and the replacement, so ConvertUsage leaves the name
    /// unchanged and only considers static qualification.
    /// </summary>
    public void MutableTypeSameNameRemove() {
        RemoveFromTypeName = TypeInfo.PartialTypeName.None;
        ReplacementName = "";
    }

    public void MutableTypeSameNameNoChange(TypeInfo.PartialTypeName removeFromTypeName, Boolean hasNoReference) {
        RemoveFromTypeName = removeFromTypeName;
        // The replacement is derived from this declaration's own Name through the current options.
        ReplacementName = Options.Current.TypeConversionModified(Name, hasNoReference, TypeInfo.TypeType.None);
    }

    /// <summary>
    /// Converts at most the single usage at pos and returns true on the first step that succeeds.
    /// It tries a direct reference first, then type-specific usages, then a member access. A
    /// declaration with an empty ClassName is never converted here.
    /// </summary>
    public Boolean ConvertGlobalUsage(ref String line, ref Int32 pos, String globalClassName, List<String> extraLines, ref Int32 extraLinesPos, Boolean inMethodBody, Boolean pointerAccessOnly) {
        if (ClassName.Length > 0) {
            if (pointerAccessOnly && !VarType.HasIndirection && !VarType.HasDereference) {
                return false;
            }
            String qualifier;
            Int32 start, end;
            if (UsageAnalyzer.TryGetQualifier(line, Name, pos, out qualifier, out start, out end) && UsageAnalyzer.IsReference(line, Name, pos, Scope.Global, IsClassMember, Namespace, Level, ParentClasses, qualifier, globalClassName, inMethodBody, CodeOrigin.UserCode, false)) {
                if (IsClassMember) {
                    // Class members get their qualifier rewritten first, and start, end and pos
                    // are adjusted before the usage itself is converted.
                    ClassMemberQualifier.Apply(ref line, ref qualifier, Name, Namespace, ref end, ref pos);
                }
                ConvertUsage(ref line, qualifier, pointerAccessOnly, extraLines, ref extraLinesPos, ref start, ref pos, ref end);
                return true;
            }
            if (VarType.ConvertUsages(ref line, this, Scope.Global, inMethodBody, globalClassName)) {
                return true;
            }
            if (VarType.HasMembers && !pointerAccessOnly && ConvertMemberAccessAt(ref line, Scope.Global, globalClassName, inMethodBody, extraLines, ref extraLinesPos, ref pos)) {
                return true;
            }
        }
        return false;
    }

    private Boolean ConvertMemberAccessAt(ref String line, Scope scope, String className, Boolean inMethodBody, List<String> extraLines, ref Int32 extraLinesPos, ref Int32 pos) {
        TokenParser parser = new TokenParser(Name, true, false, false, -1, -1, false, false, false);
        String qualifier;
        Int32 start, end;
        String member;
        if (UsageAnalyzer.TryGetMemberAccess(line, Name, pos, parser, out qualifier, out start, out end, out member) && UsageAnalyzer.IsMemberReference(line, Name, pos, scope, false, Namespace, Level, ParentClasses, qualifier, className, parser, inMethodBody, CodeOrigin.UserCode, null, false, false, false, false)) {
            Int32 oldStart = start;
            VariableType.ConvertDeclarator(VarType, ref line, true, extraLines, ref extraLinesPos, ref start, ref end, false);
            // ConvertDeclarator can move start when it changes text before the name. pos moves by
            // the same amount to stay on the name; for example, start 10 to 14 moves pos from 12
            // to 16.
            pos += start - oldStart;
            return true;
        }
        return false;
    }

    public void ConvertInOwnClass(ref String line, String className, List<String> extraLines, ref Int32 extraLinesPos, Boolean inMethodBody, Boolean pointerAccessOnly) {
        // A cheap whole-word test skips the full scan for lines that do not mention the name.
        if (NString.IndexOfWholeWord(line, Name, 0, true) > -1) {
            ConvertAllUsages(ref line, Scope.ClassLevel, className, extraLines, ref extraLinesPos, inMethodBody, pointerAccessOnly);
        }
    }

    public void ConvertInOtherScope(ref String line, String className, String globalClassName, List<String> extraLines, ref Int32 extraLinesPos, Boolean inMethodBody, Boolean pointerAccessOnly) {
        // Class members are always matched at class level. Non-members are matched only when
        // public or protected, at global scope under globalClassName; other non-members are left
        // alone.
        if (IsClassMember) {
            if (NString.IndexOfWholeWord(line, Name, 0, true) > -1) {
                ConvertAllUsages(ref line, Scope.ClassLevel, className, extraLines, ref extraLinesPos, inMethodBody, pointerAccessOnly);
                return;
            }
        } else if (IsPublic || IsProtected) {
            if (NString.IndexOfWholeWord(line, Name, 0, true) > -1) {
                ConvertAllUsages(ref line, Scope.Global, globalClassName, extraLines, ref extraLinesPos, inMethodBody, pointerAccessOnly);
            }
        }
    }

    public void ConvertLocal(ref String line, List<String> extraLines, ref Int32 extraLinesPos, Boolean inMethodBody, Boolean pointerAccessOnly) {
        // Locals are found with IndexOfIdentifier rather than the whole-word search used for other
        // scopes.
        if (NString.IndexOfIdentifier(line, Name, 0, true) > -1) {
            ConvertAllUsages(ref line, Scope.Local, "", extraLines, ref extraLinesPos, inMethodBody, pointerAccessOnly);
        }
    }

    private void ConvertAllUsages(ref String line, Scope scope, String className, List<String> extraLines, ref Int32 extraLinesPos, Boolean inMethodBody, Boolean pointerAccessOnly) {
        // In pointer-access-only mode, only types with indirection or dereference need work.
        if (pointerAccessOnly && !VarType.HasIndirection && !VarType.HasDereference) {
            return;
        }
        // Starting at -1 makes the first search begin at 0. Each search resumes at pos + 1, and
        // ConvertUsage updates pos for any inserted text so the rewritten occurrence is not found
        // again.
        Int32 pos = -1;
        if (scope == Scope.Local) {
            Int32 start, end;
            while ((pos = NString.IndexOfIdentifier(line, Name, pos + 1, true)) > -1) {
                if (App.IsCancelled) {
                    return;
                }
                start = pos;
                end = pos + Name.Length;
                if (UsageAnalyzer.IsLocalReference(line, Name, pos, inMethodBody, false)) {
                    // Local usages never have a qualifier, so an empty one is passed.
                    ConvertUsage(ref line, "", pointerAccessOnly, extraLines, ref extraLinesPos, ref start, ref pos, ref end);
                }
            }
        } else {
            while ((pos = NString.IndexOfWholeWord(line, Name, pos + 1, true)) > -1) {
                if (App.IsCancelled) {
                    return;
                }
                String qualifier;
                Int32 start, end;
                if (UsageAnalyzer.TryGetQualifier(line, Name, pos, out qualifier, out start, out end) && UsageAnalyzer.IsReference(line, Name, pos, scope, IsClassMember, Namespace, Level, ParentClasses, qualifier, className, inMethodBody, CodeOrigin.UserCode, false)) {
                    ConvertUsage(ref line, qualifier, pointerAccessOnly, extraLines, ref extraLinesPos, ref start, ref pos, ref end);
                }
            }
        }
        // The type-level conversion runs once over the whole line after the per-occurrence pass.
        // Member accesses follow unless only pointer access is being converted.
        VarType.ConvertUsages(ref line, this, scope, inMethodBody, className);
        if (VarType.HasMembers && !pointerAccessOnly) {
            ConvertMemberAccesses(ref line, scope, className, inMethodBody, extraLines, ref extraLinesPos);
        }
    }

    private void ConvertMemberAccesses(ref String line, Scope scope, String className, Boolean inMethodBody, List<String> extraLines, ref Int32 extraLinesPos) {
        Int32 pos = -1;
        while ((pos = NString.IndexOfWholeWord(line, Name, pos + 1, true)) > -1) {
            if (App.IsCancelled) {
                return;
            }
            // A fresh TokenParser is built for each occurrence.
            TokenParser parser = new TokenParser(Name, true, false, false, -1, -1, false, false, false);
            String qualifier;
            Int32 start, end;
            String member;
            if (UsageAnalyzer.TryGetMemberAccess(line, Name, pos, parser, out qualifier, out start, out end, out member) && UsageAnalyzer.IsMemberReference(line, Name, pos, scope, false, Namespace, Level, ParentClasses, qualifier, className, parser, inMethodBody, CodeOrigin.UserCode, null, false, false, false, false)) {
                Int32 oldStart = start;
                VariableType.ConvertDeclarator(VarType, ref line, true, extraLines, ref extraLinesPos, ref start, ref end, false);
                pos += start - oldStart;
            }
        }
    }

    private void ConvertUsage(ref String line, String qualifier, Boolean pointerAccessOnly, List<String> extraLines, ref Int32 extraLinesPos, ref Int32 start, ref Int32 pos, ref Int32 end) {
        VariableType usedType;
        String typeName = VarType.TypeName;
        String prefix = VarType.Prefix;
        String suffix = VarType.Suffix;
        // If the type resolves as a template through the qualifier, a new type is built from the
        // resolved name. That new type has no const, volatile or array flags; otherwise the
        // declared type is used.
        if (TemplateResolver.TryResolveType("", VarType.OriginalTypeName, qualifier, ref typeName, ref prefix, ref suffix, false)) {
            CodeElementType elementType = TypeRegistry.Instance.GetElementType(typeName);
            usedType = new VariableType(typeName, false, false, elementType, false, prefix, suffix);
        } else {
            usedType = VarType;
        }
        Int32 oldStart = start;
        VariableType.ConvertDeclarator(usedType, ref line, false, extraLines, ref extraLinesPos, ref start, ref end, pointerAccessOnly);
        pos += start - oldStart;
        // Pointer-access-only mode stops after the declarator is converted.
        if (pointerAccessOnly) {
            return;
        }
        // For non-members, a successful pointer-access conversion replaces the normal access
        // conversion entirely.
        if (!IsClassMember && PointerAccess.TryConvert(usedType, ref line, Name, pos, end)) {
            return;
        }
        usedType.ConvertAccess(ref line, Name, pos, end);
        // The steps above may have rewritten the text, so the name is substituted only if it is
        // still at pos.
        if (pos < line.Length && NString.IsAt(line, pos, Name, false, true)) {
            String qualification = "";
            if (ReplacementName.Length > 0) {
                // With a replacement, qualification is added only for an unqualified static whose
                // replacement is a known type name or a static member of that type.
                if (IsStatic && qualifier.Length == 0) {
                    if (TypeRegistry.Instance.IsTypeName(ReplacementName) || TypeRegistry.Instance.IsStaticMemberOf(Name, ReplacementName)) {
                        if (IsClassMember) {
                            qualification = ClassName;
                        } else {
                            qualification = Constants.GlobalClassName;
                        }
                    }
                }
                line = StringUtil.ReplaceAt(line, pos, Name.Length, ReplacementName);
            } else if (IsStatic && qualifier.Length == 0 && TypeRegistry.Instance.IsStaticMemberName(Name)) {
                if (IsClassMember) {
                    qualification = ClassName;
                } else {
                    qualification = Constants.GlobalClassName;
                }
            }
            if (qualification.Length > 0) {
                line = line.Insert(pos, qualification + ".");
                // pos skips the inserted prefix so it stays on the name; for example, class "Foo"
                // inserts "Foo." and pos grows by 4.
                pos += (qualification + ".").Length;
            }
        }
    }

    public void ReplaceTemplateType(IReadOnlyList<String> templateParameters, IReadOnlyList<String> templateArguments) {
        // Parameters and arguments are paired by index, so the lists must have equal counts. The
        // first parameter equal to the type name wins. For example, with [T, U] and [int*, X], a
        // type U becomes X. The new type drops the const, volatile and array flags.
        if (templateParameters != null && templateArguments != null && templateParameters.Count == templateArguments.Count) {
            for (Int32 i = 0; i < templateParameters.Count; i++) {
                if (VarType.TypeName == templateParameters[i]) {
                    String typeName, prefix, suffix;
                    TypeSplitter.Split(templateArguments[i], out typeName, out prefix, out suffix);
                    VarType = new VariableType(typeName, false, false, TypeRegistry.Instance.GetElementType(typeName), false, prefix, suffix);
                    return;
                }
            }
        }
    }
}
