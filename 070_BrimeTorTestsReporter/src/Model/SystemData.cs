/*
 * Holds one parsed result file: a system's name, version, tests and set-up failure flags.
 * NameWithVersion is the label used both in the CSV rows and in memo matching.
 */
namespace BrimeTor.TestsReporter.Model
{
    using System;
    using System.Collections.Generic;

    public class SystemData
    {
        public string Name;
        public Version Version;
        public List<TestData> Tests = new List<TestData>();
        public bool TestsInitializationFailed;
        public bool TestsExecutionFailed;
        public bool WasRetried;

        public string NameWithVersion
        {
            get
            {
                // Major version 99 is the offline placeholder 99.9.9 set by TestOutputParser, so
                // such systems are shown without a version.
                if (Version == null || Version.Major == 99)
                {
                    // Offline system
                    return Name;
                }
                return Name + " " + Version;
            }
        }
    }
}
