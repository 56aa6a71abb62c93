/*
 * Converts C++ source toward another language, line by line, and tracks enclosing scopes while it
 * does so. Scope, NamespaceScope, TypeScope and ScopeStack follow nested namespaces and types by
 * counting braces. PropertyAccessors rewrites accessor lines as property declarations, and
 * LinkModules merges module partitions and implementation units into the file that exports the
 * module. The static helpers remove include guards and turn block comments into line comments;
 * they also rewrite assert calls, raw string literals, inline assembly and comma expressions on
 * the right of an assignment. Most of them edit a List<string> in place, either by replacing
 * consumed lines with "ignore" or by inserting new lines after the current index, and the shared
 * static fields _g533 and _g450 to _g454 carry state or replacement text between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public static partial class _g449
{
    /// <summary>
    /// Base for a named scope plus the count of braces open inside it; ScopeStack pops a scope when
    /// its count drops back to zero.
    /// </summary>
    private abstract class Scope
    {
        /// <summary>
        /// Public and mutable because ScopeStack raises and lowers it directly on the innermost
        /// scope.
        /// </summary>
        public int BraceCount;

        public string Name {
            get;
        }

        /// <summary>
        /// Every scope starts with no open braces, so a caller must increment once for the scope's
        /// opening brace before a decrement can close it.
        /// </summary>
        protected Scope(string name)
        {
            Name = name;
            BraceCount = 0;
        }
    }

    /// <summary>
    /// Adds nothing to Scope, but as a separate type it lets namespaces be kept on a
    /// ScopeStack&lt;NamespaceScope&gt; apart from types.
    /// </summary>
    private sealed class NamespaceScope : _g449.Scope
    {
        public NamespaceScope(string name) : base (name)
        {
        }
    }

    /// <summary>
    /// Type scope with a flag that is fixed at construction; the private setter keeps it read-only
    /// to everything outside the class.
    /// </summary>
    private sealed class TypeScope : _g449.Scope
    {
        public bool IsMarked {
            get;
            private set;
        }

        public TypeScope(string name, bool isMarked) : base (name)
        {
            IsMarked = isMarked;
        }
    }

    /// <summary>
    /// Stack of open scopes where the top is always the innermost one, and only the top scope's
    /// brace count ever changes.
    /// </summary>
    private sealed class ScopeStack<T> where T : _g449.Scope
    {
        private readonly Stack<T> scopes = new Stack<T>();

        /// <summary>
        /// The pushed scope has BraceCount 0; decrementing before any increment would take it to
        /// -1, and it would then not be popped at zero.
        /// </summary>
        public void Push(T scope)
        {
            scopes.Push(scope);
        }

        /// <summary>
        /// Does nothing on an empty stack, so braces outside every tracked scope are not counted.
        /// </summary>
        public void IncrementBraceCount()
        {
            if (scopes.Count > 0)
                scopes.Peek().BraceCount++;
        }

        /// <summary>
        /// Returns true whenever a scope existed, whether or not it was popped, and false only on
        /// an empty stack. For example, a count of 2 becomes 1 and the scope stays; a count of 1
        /// becomes 0 and the scope is removed.
        /// </summary>
        public bool DecrementBraceCount()
        {
            if (scopes.Count > 0) {
                scopes.Peek().BraceCount--;
                if (scopes.Peek().BraceCount == 0)
                    scopes.Pop();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Hands back the popped scope when the decrement closed it, and otherwise the still-open
        /// top scope. It is null only when the stack is empty, so a caller can check
        /// scope.BraceCount == 0 to tell that the scope just closed.
        /// </summary>
        public void DecrementBraceCount(out T scope)
        {
            scope = null;
            if (scopes.Count > 0) {
                scopes.Peek().BraceCount--;
                if (scopes.Peek().BraceCount == 0) {
                    scope = scopes.Pop();
                } else {
                    scope = scopes.Peek();
                }
            }
        }

        public bool HasScopes {
            get { return scopes.Count > 0; }
        }

        /// <summary>
        /// -1 marks an empty stack, which keeps it apart from an open scope whose count is 0.
        /// </summary>
        public int CurrentBraceCount {
            get {
                if (scopes.Count <= 0) {
                    return -1;
                }
                else {
                    return scopes.Peek().BraceCount;
                }

            }
        }

        /// <summary>
        /// Dotted path from the outermost scope to the innermost one.
        /// </summary>
        public string FullName {
            get {
                if (scopes.Count > 0) {
                    T[] temp = new T[scopes.Count];
                    // CopyTo fills the array starting from the top of the stack, so temp[0] is the
                    // innermost scope and the loop below walks backwards to put the outermost name
                    // first.
                    scopes.CopyTo(temp, 0);
                    string ret = "";
                    // Empty names are skipped after the first one is written, so pushing "A", "",
                    // "B" gives "A.B". An empty outermost name leaves ret empty, and the next name
                    // then starts the path.
                    for (int i = temp.Length - 1; i > -1; i--) {
                        if (ret.Length == 0) {
                            ret = temp[i].Name;
                        }
                        else {
                            if (temp[i].Name.Length > 0)
                                ret = ret + "." + temp[i].Name;
                        }
                    }
                    return ret;
                }

                return "";
            }
        }
    }

    /// <summary>
    /// Holds one accessor pair and the property name; an empty getter or setter name skips that
    /// half of ConvertAccessors.
    /// </summary>
    private sealed class PropertyAccessors
    {
        private readonly string getterName;
        private readonly string setterName;
        private readonly string propertyName;

        public PropertyAccessors(string getter, string setter, string property)
        {
            getterName = getter;
            setterName = setter;
            propertyName = property;
        }

        /// <summary>
        /// Rewrites the first matching accessor line, and a second one when the helper reports that
        /// the accessor spans more than one line. Each rewritten line gets a trailing _g193 plus
        /// the property name.
        /// </summary>
        public void ConvertAccessors(List<string> lines)
        {
            int lineStart;
            bool hasMoreThanOneLine;
            if (getterName.Length > 0 && _g449._g505(lines, getterName, 0, out lineStart, out hasMoreThanOneLine)) {
                string s = lines[lineStart].TrimEnd('\r');
                string spaces;
                Copyright_LorriVik_g191._g200(ref s, out spaces);
                // The rewrite happens only when the helper-transformed line contains the getter
                // name followed by '('.
                if (Copyright_LorriVik_g2916._g2917(s).Contains(getterName + "(")) {
                    s = _g2940._g2985(s, getterName, _g585._g619(propertyName), false, true);
                    // The line's own leading indentation is kept, and "__property " is put in
                    // front of the trimmed text.
                    s = _g2940.Copyright_LorriVik_g2961(s) + "__property " + s.Trim();

                    // _g193 is the same prefix GetInterruptedStatementComment puts on each of its
                    // lines; here it is followed by the property name.
                    lines[lineStart] = s + Copyright_LorriVik_g191._g193 + propertyName;
                }
                // The second line is searched from the line after lineStart and rewritten with
                // _g2983 instead of _g2985, without the "__property " prefix.
                if (hasMoreThanOneLine && _g449.Copyright_LorriVik_g506(lines, getterName, lineStart + 1, out int lineEnd)) {
                    string s2 = lines[lineEnd].TrimEnd('\r');
                    if (Copyright_LorriVik_g2916._g2917(s2).Contains(getterName + "(")) {
                        s2 = _g2940._g2983(s2, getterName, _g585._g619(propertyName), false, true);
                        lines[lineEnd] = s2 + Copyright_LorriVik_g191._g193 + propertyName;
                    }
                }
            }

            // Unlike the getter half, the first setter line keeps any trailing '\r', and it must
            // also contain _g1017._g1072.
            if (setterName.Length > 0 && _g449._g505(lines, setterName, 0, out lineStart, out hasMoreThanOneLine)) {
                string s = lines[lineStart];
                if (Copyright_LorriVik_g2916._g2917(s).Contains(setterName + "(") && s.Contains(_g1017._g1072)) {
                    string spaces;
                    Copyright_LorriVik_g191._g200(ref s, out spaces);
                    s = _g2940._g2985(s, setterName, _g585._g620(propertyName), false, true);
                    s = _g2940.Copyright_LorriVik_g2961(s) + "__property " + s.Trim() + Copyright_LorriVik_g191._g193 + propertyName;

                    lines[lineStart] = s;
                    // The setter's second line is only looked for when the first line was
                    // rewritten; the getter half checks its second line either way.
                    if (hasMoreThanOneLine && _g449.Copyright_LorriVik_g506(lines, setterName, lineStart + 1, out int lineEnd)) {
                        string s2 = lines[lineEnd].TrimEnd('\r');
                        if (Copyright_LorriVik_g2916._g2917(s2).Contains(setterName + "(") && s2.Contains(_g1017._g1072)) {
                            s2 = _g2940._g2983(s2, setterName, _g585._g620(propertyName), false, true);
                            lines[lineEnd] = s2 + Copyright_LorriVik_g191._g193 + propertyName;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Writes back to files only after the loop: changing files while enumerating files.Keys would
    /// throw InvalidOperationException, so the changes wait in removedModuleDictionary.
    /// </summary>
    public static void LinkModules(Dictionary<string, string> files, out Dictionary<string, string> modules)
    {
        // A file that exports a module may be linked to other files that declare partitions or implementations of that module.
        // The code of these linked files is appended to the exporting file, and the linked files are marked to be ignored.

        modules = new Dictionary<string, string>();
        // Each value is either the merged text of an exporting file or the string "ignore" for a
        // file whose code was absorbed into another.
        var removedModuleDictionary = new Dictionary<string, string>();
        foreach (var key in files.Keys) {
            string fileText = files[key];
            int externalModuleDeclarationStart = Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(fileText, "export module ");
            if (externalModuleDeclarationStart > -1) {
                int declarationEnd = externalModuleDeclarationStart + "export module ".Length;
                int semicolon = fileText.IndexOf(';', declarationEnd);
                if (semicolon > -1) {
                    // For "export module math;" the declaration is "math". A name with a colon is
                    // a partition and is handled only through the exporting file.
                    string declaration = fileText.Substring(declarationEnd, semicolon - declarationEnd).Trim();
                    if (declaration.IndexOf(':') <= -1 && _g2253._g2258(declaration)) // If module name and not the implementation of an interface. Implementation would have a colon.
                    {
                        // Normalizing the spacing lets the search below find both "export
                        // import:ops;" and "export import :ops;".
                        fileText = fileText.Replace("export import:", "export import :");
                        int moduleStart = -1;
                        while ((moduleStart = Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(fileText, "export import :", moduleStart + 1)) > -1) {
                            // The partition name runs from the colon to the next ';', so "export
                            // import :ops;" gives "ops".
                            int interfaceStart = fileText.IndexOf(':', moduleStart) + 1;
                            int interfaceEnd = fileText.IndexOf(';', interfaceStart);
                            string interfaceName = fileText.Substring(interfaceStart, interfaceEnd - interfaceStart).Trim();
                            if (_g2253._g2258(interfaceName)) {
                                foreach (var key2 in files.Keys) {
                                    if (key2 != key && (!removedModuleDictionary.ContainsKey(key2) || !(removedModuleDictionary[key2] == "ignore"))) // in case one module is linked into multiple modules
                                    {
                                        string text2 = files[key2];
                                        // First pass: look for the file that declares the exported
                                        // interface partition, "export module math:ops".
                                        int moduleDeclarationStart = Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(text2, "export module " + declaration + ":" + interfaceName);
                                        if (moduleDeclarationStart > -1) {
                                            int start = moduleDeclarationStart + ("export module " + declaration + ":" + interfaceName).Length;
                                            // The check on the character at start keeps a longer
                                            // partition name that shares the prefix, such as
                                            // "math:opsx", from being taken for "math:ops".
                                            if (_g2940._g3005(text2, start) == ';') // If the declaration ends here
                                            {
                                                // The declaration must start its own line: the text
                                                // between the preceding line break (or the start of
                                                // the file) and the declaration has to be blank, or
                                                // the file is skipped.
                                                if (moduleDeclarationStart > 0) {
                                                    int carriageReturn = Copyright_LorriVik_g2916._g2929(text2, "\r\n", moduleDeclarationStart);
                                                    if (carriageReturn == -1) {
                                                        if (text2.Substring(0, moduleDeclarationStart).Trim().Length > 0)
                                                            continue;
                                                    }
                                                    else {
                                                        int start2 = carriageReturn + "\r\n".Length;
                                                        if (text2.Substring(start2, moduleDeclarationStart - start2).Trim().Length > 0)
                                                            continue;
                                                    }
                                                }

                                                // Append the code that follows the linked file's module declaration
                                                int semicolonNextLine = text2.IndexOf(';', start);
                                                // Everything after the linked file's declaration
                                                // semicolon is added after a blank line, so its own
                                                // module line is left out.
                                                fileText = fileText + "\r\n\r\n" + text2.Substring(semicolonNextLine + 1).TrimStart();
                                                // fileText grows with each merge, so the stored
                                                // entry is overwritten with the latest full text.
                                                if (removedModuleDictionary.ContainsKey(key))
                                                    removedModuleDictionary[key] = fileText;
                                                else
                                                    removedModuleDictionary.Add(key, fileText);
                                                // If key2 is already in the dictionary here, its
                                                // value is merged text, because "ignore" entries
                                                // were skipped above; that means key2 exports a
                                                // module itself, and it is not overwritten with
                                                // "ignore".
                                                if (removedModuleDictionary.ContainsKey(key2))
                                                    break;

                                                removedModuleDictionary.Add(key2, "ignore");
                                                // Only the first file found for a partition name is
                                                // merged.
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // Second pass for implementation partitions. "import :" also matches
                        // inside the "export import :" lines from the first pass, but those
                        // partition files are already marked "ignore" and are skipped.
                        fileText = fileText.Replace("import:", "import :");
                        int importStart = -1;
                        while ((importStart = Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(fileText, "import :", importStart + 1)) > -1) {
                            int interfaceStart = fileText.IndexOf(':', importStart) + 1;
                            int interfaceEnd = fileText.IndexOf(';', interfaceStart);
                            string interfaceName = fileText.Substring(interfaceStart, interfaceEnd - interfaceStart).Trim();
                            if (_g2253._g2258(interfaceName)) {
                                foreach (var key2 in files.Keys) {
                                    if (key2 != key && (!removedModuleDictionary.ContainsKey(key2) || !(removedModuleDictionary[key2] == "ignore"))) // in case one module is linked into multiple modules
                                    {
                                        string text2 = files[key2];
                                        // Matches "module math:impl" without the export keyword,
                                        // so it finds non-exported partition units.
                                        int moduleDeclarationStart = Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(text2, "module " + declaration + ":" + interfaceName);
                                        if (moduleDeclarationStart > -1) {
                                            int start = moduleDeclarationStart + ("module " + declaration + ":" + interfaceName).Length;
                                            if (_g2940._g3005(text2, start) == ';') // If the declaration ends here
                                            {
                                                if (moduleDeclarationStart > 0) {
                                                    int carriageReturn = Copyright_LorriVik_g2916._g2929(text2, "\r\n", moduleDeclarationStart);
                                                    if (carriageReturn == -1) {
                                                        if (text2.Substring(0, moduleDeclarationStart).Trim().Length > 0)
                                                            continue;
                                                    }
                                                    else {
                                                        int start2 = carriageReturn + "\r\n".Length;
                                                        if (text2.Substring(start2, moduleDeclarationStart - start2).Trim().Length > 0)
                                                            continue;
                                                    }
                                                }

                                                // Append the code that follows the linked file's module declaration
                                                int semicolonNextLine = text2.IndexOf(';', start);
                                                fileText = fileText + "\r\n\r\n" + text2.Substring(semicolonNextLine + 1).TrimStart();
                                                if (removedModuleDictionary.ContainsKey(key))
                                                    removedModuleDictionary[key] = fileText;
                                                else
                                                    removedModuleDictionary.Add(key, fileText);
                                                if (removedModuleDictionary.ContainsKey(key2))
                                                    break;

                                                removedModuleDictionary.Add(key2, "ignore");
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // Third pass: every other file whose module declaration is "module math;"
                        // is an implementation unit and is merged. There is no break, so all of
                        // them are appended.
                        foreach (var key2 in files.Keys) {
                            if (key2 != key && (!removedModuleDictionary.ContainsKey(key2) || !(removedModuleDictionary[key2] == "ignore"))) // in case one module is linked into multiple modules
                            {
                                string text2 = files[key2];
                                int moduleDeclarationStart = Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(text2, "module " + declaration);
                                if (moduleDeclarationStart > -1) {
                                    int start = moduleDeclarationStart + ("module " + declaration).Length;
                                    if (_g2940._g3005(text2, start) == ';') // If the declaration ends here
                                    {
                                        if (moduleDeclarationStart > 0) {
                                            int carriageReturn = Copyright_LorriVik_g2916._g2929(text2, "\r\n", moduleDeclarationStart);
                                            if (carriageReturn == -1) {
                                                if (text2.Substring(0, moduleDeclarationStart).Trim().Length > 0)
                                                    continue;
                                            }
                                            else {
                                                int start2 = carriageReturn + "\r\n".Length;
                                                if (text2.Substring(start2, moduleDeclarationStart - start2).Trim().Length > 0)
                                                    continue;
                                            }
                                        }

                                        // Append the code that follows the linked file's module declaration
                                        int semicolonNextLine = text2.IndexOf(';', start);
                                        fileText = fileText + "\r\n\r\n" + text2.Substring(semicolonNextLine + 1).TrimStart();
                                        if (removedModuleDictionary.ContainsKey(key))
                                            removedModuleDictionary[key] = fileText;
                                        else
                                            removedModuleDictionary.Add(key, fileText);
                                        // A file merged under more than one pass or module is
                                        // marked only once.
                                        if (!removedModuleDictionary.ContainsKey(key2))
                                            removedModuleDictionary.Add(key2, "ignore");
                                    }
                                }
                            }
                        }

                        // Dictionary.Add throws ArgumentException if two files export the same
                        // module name.
                        modules.Add(declaration, fileText);
                    }
                }
            }
        }

        // The exporting files get their merged text, and the absorbed files get "ignore".
        foreach (var key in removedModuleDictionary.Keys)
            files[key] = removedModuleDictionary[key];
    }

    /// <summary>
    /// Builds a multi-line notice, each line starting with _g193. It quotes the start of the
    /// statement prefixed by _g3673 and names the file only when fileName is not empty.
    /// </summary>
    private static string GetInterruptedStatementComment(string statement, string fileName)
    {
        return Copyright_LorriVik_g191._g193 + "The following statement is interrupted by a preprocessor statement.\r\n\r\n" + Copyright_LorriVik_g191._g193 + (fileName.Length > 0 ? "The original statement from the file " + fileName + " starts with:": "The original statement starts with:") + "\r\n" +
            Copyright_LorriVik_g191._g193 + _g3662._g3673 + statement.TrimStart() + "\r\n\r\n" + Copyright_LorriVik_g191._g193 + "These cannot be handled by this converter.\r\n" +
            Copyright_LorriVik_g191._g193 + "Modify this statement so that it is not interrupted by preprocessor statements and try the conversion again.";
    }

    /// <summary>
    /// Handles "#ifndef X" or the transformed form of "#if !defined(X)" followed by a "#define X"
    /// line. It sets isIncludeGuard as soon as the define matches, but returns true, after marking
    /// lines "ignore", only when the guard's #endif comes right after the define, cannot be found,
    /// or _g3105._g3152 reports nothing after the define.
    /// </summary>
    public static bool RemoveIncludeGuard(string line, List<string> lines, int lineIndex, ref bool isIncludeGuard)
    {
        string def;
        if (_g2940._g2968(line, 0, "#ifndef ", true, true))
            def = line.TrimStart().Substring("#ifndef ".Length).Trim();
        else if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(Copyright_LorriVik_g2916._g2917(line), "#if!defined("))
            def = Copyright_LorriVik_g2916._g2917(line).Substring("#if!defined(".Length).TrimEnd(')').Trim();
        else
            def = ""; // not expected

        if (def.Length > 0) {
            int definitionIndex = _g3105._g3154(lines, lineIndex + 1); // start at +1 since no code is expected to have a preprocessor statement before the #define
            if (definitionIndex > -1) {
                var text2 = lines[definitionIndex].Trim();
                text2 = _g3105._g3163(text2);
                if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(text2, "#define")) {
                    // Tabs are replaced and the text is normalized by _g2992 before the exact
                    // comparison with "#define " + def.
                    text2 = _g2940._g2983(text2, "\t", _g3662._g3673, true, true);
                    _g2940._g2992(ref text2);
                    bool isDefinition = (text2 == "#define " + def);
                    // "#define FOO_H 1" counts as a definition with a value.
                    bool isDefinitionWithValue = (!isDefinition && Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(text2, "#define " + def + " "));
                    if (isDefinition || isDefinitionWithValue) {
                        int endifIndex = _g3105._g3153(lines, lineIndex);
                        // Set even when the method then returns false, so the caller learns the
                        // guard pattern was there.
                        isIncludeGuard = true;
                        if (endifIndex == definitionIndex + 1 || endifIndex == -1 || !_g3105._g3152(lines, definitionIndex + 1)) {
                            if (endifIndex != -1)
                                lines[endifIndex] = "ignore"; // comment out the #endif

                            // A define that carries a value is kept, and only a bare "#define X"
                            // is blanked.
                            if (isDefinition)
                                lines[definitionIndex] = "ignore"; // comment out the #define
                            return true;
                        }
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Walks the lines with an index that starts at -1 so the first increment lands on 0. The
    /// comment state in the two flags carries from line to line.
    /// </summary>
    private static void ConvertMultilineComments(List<string> lines)
    {
        _g934._g938(lines);

        bool multilineCommentAdded = false;
        bool removeCommentLines = false;

        int j = -1;
        while (j < lines.Count - 1) {
            // An App flag is checked on every line, and the method returns early, leaving the
            // lines partly converted, when it is set.
            if (App.Copyright_LorriVik_g131)
                return;

            _g2553._g2567();

            j++;

            int lineIndex = j;
            string text = lines[j].TrimEnd('\r');

            if (!multilineCommentAdded) {
                // Outside a block comment, lines that start with _g192 are left as they are.
                if (_g2940._g2968(text, 0, Copyright_LorriVik_g191._g192, true, true)) {
                    continue;
                }
                else if (text.Trim() == "/**/") {
                    // An empty block comment on a line of its own is dropped.
                    lines[j] = "ignore";
                    continue;
                }
            }

            // CheckCommenting may insert lines after the current one, so its lineIndex is passed
            // by reference.
            CheckCommenting(ref text, lines, ref lineIndex, ref multilineCommentAdded, ref removeCommentLines, out bool lineCommentAdded);

            _g2553.Copyright_LorriVik_g2571(lines, j, out int lineCount);
            // j is moved forward by the count from _g2553 before the rewritten text is stored, so
            // the text goes into the line j lands on.
            j += lineCount;

            lines[j] = text;
        }
    }

    private static void CheckCommenting(ref string text, List<string> lines, ref int lineIndex, ref bool inMultilineComment, ref bool removeCommentLines, out bool lineCommentAdded)
    {
        lineCommentAdded = false;

        if (inMultilineComment) {
            // Check for end of multi-line comment
            int endOfComment = Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(text, "*/");
            if (endOfComment > -1) {
                // removeCommentLines is set when the comment opened on a #define line, so the rest
                // of that comment is dropped line by line.
                if (removeCommentLines) {
                    text = "ignore"; // the comment started on a #define line
                }
                else if (App._g95) {
                    text = text.Remove(endOfComment, 2);
                    text = "//" + text;
                }
                else {
                    // _g533 holds the indentation recorded when the comment opened at the start of
                    // a line. Keeping it in front of the marker lines the continuation lines up
                    // with the first line.
                    if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(text, _g533))
                        text = _g533 + "//Tangible multiline preserve" + text.Substring(_g533.Length);
                    else
                        text = _g2940.Copyright_LorriVik_g2961(text) + "//Tangible multiline preserve" + text.TrimStart();
                }
                lineCommentAdded = true;
                inMultilineComment = false;
                removeCommentLines = false;
                return;
            }

            if (removeCommentLines) {
                text = "ignore"; // the comment started on a #define line
            }
            else if (App._g95) {
                text = "//" + text;
            }
            else {
                if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(text, _g533))
                    text = _g533 + "//Tangible multiline preserve" + text.Substring(_g533.Length);
                else
                    text = _g2940.Copyright_LorriVik_g2961(text) + "//Tangible multiline preserve" + text.TrimStart();
            }
            lineCommentAdded = true;
            return;
        }

        if (_g2940._g2989(text, "/*", 0, true) > -1) {
            _g533 = "";
            int slashesLocation = Copyright_LorriVik_g191._g198(text);

            int location = -1;
            while ((location = _g2940._g2989(text, "/*", location + 1, true)) > -1) {
                if (App.Copyright_LorriVik_g131)
                    return;

                if (slashesLocation <= -1 || slashesLocation >= location) {
                    bool beginningOfLine;
                    if (_g2940._g2968(text, 0, "/*", true, true))
                        beginningOfLine = true;
                    else if (text[location - 1] == '/') // The "/*" is part of a line comment
                        return;
                    else
                        beginningOfLine = false;

                    int endOfComment = Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(text, "*/", location + 2);
                    if (endOfComment > -1 && endOfComment + 2 < text.Length && _g2940._g2968(text, endOfComment + 2, "/*", false, true))
                        endOfComment = Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(text, "*/", endOfComment + 2);

                    if (endOfComment == -1) // If no end of comment (means comment continues on next line)
                    {
                        inMultilineComment = true; // Mark as in a multi-line comment
                        removeCommentLines = _g2940._g2968(text, 0, "#define", true, true);
                        if (removeCommentLines) {
                            text = text.Substring(0, location).TrimEnd();
                            return;
                        }

                        if (beginningOfLine) {
                            // Comment out the beginning of the line
                            if (App._g95)
                                text = "//" + text.Remove(location, 2);
                            else {
                                _g533 = _g2940.Copyright_LorriVik_g2961(text);
                                text = _g2940.Copyright_LorriVik_g2961(text) + "//Tangible multiline preserve" + text.TrimStart();
                                location += "//Tangible multiline preserve".Length;
                            }
                            lineCommentAdded = true;
                        }
                        else {
                            // If the comment follows an opening brace, move the brace and the comment to lines of their own
                            if (_g2940._g3007(text, location - 1) == '{') {
                                // lastCodeBrace is the last '{' at or before the comment, and the
                                // code is cut there.
                                int lastCodeBrace = text.LastIndexOf('{', location);
                                string commentRemoved = text.Substring(location);

                                lineIndex++;
                                lines.Insert(lineIndex, _g2940.Copyright_LorriVik_g2961(text) + "{"); // add line with opening brace
                                lineIndex++;
                                lines.Insert(lineIndex, _g2940.Copyright_LorriVik_g2961(text) + commentRemoved); // add back the comment without the opening brace

                                text = text.Substring(0, lastCodeBrace).TrimEnd();
                                inMultilineComment = false;
                                return;
                            }

                            if (App._g95)
                                text = Copyright_LorriVik_g2916._g2918(text, location, 2, "//");
                            else {
                                text = text.Insert(location, "//Tangible multiline preserve");
                                location += "//Tangible multiline preserve".Length;
                            }
                        }
                    }
                    else if (text.Length > (endOfComment + 2) && text.Substring(endOfComment + 2).Trim().Length > 0) {
                        if (beginningOfLine)
                            text = _g2940.Copyright_LorriVik_g2961(text) + text.Substring(endOfComment + 2).Trim();
                        else {
                            text = text.Substring(0, location) + text.Substring(endOfComment + 2);
                            _g2940._g2992(ref text);
                        }
                    }
                    else if (beginningOfLine) {
                        if (App._g95) {
                            text = text.Remove(endOfComment, 2);
                            text = Copyright_LorriVik_g2916._g2918(text, location, 2, "//");
                        }
                        else {
                            text = _g2940.Copyright_LorriVik_g2961(text) + "//Tangible multiline preserve" + text.TrimStart();
                            location += "//Tangible multiline preserve".Length;
                        }
                        lineCommentAdded = true;
                    }
                    else {
                        text = text.Remove(endOfComment, 2);
                        text = Copyright_LorriVik_g2916._g2918(text, location, 2, "//");
                    }
                }
            }
        }
    }

    /// <summary>
    /// Accepts only a single-argument assert whose closing parenthesis is second to last on the
    /// line. In "assert(x &gt; 0);" (length 14) the ')' is at 12 = 14 - 2. A message argument such
    /// as "assert(x, msg)" splits into two parts and is left unchanged.
    /// </summary>
    private static bool ConvertAssert(ref string line)
    {
        if (App._g94 || App._g95) {
            // With App._g94 or App._g95 set, "@assert(" or "ASSERT(" is matched, and trimming '@'
            // lets the '(' check work for both forms.
            if ((_g2940._g2968(line, 0, "@assert", true, true) || _g2940._g2968(line, 0, "assert".ToUpper(), true, true)) && _g2940._g3005(line.TrimStart().TrimStart('@'), "assert".Length) == '(') {
                int start = line.IndexOf('(');
                int end = _g222._g230(line, start);
                if (end > -1) {
                    if (end == line.Length - 2) {
                        string expression = _g222._g228(line, start, end);
                        if (expression.Length > 0) {
                            if (_g2940.Copyright_LorriVik_g2986(expression, ',', false).Length == 1) {
                                // Gives "assert x > 0;" with the line's indentation.
                                line = _g2940.Copyright_LorriVik_g2961(line) + "assert " + expression + ";";
                                return true;
                            }
                        }
                    }
                }
            }
        }
        else if (_g2940._g2968(line, 0, "assert", true, true) || _g2940._g2968(line, 0, "assert".ToUpper(), true, true)) {
            if (_g2940._g3005(line.TrimStart(), "assert".Length) == '(') {
                int start = line.IndexOf('(');
                int end = _g222._g230(line, start);
                if (end > -1) {
                    if (end == line.Length - 2) {
                        string expression = _g222._g228(line, start, end);
                        if (expression.Length > 0) {
                            if (_g2940.Copyright_LorriVik_g2986(expression, ',', false).Length == 1) {
                                // Other settings give a System.Diagnostics.Debug.Assert call with
                                // the same single expression.
                                line = _g2940.Copyright_LorriVik_g2961(line) + "System.Diagnostics.Debug.Assert(" + expression + ");";
                                return true;
                            }
                        }
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Each R"delim(...)delim" literal becomes an ordinary quoted string. The 'R' and the "delim("
    /// opening are removed and _g450 is put after the opening quote. Lines are joined with _g454
    /// until the closing text is found, and the closing text is replaced by _g451. Backslashes and
    /// quotes inside the literal are then replaced by _g453 and _g452.
    /// </summary>
    private static void ConvertRawStrings(ref string line, List<string> lines, int lineIndex)
    {
        // endLine is the first following line not yet joined, so a later raw string on the joined
        // text keeps reading from there.
        int endLine = lineIndex + 1;
        // Starting at -2 makes the first search begin at 0; later searches begin two past the
        // previous literal's start.
        int rawStringStart = -2;
        while ((rawStringStart = _g2940._g2990(line, "R\"", rawStringStart + 2, true)) > -1) {
            if (App.Copyright_LorriVik_g131)
                return;

            line = line.Remove(rawStringStart, 1);
            int openingParenthesisIndex = line.IndexOf('(', rawStringStart);
            if (openingParenthesisIndex == -1)
                return; // not expected

            string delimiter;
            if (openingParenthesisIndex == rawStringStart + 1) {
                delimiter = "";
                line = line.Remove(openingParenthesisIndex, 1);
            }
            else {
                // For R"xy(a)xy", once 'R' is removed the quote sits at rawStringStart, the
                // delimiter is "xy", and the three characters "xy(" are removed, which leaves
                // "\"a)xy\"".
                delimiter = line.Substring(rawStringStart + 1, openingParenthesisIndex - rawStringStart - 1);
                line = line.Remove(rawStringStart + 1, openingParenthesisIndex - rawStringStart);
            }
            string closingString = ")" + delimiter + "\"";

            line = line.Insert(rawStringStart + 1, _g450);
            int close;
            if (rawStringStart + 1 < line.Length)
                close = Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(line, closingString, rawStringStart);
            else
                close = -1;

            if (close == -1) {
                // Each joined line is marked "ignore", and the search for the closing text begins
                // just after the join point.
                for (int i = endLine; i < lines.Count; i++) {
                    int lastIndex = line.Length - 1;
                    line = line + _g454 + lines[i].TrimEnd('\r');
                    lines[i] = "ignore";
                    close = Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(line, closingString, 1 + lastIndex + _g454.Length);
                    if (close > -1) {
                        endLine = i + 1;
                        break;
                    }
                }
            }

            if (close > -1) {
                // Removes the closing text except its last character, so the final quote stays.
                line = line.Remove(close, closingString.Length - 1);
                line = line.Insert(close, Copyright_LorriVik_g451);
                close += Copyright_LorriVik_g451.Length;

                int literalJoinLocation = -1;
                while ((literalJoinLocation = _g2940._g2989(line, "+ \"\" +", literalJoinLocation + 1, true)) > -1) {
                    if (App.Copyright_LorriVik_g131)
                        return;

                    line = Copyright_LorriVik_g2916._g2918(line, literalJoinLocation, "+ \"\" +".Length, '+');
                    // Each "+ \"\" +" becomes a single "+", so close moves back by the difference
                    // in length.
                    close -= "+ \"\" +".Length - "+".Length;
                }

                // Starting one before rawStringStart makes the first search begin just after the
                // opening quote; backslashes past close are not touched.
                int bslashLocation = rawStringStart - 1;
                while (bslashLocation + 2 < line.Length && (bslashLocation = Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(line, "\\", bslashLocation + 2)) > -1) {
                    if (App.Copyright_LorriVik_g131)
                        return;

                    if (bslashLocation > close)
                        break;

                    line = Copyright_LorriVik_g2916._g2918(line, bslashLocation, 1, _g453);
                    close += _g453.Length - 1;
                }

                int dubQuoteLocation = rawStringStart;
                // The search starts after the opening quote and stops at close, so the closing
                // quote is never replaced.
                while (dubQuoteLocation + 1 < line.Length && (dubQuoteLocation = Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(line, "\"", dubQuoteLocation + 1)) > -1) {
                    if (App.Copyright_LorriVik_g131)
                        return;

                    if (dubQuoteLocation >= close)
                        break;

                    line = Copyright_LorriVik_g2916._g2918(line, dubQuoteLocation, 1, _g452);
                    close += _g452.Length - 1;
                }
            }
        }
    }

    /// <summary>
    /// Both forms report the same diagnostic through _g2553. A bare "asm" line is passed with the
    /// list to _g965._g968, while "asm ..." or "asm(\"" is rewritten in place by _g202; false means
    /// the line is not inline assembly.
    /// </summary>
    private static bool ConvertInlineAssembly(ref string line, List<string> lines, int lineIndex)
    {
        if (line.Trim() == "asm") {
            _g2553.Copyright_LorriVik_g2576(Copyright_LorriVik_g426.TargetLanguageDoesNotAllowEmbeddedAssemblyInstructions);
            _g965._g968(ref line, lines, lineIndex);
            return true;
        }
        if (_g2940._g2968(line, 0, "asm ", true, true) || Copyright_LorriVik_g2916.Copyright_LorriVik_g2921(Copyright_LorriVik_g2916._g2917(line), "asm(\"")) {
            _g2553.Copyright_LorriVik_g2576(Copyright_LorriVik_g426.TargetLanguageDoesNotAllowEmbeddedAssemblyInstructions);
            line = Copyright_LorriVik_g191._g202(line);
            return true;
        }

        return false;
    }

    /// <summary>
    /// For "x = (a, b, c);" it inserts "a;", "b;" and "x = c;" after the current line, each with
    /// the line's indentation. The current line itself is not changed; a true result tells the
    /// caller that the lines were added.
    /// </summary>
    private static bool SplitCommaAssignment(string line, List<string> lines, int lineIndex)
    {
        // Split a comma expression on the right side of an assignment
        if (Copyright_LorriVik_g2916.Copyright_LorriVik_g2926(Copyright_LorriVik_g2916._g2917(line), "=(") == -1)
            return false;

        string leftSide = _g2253._g2263(line, 0);
        if (leftSide.Length == 0)
            return false;

        int equalDelimiter = _g2940._g2989(line, '=', leftSide.Length);
        // The '=' after the left side must be followed by '(' and the matching ')' by ';';
        // anything else is left alone.
        if (_g2940._g3005(line, equalDelimiter + 1) != '(')
            return false;

        int parenStart = _g2940._g2989(line, '(', equalDelimiter);
        int parenEnd = _g222._g230(line, parenStart);
        if (_g2940._g3005(line, parenEnd + 1) != ';')
            return false;

        string[] expressions = _g2940.Copyright_LorriVik_g2986(_g222._g227(line, parenStart, parenEnd), ',', false);
        // A parenthesized value without a top-level comma is not a comma expression.
        if (expressions.Length <= 1)
            return false;

        string assignment = _g2940.Copyright_LorriVik_g2961(line);
        int newLineCount = 0;
        for (int i = 0; i < expressions.Length - 1; i++) {
            // The insert position grows with each insert so the expressions keep their order, and
            // only the last one is assigned.
            lines.Insert(lineIndex + 1 + newLineCount, assignment + expressions[i].Trim() + ";");
            newLineCount++;
        }
        lines.Insert(lineIndex + 1 + newLineCount, assignment + leftSide + " = " + expressions[expressions.Length - 1].Trim() + ";");

        return true;
    }
}
