/*
 * Holds the shared EnumAlias set of type and alias names that CodeRanges.FindAliasRanges searches
 * for in each line. ResetAllAliases clears the set and seeds names for the target languages chosen
 * in App. The other Add methods pull further names out of generic argument lists, scope-qualified
 * names and constructor calls. Those methods go through TryAddAlias, so they add nothing unless
 * ConversionSettings.CollectAliases is on. The seeding and AddAlias do not check that setting.
 */
using System.Collections.Generic;

internal static class TempClass
{
    public static void AddAlias(string line, string alias)
    {
        EnumAlias.Add(alias);
    }
    /// <summary>
    /// Strips end brackets from the name first, then skips empty results, names already present and
    /// names that start with a character HelperMethods rejects for C#.
    /// </summary>
    public static void TryAddAlias(string s)
    {
        if (!ConversionSettings.CollectAliases)
            return;

        if (s.Length > 0)
        {
            string name = ExpressionParser.RemoveEndBrackets(s);
            if (name.Length > 0 && !EnumAlias.Contains(name) && !HelperMethods.StartsWithIllegalCSharpChar(name))
                EnumAlias.Add(name);
        }
    }
    /// <summary>
    /// The Python and Java seeds are added independently. Swift, Kotlin, C# and C++ form one chain,
    /// so only the first of those flags that is set adds its names. List can come from both Java
    /// and C#, and the set keeps one copy.
    /// </summary>
    public static void ResetAllAliases()
    {
        EnumAlias.Clear();
        // Globals is added together with clearing the global variable name set in Symbols, so both
        // start fresh.
        if (App.AllowGlobalVariables)
        {
            Symbols.ClearPyVsGlobalVarNamesSet();
            EnumAlias.Add("Globals");
        }
        if (App.CreatePythonCode)
        {
            EnumAlias.Add("bool");
            EnumAlias.Add("float");
            EnumAlias.Add("int");
            EnumAlias.Add("range");
            EnumAlias.Add("str");
            EnumAlias.Add("dict");
            EnumAlias.Add("list");
            EnumAlias.Add("math");
            EnumAlias.Add("time");
            EnumAlias.Add("random");
        }
        if (App.CreateJavaCode)
        {
            EnumAlias.Add("Object");
            EnumAlias.Add("String");
            EnumAlias.Add("Byte");
            EnumAlias.Add("Short");
            EnumAlias.Add("Integer");
            EnumAlias.Add("Long");
            EnumAlias.Add("Double");
            EnumAlias.Add("Float");
            EnumAlias.Add("Boolean");
            EnumAlias.Add("Character");
            EnumAlias.Add("List");
            EnumAlias.Add("Map");
        }
        if (App.CreateSwiftCode)
        {
            EnumAlias.Add("wstring");
            EnumAlias.Add("string");
            EnumAlias.Add("u8string");
            EnumAlias.Add("u16string");
            EnumAlias.Add("u32string");
            EnumAlias.Add("vector");
            EnumAlias.Add("scoped_lock");
        }
        else if (App.CreateKotlinCode)
        {
            EnumAlias.Add("ArrayList");
            EnumAlias.Add("HashMap");
            EnumAlias.Add("TreeMap");
            EnumAlias.Add("LinkedList");
            EnumAlias.Add("Stack");
            EnumAlias.Add("Queue");
            EnumAlias.Add("TreeSet");
            EnumAlias.Add("HashSet");
        }
        else if (App.CreateCSharpCode)
        {
            EnumAlias.Add("List");
            EnumAlias.Add("Dictionary");
            EnumAlias.Add("KeyValuePair");
            EnumAlias.Add("FileStream");
            EnumAlias.Add("Encoding");
            EnumAlias.Add("InnerEnum");
            EnumAlias.Add("Obsolete");
            EnumAlias.Add("Serializable");
            EnumAlias.Add("NonSerialized");
            EnumAlias.Add("ArgumentException");
            EnumAlias.Add("BindingFlags");
            EnumAlias.Add("FileMode");
            EnumAlias.Add("FileAccess");
        }
        else if (App.CreateCPlusCode)
        {
            EnumAlias.Add("IReadOnlyList");
            EnumAlias.Add("IReadOnlyDictionary");
        }
    }
    /// <summary>
    /// Visits every '&lt;', nested ones included, because the scan resumes one past the opening
    /// bracket rather than after its match. The bracketed range is split at top-level commas, and
    /// the leading type of each argument goes to TryAddAlias. A '&lt;' with no match is skipped.
    /// </summary>
    public static void AddGenericArgumentAliases(string s)
    {
        int index = -1;
        while ((index = Utilities.IndexOf(s, '<', index + 1)) > -1)
        {
            int closeIndex = Brackets.FindEndPosition(s, index);
            if (closeIndex > -1)
            {
                string types = Brackets.GetRangeValue(s, index, closeIndex);
                if (types.Length > 0)
                {
                    var typeArguments = Utilities.SplitOutsideOfBrackets(types, ',', false);
                    foreach (string typeArgument in typeArguments)
                    {
                        string typeName = TypeParser.GrabStartingType(typeArgument, 0);
                        if (typeName.Length > 0)
                            TryAddAlias(typeName);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Each word-matched scope operator with at least one character after it yields the type name
    /// that starts right after it. An operator at the very end of s is ignored.
    /// </summary>
    public static void AddQualifiedAliases(string s)
    {
        int index = -1;
        while ((index = Utilities.IndexOfWord(s, HelperMethods.ScopeOperator, index + 1, true)) > -1)
        {
            int nameStart = index + HelperMethods.ScopeOperator.Length;
            if (nameStart < s.Length)
            {
                string typeName = TypeParser.GrabStartingType(s, nameStart);
                if (typeName.Length > 0)
                {
                    TryAddAlias(typeName);
                }
            }
        }
    }
    /// <summary>
    /// TrySplitAtParenthesis takes s by reference, so a successful split can rewrite s, and the
    /// search for the next '(' continues in the rewritten text. The value parsed from each new
    /// expression goes to TryAddAlias, which ignores an empty result.
    /// </summary>
    public static void AddConstructedAliases(string s)
    {
        int index = -1;
        while ((index = Utilities.IndexOf(s, '(', index + 1)) > -1)
        {
            if (ParenthesisParser.TrySplitAtParenthesis(ref s, index, out int parentLocation, out string code, out string strings))
            {
                ExpressionParser.ParseNewExpression(code, out string value, out string variable, out string extends);
                TryAddAlias(value);
            }
        }
    }
    /// <summary>
    /// As a HashSet, it collapses repeats and has no fixed enumeration order, so FindAliasRanges
    /// builds its range list in no guaranteed order.
    /// </summary>
    public static HashSet<string> EnumAlias { get; } = new HashSet<string>();
}
