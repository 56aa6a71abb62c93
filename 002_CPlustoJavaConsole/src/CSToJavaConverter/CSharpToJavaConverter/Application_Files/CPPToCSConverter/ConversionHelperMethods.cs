/*
 * Passes construction markers to JavaCPlusConsole.Messages.Add_MESSAGE with the same lines, index
 * and kind.
 */
using System.Collections.Generic;

namespace CPlusToJavaConsole
{
    internal static class ConversionHelperMethods
    {
        public static void InsertConstructionMarker(List<string> lines, int index, ConstructionType kind) => JavaCPlusConsole.Messages.Add_MESSAGE(lines, index, kind);
    }
}
