/*
 * Marks the spans of one source line that count as aliases, keywords, names and preprocessor
 * directives, returning each kind as its own list of ranges built from a start index and a length.
 * FindRanges fills them in a fixed order. First come alias ranges from the shared
 * TempClass.EnumAlias set. Next come keyword ranges from the caller's enum names plus contextual
 * words for VB and C# input. HandleDirectives runs last, adding C++ import and export keywords to
 * the keyword list and recording names and directives. The alias and keyword scans stop adding
 * once App.PreliminaryStopWork is set.
 */
using System.Collections.Generic;

public static class CodeRanges
{
    public static void FindRanges(HashSet<string> enumNames, string line, SourceType type, IReadOnlyList<string> multiLineDirectives, out List<Range> keywordRanges, out List<Range> aliasRanges, 
        out List<Range> nameRanges, out List<Range> directiveRanges)
    {
        aliasRanges = FindAliasRanges(line, type);
        keywordRanges = FindKeywordRanges(enumNames, line, type);
        nameRanges = new List<Range>();
        directiveRanges = new List<Range>();
        // HandleDirectives appends to keywordRanges, so it must run after FindKeywordRanges
        // creates that list, or its additions would be replaced.
        HandleDirectives(line, type, multiLineDirectives, keywordRanges, nameRanges, directiveRanges); // put after getting keyword ranges. 
    }

