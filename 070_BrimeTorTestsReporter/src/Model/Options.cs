/*
 * Holds the command-line settings that Program.ParseArguments fills and TestReporter reads through
 * the static Program.Options. Comparing is true whenever a comparison path was given, which also
 * selects the compared output file name.
 */
namespace BrimeTor.TestsReporter.Model
{
    using System.Collections.Generic;

    class Options
    {
        public bool PrintUsage;
        public OutputFormat Format;
        public string PathInputFileOrDirectory;
        public string PathOutputFile;
        public string PathInstaller;
        public List<string> MemoFilePaths = new List<string>();
        public bool OnlyFailures;
        public bool ReadKey;
        public bool OpenReport;
        public string PathFileOrDirectoryToCompareWith;
        public bool Profiling;
        public string Duration;

        public bool Comparing { get => PathFileOrDirectoryToCompareWith != null; }
    }
}
