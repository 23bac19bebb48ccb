using BrimeTor.IntegrationTests.Base.Tests;
using BrimeTor.IntegrationTests.PythonBase;

namespace BrimeTor.UnitTests.Python.Tests
{
    using Attributes = BrimeTor.IntegrationTests.Base.Tests.AttributesAttribute;

    public class ClientFrameSocketBlockTest : PythonSuiteBlockTest
    {
        /// <summary>
        /// The module path is built as package.module, so this imports
        /// framed_transport_tests.ClientFrameSocketTests from brimetor_core.
        /// </summary>
        public PythonSuiteTestReference target = new PythonSuiteTestReference("brimetor_core", "framed_transport_tests", "ClientFrameSocketTests", null);
        public override PythonSuiteTestReference Target { get { return target; } }
    }
}
