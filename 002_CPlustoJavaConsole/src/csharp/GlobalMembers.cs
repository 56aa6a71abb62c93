/*
 * Records global names with their namespace, whether each is a function, and an allowed
 * parameter-count range. Each name maps to a list, so overloads sit side by side in one static
 * table.
 */
using System.Collections.Generic;

internal static class GlobalMembers
{
    private sealed class GlobalMember
    {
        public GlobalMember(string namespaceName, bool isFunction, int minimumParameters, int maximumParameters)
        {
            NamespaceName = namespaceName;
            IsFunction = isFunction;
            MinimumParameters = minimumParameters;
            MaximumParameters = maximumParameters;
        }

        public string NamespaceName { get; }
        public bool IsFunction { get; }
        public int MinimumParameters { get; }
        public int MaximumParameters { get; }
    }

    private static readonly Dictionary<string, List<GlobalMember>> members = new Dictionary<string, List<GlobalMember>>();

    public static void Register(string name, string namespaceName, bool isFunction, int minimumParameters, int maximumParameters)
    {
        // Registering the same name again appends another entry instead of replacing the first.
        if (!members.TryGetValue(name, out List<GlobalMember> overloads))
        {
            overloads = new List<GlobalMember>();
            members[name] = overloads;
        }
        overloads.Add(new GlobalMember(namespaceName, isFunction, minimumParameters, maximumParameters));
    }
}
