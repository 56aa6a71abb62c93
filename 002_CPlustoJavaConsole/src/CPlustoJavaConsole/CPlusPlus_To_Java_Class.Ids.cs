/*
 * Adds alias members to the partial converter class. Each one forwards unchanged to a named
 * enum-conversion member, so both names reach the same logic and instance state.
 */
using System.Collections.Generic;
using System.Text;

namespace CPlustoJavaConsole
{
    internal sealed partial class CPlusPlus_To_Java_Class
    {
        public CPlusPlus_To_Java_Class _g265 => Copy;

        public void _g3787(string line, StringBuilder builder) => FinishEnum(line, builder);

        public void _g3788(ref string line, FileLines fileLines, Stack<string> currentLineEnumerator, ref string message) => ConvertEnumHeader(ref line, fileLines, currentLineEnumerator, ref message);

        /// <summary>
        /// ref and out arguments pass straight through, so changes to holdAfterComment and
        /// lineFinished reach the caller.
        /// </summary>
        public void _g3789(string line, FileLines fileLines, List<string> nextLines, int i, StringBuilder builder, string comment, ref string holdAfterComment, out bool lineFinished) => ConvertEnumLines(line, fileLines, nextLines, i, builder, comment, ref holdAfterComment, out lineFinished);
    }
}
