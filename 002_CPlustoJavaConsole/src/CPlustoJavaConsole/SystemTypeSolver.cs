internal static partial class SystemTypeSolver
{
    public static void Reset()
    {
        list.Clear();
    }

    /// <summary>
    /// Returns null, not an empty list, when nothing has been recorded for the package.
    /// </summary>
    public static System.Collections.Generic.IReadOnlyList<string> GetSystemTypesFor(string packageName)
    {
        if (list.ContainsKey(packageName))
            return list[packageName];

        return null;
    }

    /// <summary>
    /// Every dot splits the chain into a package prefix and the remainder. For example,
    /// "java.util.List" records "util.List" under "java" and "List" under "java.util". An empty
    /// chain records nothing.
    /// </summary>
    public static void RecordSystemTypesFor(string importChain)
    {
        if (importChain.Length > 0)
        {
            int i = -1;

            while ((i = importChain.IndexOf('.', i + 1)) > -1)
            {
                string packageName = importChain.Substring(0, i);

                if (!list.ContainsKey(packageName))
                    list.Add(packageName, new System.Collections.Generic.List<string>());

                string systemType = importChain.Substring(i + 1);

                if (!list[packageName].Contains(systemType))
                    list[packageName].Add(systemType);
            }
        }
    }

    /// <summary>
    /// Maps each package prefix to its distinct recorded remainders. The data stays in this static
    /// map until Reset is called.
    /// </summary>
    private static readonly System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>> list = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>>();
}
