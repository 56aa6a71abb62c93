using System.Collections.Generic;

internal static class Symbols
{
    public static HashSet<string> PyVsGlobalVarNames { get; } = new HashSet<string>();

    /// <summary>
    /// Must run between conversions; the set is static and otherwise keeps names from earlier
    /// input.
    /// </summary>
    public static void ClearPyVsGlobalVarNamesSet() => PyVsGlobalVarNames.Clear();
}
