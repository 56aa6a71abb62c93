/*
 * Exposes an operator overload's kind, method name and usage conversion under short names. The ref
 * line and index arguments pass straight to ConvertUsage, so its edits reach the caller.
 */
using System.Collections.Generic;

namespace Copyright_LorriVik
{
    internal sealed partial class OperatorOverload
    {
        public OperatorType _g885 => OperatorKind;
        public string _g887 => MethodName;

        public void _g888(ref string line, string typeName, string variableName, bool inStatement, out bool changed, List<OperatorOverload> overloads, List<string> lines, ref int lineIndex, ref int startIndex, ref int endIndex) => ConvertUsage(ref line, typeName, variableName, inStatement, out changed, overloads, lines, ref lineIndex, ref startIndex, ref endIndex);
    }
}
