/*
 * Holds static state and lookup tables shared by the conversion code, and provides two entry
 * points. ContainsCppCliCode scans source text line by line and stops at the first line that
 * matches a fixed indicator phrase or a qualifying "System::" name. PreprocessLines rewrites
 * non-blank lines in place when _g3252._g2930 has entries, then passes the whole list to _g497 and
 * then _g532. The set of declared names and the usesNamespaceStd flag are static, so they carry
 * over between calls until they are explicitly cleared or reset.
 */
using System.Collections.Generic;

public static partial class _g449
{
    public const string RawStringOpenTag = "TangibleTempRawStringOpenTag";
    public const string RawStringCloseTag = "TangibleTempRawStringCloseTag";
    public const string RawStringDoubleQuote = "TangibleTempRawStringDoubleQuote";
    public const string RawStringBackslash = "TangibleTempRawStringBackslash";
    public const string RawStringLineJoin = "TangibleTempRawStringStringLiteralLineJoin";
    private const string BraceInitializerTag = "TangibleBraceInitializer";

    /// <summary>
    /// Static, so the value set by earlier work stays in place until ResetUsesNamespaceStd sets it
    /// back to false.
    /// </summary>
    private static bool usesNamespaceStd;
    private static readonly IReadOnlyList<string> SmartPointerTypes;
    private static readonly IReadOnlyList<string> MakeSharedFunctions;
    private static readonly IReadOnlyList<char> OperatorPrecedingChars;
    private static readonly IReadOnlyList<string> StdStringTypes;
    private static List<_g474> items;
    private static readonly HashSet<string> filteredKeywords;
    /// <summary>
    /// Static and shared, so names from earlier input stay here until ClearDeclaredNames is called.
    /// </summary>
    private static HashSet<string> declaredNames;
    private static readonly List<string> CppCliIndicators;
    private static readonly char[] StatementBoundaryChars;
    private static readonly Dictionary<string, string> AlternativeOperatorTokens;
    private static string currentText;

    /// <summary>
    /// Builds every lookup table once per application domain, before any member of the class is
    /// first used.
    /// </summary>
    static _g449()
    {
        SmartPointerTypes = new List<string>() { "std::shared_ptr", "shared_ptr", "std::unique_ptr", "unique_ptr" };
        MakeSharedFunctions = new List<string>() { "std::make_shared", "make_shared" };
        OperatorPrecedingChars = new List<char>() { '&', '|', '!', '~', '(', '[', ',', '%', '^', '+', '-', '*', '/', '=', '<', '>' };
        StdStringTypes = new List<string>() { "std::string", "std::basic_string<char>", "std::basic_string<unsigned char>", "std::wstring", "std::basic_string<wchar_t>", "std::u8string", "std::basic_string<char8_t>", "std::u16string", "std::basic_string<char16_t>", "std::basic_string<byte>" };
        filteredKeywords = new HashSet<string>();
        declaredNames = new HashSet<string>();
        CppCliIndicators = new List<string>() { "ref class", "ref struct", "value class", "value struct", "interface class", "interface struct", "gcnew", "safe_cast<", "cli::safe_cast<", "cli::array", "generic<typename", "generic<class", "property int", "property String", "virtual property", "cli::pin_ptr" };
        StatementBoundaryChars = new char[] { '"', '\'', ';', '}', '{', '[', '(' };
        AlternativeOperatorTokens = new Dictionary<string, string>()
        {
            { "and", "&&" },
            { "and_eq", "&=" },
            { "bitand", "&" },
            { "bitor", "|" },
            { "compl", "~" },
            { "not", "!" },
            { "not_eq", "!=" },
            { "or", "||" },
            { "or_eq", "|=" },
            { "xor", "^" },
            { "xor_eq", "^=" }
        };
        currentText = "";
        // Keeps only the keywords in the first collection that the second collection lacks, so a
        // keyword found in both never reaches filteredKeywords.
        foreach (string keyword in Copyright_LorriVik_g2436._g2463)
        {
            if (!Copyright_LorriVik_g2436._g2464.Contains(keyword))
            {
                filteredKeywords.Add(keyword);
            }
        }
    }

    internal static void ClearDeclaredNames()
    {
        declaredNames.Clear();
    }

