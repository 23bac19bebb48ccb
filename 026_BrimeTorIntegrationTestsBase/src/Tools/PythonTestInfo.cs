using System.Collections.Generic;

namespace BrimeTor.IntegrationTests.Base.Tools
{
    /// <summary>
    /// One Python test method found in a test folder.
    /// </summary>
    public class PythonTestInfo
    {
        public string PackageName { get; set; }
        public string ModuleName { get; set; }
        public string ClassName { get; set; }
        public string MethodName { get; set; }

        /// <summary>
        /// Null when the test has no traits.
        /// </summary>
        public IList<string> Traits { get; set; }
    }
}
