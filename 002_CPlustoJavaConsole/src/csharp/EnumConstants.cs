/*
 * Maps enum constant names to a qualified spelling and rewrites bare uses in a line. The table is
 * static and shared until Clear. Qualify replaces whole-word matches that are not already preceded
 * by '.' or '>'.
 */
using System.Collections.Generic;

internal static class EnumConstants
{
    private static readonly Dictionary<string, string> qualifiedConstants = new Dictionary<string, string>();

    public static void Register(string enumName, string constantName, string qualifier)
    {
        // Keyed by constant name alone, so a later enum with the same constant overwrites the
        // entry; "Color", "Red", "Outer" stores "Outer.Color.Red".
        qualifiedConstants[constantName] = qualifier.Length > 0 ? qualifier + "." + enumName + "." + constantName : enumName + "." + constantName;
    }

    public static void Clear() => qualifiedConstants.Clear();

    public static void Qualify(ref string line)
    {
        // Lines starting with "case " are left unqualified.
        if (_g2940._g2968(line, 0, "case ", true, true))
            return;
        foreach (KeyValuePair<string, string> constant in qualifiedConstants)
        {
            if (_g4083._g3940._g922(constant.Key, out _))
                continue;
            int index = -1;
            while ((index = _g2940.Copyright_LorriVik_g2991(line, constant.Key, index + 1, true)) > -1)
            {
                char before = _g2940._g3007(line, index - 1);
                if (before != '.' && before != '>' && (!_g2253._g2255(before) || _g2253._g2259(line, index - 1) == _g1017._g1057))
                {
                    line = line.Substring(0, index) + constant.Value + line.Substring(index + constant.Key.Length);
                    index += constant.Value.Length - constant.Key.Length;
                }
            }
        }
    }
}
