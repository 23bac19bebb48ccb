using BrimeTor.IntegrationTests.Base.Tests;
using BrimeTor.IntegrationTests.PythonBase;

namespace BrimeTor.UnitTests.Python.Tests
{
    using Attributes = BrimeTor.IntegrationTests.Base.Tests.AttributesAttribute;

    /// <summary>
    /// Runs the Python ClientEndpointTests class from the orc.engines_tests module of
    /// brimetor_core as one harness test.
    /// </summary>
    public class ClientEndpointBlockTest : PythonSuiteBlockTest
    {
        public PythonSuiteTestReference target = new PythonSuiteTestReference("brimetor_core", "orc.engines_tests", "ClientEndpointTests", null);
        public override PythonSuiteTestReference Target { get { return target; } }
    }
}
