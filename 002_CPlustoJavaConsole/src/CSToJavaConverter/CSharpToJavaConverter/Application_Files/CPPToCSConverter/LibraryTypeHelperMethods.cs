/*
 * Decides whether a type name belongs to the C++ standard library or to Java's library, after
 * trimming it and passing it through DeclarationHelperMethods.RemoveTemplateArguments. The std and
 * java prefixes match by prefix alone, and other names match by exact, case-sensitive lookup in
 * two fixed sets.
 */
using System.Collections.Generic;

namespace CPlusToJavaConsole
{
    internal static class LibraryTypeHelperMethods
    {
        private static readonly HashSet<string> standardLibraryTypes = new HashSet<string> { "string", "wstring", "vector", "list", "deque", "map", "multimap", "set", "multiset", "unordered_map", "unordered_set", "stack", "queue", "priority_queue", "pair", "tuple", "array", "shared_ptr", "unique_ptr", "weak_ptr", "function" };
        private static readonly HashSet<string> javaLibraryTypes = new HashSet<string> { "String", "Object", "Integer", "Long", "Short", "Byte", "Character", "Boolean", "Float", "Double", "StringBuilder", "ArrayList", "LinkedList", "HashMap", "TreeMap", "HashSet", "TreeSet", "ArrayDeque", "PriorityQueue", "Stack" };

        public static bool IsStandardLibraryType(string typeName)
        {
            string name = DeclarationHelperMethods.RemoveTemplateArguments(typeName.Trim());

            // Both '::' and '.' separators are accepted, so "std.vector" counts the same as
            // "std::vector".
            if (name.StartsWith("std::") || name.StartsWith("std."))
            {
                return true;
            }

            return standardLibraryTypes.Contains(name);
        }

        public static bool IsJavaLibraryType(string typeName)
        {
            string name = DeclarationHelperMethods.RemoveTemplateArguments(typeName.Trim());
            return name.StartsWith("java.") || javaLibraryTypes.Contains(name);
        }
    }
}
