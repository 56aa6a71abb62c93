using System;

namespace CPlusToJava_Console
{
    public sealed partial class OutputFileGenerator
    {
        public string Caption => "Converting " + DocumentCount + " files";

        /// <summary>
        /// Status and file texts go to the load and conversion text slots, and progress and maximum
        /// go to the number slots.
        /// </summary>
        public void AttachProgress(IProgress<string> status, IProgress<string> file, IProgress<int> progress, IProgress<int> maximum) => SetProgress(status, file, progress, maximum);

        public void Run() => GenerateOutputFiles();
    }
}
