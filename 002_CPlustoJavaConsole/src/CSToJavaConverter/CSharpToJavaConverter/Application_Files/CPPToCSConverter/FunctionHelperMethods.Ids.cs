/*
 * Gives FixToString and FixStaticVariableDeclarations alternate entry points with the same
 * parameters; each forwards its arguments unchanged, including the ref line, and the second
 * returns the callee's bool.
 */
using System.Collections.Generic;

namespace CPlusToJavaConsole
{
    internal static partial class FunctionHelperMethods
    {
        public static void Copyright_LorriVik_g931(ref string line, string insertPhrase, List<string> redundantStars) => FixToString(ref line, insertPhrase, redundantStars);

        public static bool _g932(List<string> lines, int pointLineNum, bool isStaticMethod, List<string> variableNames, string namePrefix, string accessPhrase) => FixStaticVariableDeclarations(lines, pointLineNum, isStaticMethod, variableNames, namePrefix, accessPhrase);
    }
}