    /// <summary>
    /// Every match of each alias that occurs is recorded, except matches right after "-&gt;" when
    /// converting from C++ and, in VB code, matches right after '[' (a bracketed VB identifier).
    /// The index always moves past the alias, so the loop ends.
    /// </summary>
    private static List<Range> FindAliasRanges(string code, SourceType type)
    {
        List<Range> codeRanges = new List<Range>();

        foreach (string alias in TempClass.EnumAlias)
        {
            if (code.IndexOf(alias) != -1)
            {
                int index = 0;
                while ((index = Utilities.IndexOf(code, alias, index, true)) > -1)
                {
                    if (App.PreliminaryStopWork)
                        return codeRanges;

                    if (App.ConvertFromCPlus && index - 2 > 0 && code.Substring(index - 2, 2) == "->")
                    {
                        index += alias.Length;
                    }
                    else if (type == SourceType.VBCode && index > 0 && code[index - 1] == '[')
                    {
                        index += alias.Length;
                    }
                    else
                    {
                        codeRanges.Add(new Range(index, alias.Length));
                        index += alias.Length;
                    }
                }
            }
        }

        return codeRanges;
    }
    /// <summary>
    /// Enum names are always matched. The other words count only in the context each test requires,
    /// so identifiers such as Key, From, Group or get are not marked outside query-like lines,
    /// anonymous types or accessors.
    /// </summary>
    private static List<Range> FindKeywordRanges(HashSet<string> enumNames, string code, SourceType type)
    {
        List<Range> codeRanges = new List<Range>();

        foreach (string name in enumNames)
        {
            AddKeywordRanges(codeRanges, code, name, type);
        }

        if (type == SourceType.VBCode)
        {
            AddKeywordRanges(codeRanges, code, "Async Function", type);
            AddKeywordRanges(codeRanges, code, "Async Sub", type);
            AddKeywordRanges(codeRanges, code, "Iterator Function", type);
            AddKeywordRanges(codeRanges, code, "Iterator Property", type);
            AddKeywordRanges(codeRanges, code, "Custom Event", type);
            if (App.ConvertFromVB)
            {
                AddKeywordRanges(codeRanges, code, "ReDim Preserve", type);
                AddKeywordRanges(codeRanges, code, "Do Until", type);
                AddKeywordRanges(codeRanges, code, "Loop Until", type);
            }
            // Key counts only with anonymous-type syntax: a "Key ." member, a "New With"
            // initializer, or a line starting with Key.
            if (code.Contains("Key .") || code.Contains("New With") || Utilities.StartsWithAt(code, 0, "Key ", true, true))
                AddKeywordRanges(codeRanges, code, "Key", type);
            // The whole line becomes one keyword range when it is exactly this option statement.
            if (code == "Option Strict Off")
                AddKeywordRanges(codeRanges, code, code, type);
            // From needs an "In " on the same line to be read as a query clause.
            if (code.Contains("In "))
                AddKeywordRanges(codeRanges, code, "From", type);
            AddKeywordRanges(codeRanges, code, "Where", type);
            if (code.Contains("Order By"))
            {
                AddKeywordRanges(codeRanges, code, "Order By", type);
                AddKeywordRanges(codeRanges, code, "Ascending", type);
                AddKeywordRanges(codeRanges, code, "Descending", type);
            }
            // Join lines get the full set including Equals, while other Group/By/Into lines,
            // including "Into Group" aggregate forms, get only those three.
            if (code.Contains("Join ") && code.Contains("On "))
            {
                AddKeywordRanges(codeRanges, code, "Join", type);
                AddKeywordRanges(codeRanges, code, "Group", type);
                AddKeywordRanges(codeRanges, code, "By", type);
                AddKeywordRanges(codeRanges, code, "Into", type);
                AddKeywordRanges(codeRanges, code, "Equals", type);
            }
            else if (code.Contains("Group ") && code.Contains("By ") || (code.Contains("Into ") && code.Contains(" = Group") || code.Contains("Into Group")))
            {
                AddKeywordRanges(codeRanges, code, "Group", type);
                AddKeywordRanges(codeRanges, code, "By", type);
                AddKeywordRanges(codeRanges, code, "Into", type);
            }
            if (code == "Option Infer On")
                AddKeywordRanges(codeRanges, code, code, type);
            if (code.Contains("From {"))
                AddKeywordRanges(codeRanges, code, "From", type);
        }

        if (type == SourceType.CSharpCode)
        {
            if (App.CreateCSharpCode)
                AddKeywordRanges(codeRanges, code, "record class", type);
            // async is marked only on lines that begin with an access modifier.
            if (Utilities.StartsWithAt(code, 0, "public", true, true) || Utilities.StartsWithAt(code, 0, "private", true, true)
                || Utilities.StartsWithAt(code, 0, "internal", true, true) || Utilities.StartsWithAt(code, 0, "protected", true, true))
                AddKeywordRanges(codeRanges, code, "async", type);
            AddKeywordRanges(codeRanges, code, "yield break", type);
            AddKeywordRanges(codeRanges, code, "yield return", type);
            if (code.Contains(" in"))
                AddKeywordRanges(codeRanges, code, "from", type);
            AddKeywordRanges(codeRanges, code, "where", type);
            AddKeywordRanges(codeRanges, code, "select", type);
            AddKeywordRanges(codeRanges, code, "let", type);
            if (code.Contains("orderby"))
            {
                AddKeywordRanges(codeRanges, code, "orderby", type);
                AddKeywordRanges(codeRanges, code, "ascending", type);
                AddKeywordRanges(codeRanges, code, "descending", type);
            }
            // Only one branch runs: a join line also marks on and equals, a group line marks
            // group, by and into, and otherwise a select line still marks into for a query
            // continuation.
            if (code.Contains("join ") && code.Contains("on "))
            {
                AddKeywordRanges(codeRanges, code, "join", type);
                AddKeywordRanges(codeRanges, code, "on", type);
                AddKeywordRanges(codeRanges, code, "group", type);
                AddKeywordRanges(codeRanges, code, "by", type);
                AddKeywordRanges(codeRanges, code, "into", type);
                AddKeywordRanges(codeRanges, code, "equals", type);
            }
            else if (code.Contains("group ") && code.Contains("by "))
            {
                AddKeywordRanges(codeRanges, code, "group", type);
                AddKeywordRanges(codeRanges, code, "by", type);
                AddKeywordRanges(codeRanges, code, "into", type);
            }
            else if (code.Contains("select "))
            {
                AddKeywordRanges(codeRanges, code, "into", type);
            }
            // when is marked only on catch lines, where it starts an exception filter.
            if (Utilities.StartsWithAt(code, 0, "catch", true, true))
                AddKeywordRanges(codeRanges, code, "when", type);
            AddKeywordRanges(codeRanges, code, "private get", type);
            AddKeywordRanges(codeRanges, code, "public get", type);
            AddKeywordRanges(codeRanges, code, "internal get", type);
            AddKeywordRanges(codeRanges, code, "protected get", type);
            AddKeywordRanges(codeRanges, code, "private set", type);
            AddKeywordRanges(codeRanges, code, "public set", type);
            AddKeywordRanges(codeRanges, code, "internal set", type);
            AddKeywordRanges(codeRanges, code, "protected set", type);
            // A bare get or set is marked only when the trimmed line is that word alone, and
            // partial only next to a class, struct or interface declaration.
            if (code.Trim() == "get")
            {
                AddKeywordRanges(codeRanges, code, "get", type);
            }
            else if (code.Trim() == "set")
            {
                AddKeywordRanges(codeRanges, code, "set", type);
            }
            else if (code.Contains("partial "))
            {
                if (code.Contains("class ") || code.Contains("struct ") || code.Contains("interface "))
                    AddKeywordRanges(codeRanges, code, "partial", type);
            }
        }

        return codeRanges;
    }
    /// <summary>
    /// The plain IndexOf check skips the word search when the keyword does not occur. Each match
    /// moves the start past the keyword, so the loop ends. In VB a match right after '[' is
    /// skipped, because brackets make a keyword an ordinary identifier.
    /// </summary>
    private static void AddKeywordRanges(List<Range> codeRanges, string code, string keyword, SourceType type)
    {
        if (code.IndexOf(keyword) == -1)
            return;

        int index = 0;
        while ((index = Utilities.IndexOfWord(code, keyword, index, true)) > -1)
        {
            if (App.PreliminaryStopWork)
                return;

            if (type != SourceType.VBCode || index <= 0 || code[index - 1] != '[')
                codeRanges.Add(new Range(index, keyword.Length));

            index += keyword.Length;
        }
    }
    /// <summary>
    /// For C++ input, import and export module lines get keyword ranges and a name range. Then, for
    /// a line starting with '#', the first entry of multiLineDirectives that the line starts with
    /// is recorded. When converting from C++, defined( operands and #include targets get extra
    /// ranges.
    /// </summary>
    private static void HandleDirectives(string code, SourceType type, IReadOnlyList<string> multiLineDirectives, List<Range> keywordRanges, List<Range> nameRanges, List<Range> directiveRanges)
    {
        if (type == SourceType.CPlusCode)
        {
            if (Utilities.StartsWithAt(code, 0, "import ", true, true))
            {
                int index = CodeConverter.FindCodePosition(code, "import");
                keywordRanges.Add(new Range(index, "import".Length));
                int nameStart = CodeConverter.FindCodePosition(code, "import") + "import".Length;
                // The name runs from just after "import" up to the last character, which is taken
                // as the semicolon. For "import foo;" that is start 6 and length 11 - 1 - 6 = 4,
                // covering " foo" with its leading space.
                int nameLength = code.Length - ";".Length - nameStart;
                nameRanges.Add(new Range(nameStart, nameLength));
            }
            else if (Utilities.StartsWithAt(code, 0, "export ", true, true))
            {
                int index = CodeConverter.FindCodePosition(code, "export");
                keywordRanges.Add(new Range(index, "export".Length));
                int moduleIndex = CodeConverter.FindCodePosition(code, "module");
                if (moduleIndex > -1)
                {
                    keywordRanges.Add(new Range(moduleIndex, "module".Length));
                    if (Utilities.StartsWithAt(code, 0, "export module ", true, true))
                    {
                        // The offset counts one space after each word. For "export module m;" the
                        // name starts at 14 with length 16 - 1 - 14 = 1, covering "m".
                        int nameStart = index + "export module ".Length;
                        int nameLength = code.Length - ";".Length - nameStart;
                        nameRanges.Add(new Range(nameStart, nameLength));
                    }
                }
            }
        }

        if (multiLineDirectives != null && Utilities.StartsWithAt(code, 0, '#', true))
        {
            foreach (string directive in multiLineDirectives)
            {
                if (Utilities.StartsWithAt(code, 0, directive, true, true))
                {
                    int i = CodeConverter.FindCodePosition(code, directive);
                    directiveRanges.Add(new Range(i, directive.Length));
                    if (App.ConvertFromCPlus && type != SourceType.VBCode)
                    {
                        if (directive == "#if" || directive == "#elif")
                        {
                            int definedIndex = -1;
                            // Each defined( is marked with the length of "defined", leaving the
                            // parenthesis out, and the search resumes one past the last match.
                            while ((definedIndex = Utilities.IndexOfWord(code, "defined(", definedIndex + 1, true)) > -1)
                            {
                                directiveRanges.Add(new Range(definedIndex, "defined".Length));
                            }
                        }
                        else if (directive == "#include")
                        {
                            // The include target is the rest of the line after the directive,
                            // including any space before it and its closing quote or angle
                            // bracket.
                            int fileStart = i + "#include".Length;
                            int fileLength = code.Length - fileStart;
                            nameRanges.Add(new Range(fileStart, fileLength));
                        }
                    }
                    // Most lines stop after the first matching directive. Only a VB directive
                    // ending in " Then" goes on to mark its last Then and leave the method.
                    if (type != SourceType.VBCode || !CodeConverter.EndsWithCode(code, " Then"))
                        break;

                    int index = CodeConverter.FindLastCodePosition(code, "Then");
                    directiveRanges.Add(new Range(index, "Then".Length));
                    return;
                }
            }
        }
    }
}
