/*
 * Mutable run settings whose defaults are the localhost address and tags enabled. The C++ executor
 * passes IpAddress, StopOnFirstError, TagsEnabled and AttachDebuggerOnStart to the test process as
 * command-line flags. ForceAllTestsEligible makes it run even when an element is not eligible.
 */
namespace BrimeTor.IntegrationTests.Base.Model
{
    public class RunOptions
    {
        public string IpAddress { get; set; } = "localhost";
        public bool StopOnFirstError { get; set; }
        public bool ForceAllTestsEligible { get; set; }
        public bool RandomizeTestOrder { get; set; }
        public bool TagsEnabled { get; set; } = true;
        public string PythonTestsPackageName { get; set; } = Common.CSharp.Utilities.InfraConfiguration.PythonTestsPackageName;
        public string[] WhitelistedTestGroups { get; set; }
        public string[] WhitelistedTraits { get; set; }
        public string[] BlacklistedTraits { get; set; }

        public bool HideExitCodeMessages { get; set; }
        public bool AttachDebuggerOnStart { get; set; }
    }
}
