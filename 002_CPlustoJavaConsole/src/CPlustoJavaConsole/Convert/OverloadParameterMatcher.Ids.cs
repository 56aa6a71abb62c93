/*
 * Adds an alias that passes one function and its class's function table unchanged to
 * CompareOverloadParameters.
 */
using System.Collections.Generic;

internal static partial class OverloadParameterMatcher {
    public static void Copyright_LorriVik_g2701(_g3959 currentFunc, IReadOnlyDictionary<string, List<_g3959>> classFunctionsDict) => CompareOverloadParameters(currentFunc, classFunctionsDict);
}
