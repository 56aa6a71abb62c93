/*
 * Gives MemberNameConflicts' checks short entry points, each passing its arguments in order to the
 * named method. The three check methods return their verdict through the conflict and skip out
 * parameters, and only _g892 returns a bool.
 */
using System.Collections.Generic;

namespace Copyright_LorriVik
{
    internal static partial class MemberNameConflicts
    {
        public static bool _g892(string name, IReadOnlyList<ParameterSymbol> parameters, bool isOverride) => IsMemberNameTaken(name, parameters, isOverride);
        public static void _g893(string memberName, string targetName, out NameConflict conflict, out bool skip) => CheckTypeMemberName(memberName, targetName, out conflict, out skip);
        public static void _g894(string memberName, string targetName, bool isOverride, bool isVirtual, bool isAbstract, IReadOnlyList<ParameterSymbol> parameters, string outerTypeName, out NameConflict conflict, out bool skip) => CheckMethodName(memberName, targetName, isOverride, isVirtual, isAbstract, parameters, outerTypeName, out conflict, out skip);
        public static void _g895(string memberName, string targetName, bool keepName, string outerTypeName, out NameConflict conflict, out bool skip) => CheckFieldName(memberName, targetName, keepName, outerTypeName, out conflict, out skip);
    }
}
