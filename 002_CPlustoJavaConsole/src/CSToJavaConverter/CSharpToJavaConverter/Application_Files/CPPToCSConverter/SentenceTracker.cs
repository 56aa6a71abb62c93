/*
 * Counts braces over successive lines to detect where a block ends; braceDepth and bodyStarted
 * persist across calls and are never reset.
 */
namespace CPlusToJavaConsole
{
    internal sealed class SentenceTracker
    {
        private int braceDepth;
        private bool bodyStarted;

        public bool TrackSentences(string line, out bool blockEnded)
        {
            blockEnded = false;
            int depthBefore = this.braceDepth;

            foreach (char c in line)
            {
                if (c == '{')
                {
                    this.braceDepth++;
                    this.bodyStarted = true;
                }
                else if (c == '}')
                {
                    this.braceDepth--;
                }
            }

            // The block ends once depth is back to zero after any '{', or as soon as a '}' comes
            // first; "{ }" ends on its own line.
            if ((this.bodyStarted && this.braceDepth <= 0) || this.braceDepth < 0)
            {
                blockEnded = true;
                return true;
            }

            // Otherwise true only for a line of just '{', spaces or tabs that starts at depth
            // zero.
            return depthBefore == 0 && line.Trim('{', ' ', '\t').Length == 0;
        }
    }
}
