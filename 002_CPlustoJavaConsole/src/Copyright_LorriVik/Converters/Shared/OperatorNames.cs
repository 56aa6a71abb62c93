/*
 * Names operator overloads by forwarding each call to OperatorConverter. ConvertOperatorUsages
 * passes its ref line and indexes straight through, so the caller sees wherever OperatorConverter
 * leaves lineIndex, startIndex and endIndex, and changed comes back as set there.
 */
using System.Collections.Generic;

namespace Copyright_LorriVik.Converters.Shared
{
    internal static class OperatorNames
    {
        public static string GetMethodName(OperatorType operatorKind) => OperatorConverter.GetOperatorMethodName(operatorKind);
        public static string GetCastMethodName(string castTypeName) => OperatorConverter.GetCastMethodName(castTypeName);
        public static string GetOperatorSymbol(OperatorType operatorKind) => OperatorConverter.GetOperatorSymbol(operatorKind);
        public static void ConvertOperatorUsages(ref string line, string variableName, string typeName, List<OperatorOverload> overloads, List<string> lines, bool inStatement, out bool changed, ref int lineIndex, ref int startIndex, ref int endIndex) => OperatorConverter.ConvertOperatorUsages(ref line, variableName, typeName, overloads, lines, inStatement, out changed, ref lineIndex, ref startIndex, ref endIndex);
    }
}