    internal static bool IsDeclaredName(string name)
    {
        return declaredNames.Contains(name);
    }

    internal static void ResetUsesNamespaceStd()
    {
        usesNamespaceStd = false;
    }

    internal static bool UsesNamespaceStd
    {
        get
        {
            return usesNamespaceStd;
        }
    }

    public static bool ContainsCppCliCode(string code, out string foundLine)
    {
        // Copies the split lines into a list so the loop can index them and stop at the count.
        List<string> lines = new List<string>(_g2940._g2965(code));
        int index = -1;
        while (index < lines.Count - 1)
        {
            index++;
            string line = lines[index].TrimEnd('\r');
            // Lines for which this check returns true are skipped entirely and are never tested
            // against the indicators.
            if (!_g2940._g2968(line, 0, Copyright_LorriVik_g191._g192, true, true))
            {
                string comment;
                // May rewrite line through the ref argument before the indicator search; the
                // comment output is not used afterwards.
                Copyright_LorriVik_g191._g200(ref line, out comment);
                foreach (string indicator in CppCliIndicators)
                {
                    // The first matching indicator wins, and the trimmed line is returned through
                    // foundLine.
                    if (_g2940.Copyright_LorriVik_g2991(line, indicator, 0, true) > -1)
                    {
                        foundLine = line;
                        return true;
                    }
                }
                // Starting at -1 makes the first search begin at index 0, and each later search
                // begins one character past the previous match.
                int position = -1;
                while ((position = _g2940.Copyright_LorriVik_g2991(line, "System::", position + 1, true)) > -1)
                {
                    // typeName is the name _g2263 returns for the match position, and its length
                    // decides where the following character is read.
                    string typeName = _g2253._g2263(line, position);
                    switch (typeName)
                    {
                        case "System::Int32":
                        case "System::Int16":
                        case "System::Int64":
                        case "System::SByte":
                        case "System::UInt32":
                        case "System::UInt16":
                        case "System::UInt64":
                        case "System::Double":
                        case "System::Single":
                        case "System::Boolean":
                        case "System::Decimal":
                        case "System::DateTime":
                        case "System::Char":
                        case "System::Byte":
                            foundLine = line;
                            return true;
                        default:
                            // For example, if typeName is "System::String" at position 4, next is
                            // 18; a '^' or '<' there marks the line, and any other character lets
                            // the search continue.
                            int next = position + typeName.Length;
                            if (next < line.Length)
                            {
                                char nextChar = _g2940._g3005(line, next);
                                if (nextChar == '^' || nextChar == '<')
                                {
                                    foundLine = line;
                                    return true;
                                }
                            }
                            break;
                    }
                }
            }
        }
        // The out parameter must be assigned on every path, so the no-match result is an empty
        // string together with false.
        foundLine = "";
        return false;
    }

    /// <summary>
    /// Joins the two _g473 names with a dot: "Outer" and "Inner" give "Outer.Inner", an empty outer
    /// name gives the inner name alone, and an empty inner name gives the outer name alone.
    /// </summary>
    private static string CombineQualifiedName(Copyright_LorriVik_g466<_g463> outer, Copyright_LorriVik_g466<_g464> inner)
    {
        string result;
        string outerName = outer._g473;
        string innerName = inner._g473;
        if (outerName.Length > 0)
        {
            result = outerName;
            if (innerName.Length > 0)
            {
                result = result + "." + innerName;
            }
        }
        else
        {
            result = innerName;
        }
        return result;
    }

    public static void PreprocessLines(List<string> lines)
    {
        // The per-line rewrite runs only when _g3252._g2930 has entries; _g497 and _g532 run in
        // either case.
        if (_g3252._g2930.Count > 0)
        {
            for (int i = 0; i < lines.Count; i++)
            {
                // Lines that are empty or contain only '\r' are left untouched.
                if (lines[i].TrimEnd('\r').Length > 0)
                {
                    string line = lines[i];
                    // The rewrite works on a copy, and lines[i] is replaced only when the call
                    // returns true.
                    if (_g2930.Copyright_LorriVik_g2931(ref line))
                    {
                        lines[i] = line;
                    }
                }
            }
        }
        // Both passes run on the whole list in this order, after any per-line rewrites have been
        // applied.
        _g497(lines);
        _g532(lines);
    }
}
